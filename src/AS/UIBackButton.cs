using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace AS
{
    /// <summary>
    /// Adds no behaviour to UI_Button; Start and Update are empty.
    /// </summary>
    public class UIBackButton : UI_Button
    {

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
