/*
 * Three Update calls after Awake, tints a percentage label once: above 90 dark green, then
 * stepping through orange to red for 70 and below, scaled by (percent + 20) / 70, so 35 gives
 * about 0.79.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetColorPercentage : MonoBehaviour {
	public Text txt;
	public int wait = 3;

	void Awake()
	{
		wait = 3;
	}

	void Update () {
		if(wait == 0)
		{
			Color c = Color.grey;
			string s = txt.text.TrimEnd("%"[0]);
			int percent = int.Parse(s);
			if(percent > 90)	c = new Color(0.05f, 0.5f, 0.05f);
			else if(percent > 85)	c = (Color.green + Color.yellow) * 0.55f;
			else if(percent > 80)	c = new Color(1f, 0.54f, 0.1f);
			else if(percent > 70)	c = new Color(1f, 0.84f, 0.1f);
			else					c = Color.red * ((percent + 20f)/70f);
			
			txt.color = c;
			wait = -1;
		}
		else if(wait > 0){
			wait --;
		}
	}
}
