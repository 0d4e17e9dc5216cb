using UnityEngine;

public class HideIfDorvoniasNotPlayed : MonoBehaviour
{
	private void Start()
	{
		bool flag = false;
		string[] files = System.IO.Directory.GetFiles(Application.persistentDataPath);
		string[] array = files;
		foreach (string text in array)
		{
			// Substring test covers the whole path, not only the file name.
			if (text.Contains("arx"))
			{
				flag = true;
				break;
			}
		}
		// No matching file, including an empty folder, hides this object.
		base.gameObject.SetActive(flag);
	}
}
