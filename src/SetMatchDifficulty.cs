/*
 * Works out the current match's difficulty, shows it as text and as one to three lit stars, and
 * lets the player cycle through or pick it. Display picks the source: the saved next-match
 * difficulty in PlayerPrefs, or the tournament's difficulty for the current tournament match when
 * it is marked unchangeable; for the last played sequence match the match's own value is kept.
 * Toggle and both Choose overloads save the new value under the same PlayerPrefs key and call
 * Display again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetMatchDifficulty : MonoBehaviour {
	public Text textDisplay;
    public Image[] starsDisplay;
    public bool useTournamentDifficultyInstead = false;

    void Start()
    {
        Display();
    }

	void Display()
	{
        // useTournamentDifficultyInstead is set to true here and nowhere set back to false in this
        // class, so once set it holds for every later Display call on this component, including
        // those from Toggle and Choose.
        if (PlayerData.currentTournamentType == PlayerData.TournamentType.Tournament)
        {
            if (MatchData.match == TournamentData.saveData.GetCurrentMatch() && TournamentData.saveData.tournament.difficultyUnchangeable)
            {
                Debug.Log("Use tournament difficulty instead");
                useTournamentDifficultyInstead = true;
            }
        }
        else if (PlayerData.currentTournamentType == PlayerData.TournamentType.Sequence)
        {
            if (MatchData.match == SeqData.sequence.LastPlayedMatch())
            {
                useTournamentDifficultyInstead = true;
            }
        }

        if (!useTournamentDifficultyInstead)
        {
            // A missing key is seeded with Amateur before reading, so a first run shows Amateur.
            if (!PlayerPrefs.HasKey("nextmatchdifficulty"))
                PlayerPrefs.SetInt("nextmatchdifficulty", (int)Match.DifficultyMode.Amateur);
            MatchData.match.difficulty = (Match.DifficultyMode)PlayerPrefs.GetInt("nextmatchdifficulty");
        }
        else if (PlayerData.currentTournamentType == PlayerData.TournamentType.Tournament)
        {
            // The tournament's difficulty is also saved to PlayerPrefs, so a later match that
            // reads the saved value starts from it.
            MatchData.match.difficulty = TournamentData.saveData.tournament.difficulty;
            PlayerPrefs.SetInt("nextmatchdifficulty", (int)MatchData.match.difficulty);
            if (!TournamentData.saveData.tournament.difficultyChangeable)
            {
                MatchData.match.setDifficultyUnchangeable = true;
            }
        }
        else if (PlayerData.currentTournamentType == PlayerData.TournamentType.Sequence)
        {
            Debug.Log("GET MATCH DIFFICULTY " + MatchData.match.difficulty);
        }
        Debug.Log("MATCH DIFFICULTY UNCHANGEABLE? " + MatchData.match.setDifficultyUnchangeable);

        if (textDisplay)
        {
            textDisplay.text = MatchData.match.difficulty + string.Empty;
        }

        // With fewer than three star images the stars are skipped entirely; each star keeps its
        // RGB and only its alpha changes, 1 for lit and 0.2 for dim, so Professional lights the
        // first two.
        if(starsDisplay.Length >= 3)
        {
            switch(MatchData.match.difficulty)
            {
                case Match.DifficultyMode.Amateur:
                    starsDisplay[0].color = new Color(starsDisplay[0].color.r, starsDisplay[0].color.g, starsDisplay[0].color.b, 1f);
                    starsDisplay[1].color = new Color(starsDisplay[1].color.r, starsDisplay[1].color.g, starsDisplay[1].color.b, 0.2f);
                    starsDisplay[2].color = new Color(starsDisplay[2].color.r, starsDisplay[2].color.g, starsDisplay[2].color.b, 0.2f);
                    break;
                case Match.DifficultyMode.Professional:
                    starsDisplay[0].color = new Color(starsDisplay[0].color.r, starsDisplay[0].color.g, starsDisplay[0].color.b, 1f);
                    starsDisplay[1].color = new Color(starsDisplay[1].color.r, starsDisplay[1].color.g, starsDisplay[1].color.b, 1f);
                    starsDisplay[2].color = new Color(starsDisplay[2].color.r, starsDisplay[2].color.g, starsDisplay[2].color.b, 0.2f);
                    break;
                case Match.DifficultyMode.Legend:
                    starsDisplay[0].color = new Color(starsDisplay[0].color.r, starsDisplay[0].color.g, starsDisplay[0].color.b, 1f);
                    starsDisplay[1].color = new Color(starsDisplay[1].color.r, starsDisplay[1].color.g, starsDisplay[1].color.b, 1f);
                    starsDisplay[2].color = new Color(starsDisplay[2].color.r, starsDisplay[2].color.g, starsDisplay[2].color.b, 1f);
                    break;
            }
        }

        // A locked difficulty disables the button and scales its Image color, alpha included, by
        // 0.7.
        if (MatchData.match.setDifficultyUnchangeable && GetComponent<Button>())
        {
            GetComponent<Button>().interactable = false;
            Image i = GetComponent<Image>();
            i.color *= 0.7f;
            
        }
	}

	/// <summary>
	/// Cycles Amateur, Professional, Legend and back to Amateur; a locked difficulty makes this do
	/// nothing, not even a redraw.
	/// </summary>
	public void Toggle()
	{
        if (!MatchData.match.setDifficultyUnchangeable)
        {
            switch (MatchData.match.difficulty)
            {
                case Match.DifficultyMode.Amateur:
                    MatchData.match.difficulty = Match.DifficultyMode.Professional;
                    break;
                case Match.DifficultyMode.Professional:
                    MatchData.match.difficulty = Match.DifficultyMode.Legend;
                    break;
                case Match.DifficultyMode.Legend:
                    MatchData.match.difficulty = Match.DifficultyMode.Amateur;
                    break;
            }
            Choose(MatchData.match.difficulty);
        }
	}

    public void Choose(Match.DifficultyMode mode)
    {
        MatchData.match.difficulty = mode;
        PlayerPrefs.SetInt("nextmatchdifficulty",(int)MatchData.match.difficulty);
        Display();
    }

    /// <summary>
    /// 0, 1 and 2 map to the three modes and any other number to Amateur; the value is then saved
    /// and redrawn as in the enum overload.
    /// </summary>
    public void Choose(int mode)
    {
        Match.DifficultyMode d = Match.DifficultyMode.Amateur;
        switch(mode)
        {
            case 0: d = Match.DifficultyMode.Amateur; break;
            case 1: d = Match.DifficultyMode.Professional; break;
            case 2: d = Match.DifficultyMode.Legend; break;
        }
        PlayerPrefs.SetInt("nextmatchdifficulty", (int)d);
        MatchData.match.difficulty = d;
        Display();
    }
}
