/*
 * Keeps this object active only if a persistent-data file path contains "arx".
 */
using UnityEngine;

public class HideIfDorvoniasNotPlayed : MonoBehaviour
{
	private void Start()
	{
		bool saveFound = false;
		string[] files = System.IO.Directory.GetFiles(Application.persistentDataPath);
		foreach (string file in files)
		{
			// The full path is tested, so folder names count too.
			if (file.Contains("arx"))
			{
				saveFound = true;
				break;
			}
		}
		base.gameObject.SetActive(saveFound);
	}
}
