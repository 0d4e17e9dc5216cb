/*
 * Fills a map node button with a heading, a description, an optional photo and a progress bar, and
 * replaces its click listeners with the given callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class UI_MapNodeButton : Button {

    public Text txtHeading;
    public Text txtDescription;
    public Image progressBarParent;
    public Image progressBar;
    public RawImage photo;

    public void Set(string text, string desc, Action onClick, Texture photoTex = null, bool showProgressBar = false, float progress = 0) {
        this.txtHeading.text = text;
        this.txtDescription.text = desc;

        // A null texture leaves the previous photo in place.
        if (photoTex != null) {
            this.photo.texture = photoTex;
        }

        this.progressBarParent.gameObject.SetActive(showProgressBar);
        this.progressBar.fillAmount = progress;

        this.onClick.RemoveAllListeners();
        // A null callback leaves the button doing nothing when clicked.
        this.onClick.AddListener(() => { if (onClick != null) onClick(); });
    }
}
