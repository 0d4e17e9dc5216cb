/*
 * Lets the player pick the tournament difficulty and shows it as text and as three star icons. The
 * choice is kept in PlayerPrefs under "nextmatchdifficulty" and mirrored into
 * tournamentSetup.stub.pool.difficulty. Display reads the pref back into the pool each time, so
 * Toggle and both Choose overloads write the pref before they call Display. Toggle cycles through
 * Amateur, Professional and Legend, then back to Amateur.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetTournamentDifficulty : MonoBehaviour
{
    public Text textDisplay;
    /// <summary>
    /// Only the first three images are used, and the stars are not updated when fewer than three
    /// are assigned.
    /// </summary>
    public Image[] starsDisplay;
    public ChoosePlayerTeam tournamentSetup;

	void Start ()
	{
        Display();
	}

    void Display()
    {
        // A missing key is seeded with 0, so the cast below yields the enum value 0.
        if (!PlayerPrefs.HasKey("nextmatchdifficulty"))
        {
            PlayerPrefs.SetInt("nextmatchdifficulty", 0);
        }


        tournamentSetup.stub.pool.difficulty = (Match.DifficultyMode)PlayerPrefs.GetInt("nextmatchdifficulty");
        // Set on every Display call, whatever the chosen difficulty.
        tournamentSetup.stub.pool.difficultyUnchangeable = true;

        if (textDisplay)
        {
            // Shows the enum name, for example "Professional", by string concatenation.
            textDisplay.text = tournamentSetup.stub.pool.difficulty + string.Empty;
        }

        // Lit stars get alpha 1 and dim stars 0.2, with RGB kept: one star for Amateur, two for
        // Professional, three for Legend. Other enum values leave the stars as they are.
        if (starsDisplay.Length >= 3)
        {
            if (tournamentSetup.stub.pool.difficulty == Match.DifficultyMode.Amateur)
            {
                starsDisplay[0].color = new Color(starsDisplay[0].color.r, starsDisplay[0].color.g, starsDisplay[0].color.b, 1);
                starsDisplay[1].color = new Color(starsDisplay[1].color.r, starsDisplay[1].color.g, starsDisplay[1].color.b, 0.2f);
                starsDisplay[2].color = new Color(starsDisplay[2].color.r, starsDisplay[2].color.g, starsDisplay[2].color.b, 0.2f);
            }
            else if (tournamentSetup.stub.pool.difficulty == Match.DifficultyMode.Professional)
            {
                starsDisplay[0].color = new Color(starsDisplay[0].color.r, starsDisplay[0].color.g, starsDisplay[0].color.b, 1);
                starsDisplay[1].color = new Color(starsDisplay[1].color.r, starsDisplay[1].color.g, starsDisplay[1].color.b, 1);
                starsDisplay[2].color = new Color(starsDisplay[2].color.r, starsDisplay[2].color.g, starsDisplay[2].color.b, 0.2f);
            }
            else if (tournamentSetup.stub.pool.difficulty == Match.DifficultyMode.Legend)
            {
                starsDisplay[0].color = new Color(starsDisplay[0].color.r, starsDisplay[0].color.g, starsDisplay[0].color.b, 1);
                starsDisplay[1].color = new Color(starsDisplay[1].color.r, starsDisplay[1].color.g, starsDisplay[1].color.b, 1);
                starsDisplay[2].color = new Color(starsDisplay[2].color.r, starsDisplay[2].color.g, starsDisplay[2].color.b, 1);
            }
        }
    }

    public void Toggle()
    {
        // A difficulty outside the three cases is kept as it is, then re-saved by Choose.
        if (tournamentSetup.stub.pool.difficulty == Match.DifficultyMode.Amateur)
        {
            tournamentSetup.stub.pool.difficulty = Match.DifficultyMode.Professional;
        }
        else if (tournamentSetup.stub.pool.difficulty == Match.DifficultyMode.Professional)
        {
            tournamentSetup.stub.pool.difficulty = Match.DifficultyMode.Legend;
        }
        else if (tournamentSetup.stub.pool.difficulty == Match.DifficultyMode.Legend)
        {
            tournamentSetup.stub.pool.difficulty = Match.DifficultyMode.Amateur;
        }

        Choose(tournamentSetup.stub.pool.difficulty);
    }

    public void Choose(Match.DifficultyMode mode)
    {
        tournamentSetup.stub.pool.difficulty = mode;
        PlayerPrefs.SetInt("nextmatchdifficulty", (int)tournamentSetup.stub.pool.difficulty);
        Display();
    }
    /// <summary>
    /// 0, 1 and 2 map to the three modes. Any other number keeps the current difficulty but still
    /// stores it and redraws; for example, Choose(5) changes nothing visible.
    /// </summary>
    public void Choose(int mode)
    {
        if (mode == 0)
        {
            tournamentSetup.stub.pool.difficulty = Match.DifficultyMode.Amateur;
        }
        else if (mode == 1)
        {
            tournamentSetup.stub.pool.difficulty = Match.DifficultyMode.Professional;
        }
        else if (mode == 2)
        {
            tournamentSetup.stub.pool.difficulty = Match.DifficultyMode.Legend;
        }
        PlayerPrefs.SetInt("nextmatchdifficulty", (int)tournamentSetup.stub.pool.difficulty);
        Display();
    }
    
}
