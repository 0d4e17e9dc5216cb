using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace AS
{
    public class Menu_LoadingServer : Menu_Dialog
    {
        public Image spinner;

        public override void Open(params object[] parameters)
        {
            base.Open(parameters);
            // The back key does nothing: the popup closes when the server answers.
            SetBackButtonFunction(() => { });
        }

        protected override void Update()
        {
            // 350 degrees per second of level time; localRotation is set directly, so it never
            // builds up drift.
            spinner.transform.localRotation = Quaternion.Euler(0, 0, (Time.timeSinceLevelLoad * 350f)); 
            base.Update();
        }

    }
}
