using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a team's name and logo.
/// </summary>
public class TeamChooseDisplay : MonoBehaviour
{
    public Team team;
    public Text teamName;
    public Image logo;

    void Update()
    {
        if (team)
        {
            if (teamName) teamName.text = team.info.name;
            if (logo) logo.sprite = team.logoSprite;
        }
    }
}
