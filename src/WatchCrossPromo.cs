/*
 * Shows a cross-promotion image on some post-game screens and opens its link when clicked.
 * DownloadAdsSettings must run first: it fetches a text list of "image,url" lines once and fills
 * two arrays whose indices match. Show then picks one entry at random, downloads its image and
 * remembers its link for GoToAd.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class WatchCrossPromo : MonoBehaviour {
	public RawImage image;
	public string adsURL;

	string[] imagePaths;
	string[] urls;
	string url;
	public bool isDownloaded;
	System.Action OnComplete;
	public bool Show () {
		gameObject.SetActive (true);
		// The promo appears only when (matches + offset) % modulo is 0. For example, with modulo 3
		// and offset 1 it shows after matches 2, 5, 8 and so on. It returns false otherwise, or
		// when no entries are loaded.
		if ((WatchAdEarnCredit.matchesTriggerPostGame + ServerSettings.GetInt(ServerSettings.CROSSPROMOMODULOOFFSET)) % ServerSettings.GetIntOne(ServerSettings.CROSSPROMOMODULO) == 0 && imagePaths != null  && imagePaths.Length > 0 && urls.Length > 0) {
			int imageIndex = UnityEngine.Random.Range (0, imagePaths.Length);
			StartCoroutine (DownloadImageURL (imagePaths [imageIndex]));
			url = urls [imageIndex];
			if (GoogleAnalyticsV4.instance != null)
				GoogleAnalyticsV4.instance.LogEvent ("Ads", "CrossPromoShown", url, 1L);
			return true;
		}
		return false;
	}
	
	public void GoToAd () {
		if (GoogleAnalyticsV4.instance != null)
			GoogleAnalyticsV4.instance.LogEvent ("Ads", "CrossPromoClicked", url, 1L);
		Application.OpenURL (url);
	}

	IEnumerator DownloadImageURL(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		image.texture = www.texture;
	}

	public IEnumerator DownloadAdsSettings (bool hideOnFinish) {
		// Settings are loaded only once. A failed request leaves imagePaths null, so a later call
		// tries again.
		if (imagePaths == null) {
			WWW www = new WWW (adsURL);
			yield return www;
			
			if (www.error != null) {
			}
			
			else {
				string[] lines = www.text.Split ('\n');
				imagePaths = new string[lines.Length];
				urls = new string[lines.Length];
				for (int a = 0; a < lines.Length; a++) {
					// Lines without a comma leave null slots, including the empty line after a
					// trailing newline; they are dropped below.
					string[] splits = lines [a].Split (',');
					if (splits.Length > 1) {
						imagePaths [a] = splits [0];
						urls [a] = splits [1];
					}
				}
				// Both arrays have null slots at the same indices, so filtering them keeps image
				// and URL pairs aligned.
				imagePaths = Array.FindAll (imagePaths, p => p != null);
				urls = Array.FindAll (urls, u => u != null);
			}
			if (hideOnFinish) {
				gameObject.SetActive (false);
			}
		}
		yield return null;
		
	}
}
