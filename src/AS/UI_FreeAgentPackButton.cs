/*
 * Free-agent pack button: Setup shows the pack sprite and replaces any earlier click handler with
 * the given action; a null action makes clicks do nothing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace AS
{
    public class UI_FreeAgentPackButton : UI_Button
    {
        public Image imgPack;

        public void Setup(Sprite sprPack, Action onClickAction)
        {
            imgPack.sprite = sprPack;

            /* set click */
            onClick.RemoveAllListeners();
            onClick.AddListener(delegate { if (onClickAction != null) onClickAction(); });
        }
    }
}
