/*
 * Sets the current match's overs from the saved next-match value or from the tournament or
 * sequence, labels it, and lets the player cycle through options. Start picks the source once;
 * Toggle advances the match's overs and saves them under the same PlayerPrefs key, and Display
 * copies the saved value back into the match and shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetMatchOvers : MonoBehaviour {
	public Text textDisplay;
    public bool useTournamentOversInstead = false;

	public int[] options = new int[3]{10,20,30};

	// Use this for initialization
	void Start () {
        Debug.Log("MATCH OVER UNCHANGEABLE? " + MatchData.match.oversUnchangeable);

        if (PlayerData.currentTournamentType == PlayerData.TournamentType.Tournament)
        {
            if (MatchData.match == TournamentData.saveData.GetCurrentMatch())
            {
                useTournamentOversInstead = true;
            }
        }
        else if (PlayerData.currentTournamentType == PlayerData.TournamentType.Sequence)
        {
            if (MatchData.match == SeqData.sequence.LastPlayedMatch())
            {
                useTournamentOversInstead = true;
            }
        }

        // A saved value is kept only if it is one of the options; otherwise, including the 0 that
        // GetInt returns when nothing is saved, Toggle replaces it with the option after the
        // match's current overs, or with options[0] if those aren't an option.
        if (!useTournamentOversInstead)
        {
            foreach (int v in options)
            {
                if (PlayerPrefs.GetInt("nextmatchovers") == v)
                {
                    Display();
                    return;
                }
            }
            Toggle();
        }
        else
        {
            if (PlayerData.currentTournamentType == PlayerData.TournamentType.Tournament)
            {
                MatchData.match.overs = TournamentData.saveData.tournament.overs;
                if (!TournamentData.saveData.tournament.oversChangeable)
                {
                    MatchData.match.oversUnchangeable = true;
                }
                PlayerPrefs.SetInt("nextmatchovers", TournamentData.saveData.tournament.overs);
            }
            else if (PlayerData.currentTournamentType == PlayerData.TournamentType.Sequence)
            {
                MatchData.match.overs = SeqData.sequence.LastPlayedMatch().overs;
                PlayerPrefs.SetInt("nextmatchovers", SeqData.sequence.LastPlayedMatch().overs);
                Debug.Log("SET MATCH OVERS TO " + SeqData.sequence.LastPlayedMatch().overs);
            }
            Display();
        }
	}

	void Display()
	{
        // A missing or non-positive saved value falls back to 10 overs, which is also saved.
        if (PlayerPrefs.GetInt("nextmatchovers") > 0)
        {
            MatchData.match.overs = PlayerPrefs.GetInt("nextmatchovers");
            textDisplay.text = (PlayerPrefs.GetInt("nextmatchovers") + " Overs");
        }
        else
        {
            PlayerPrefs.SetInt("nextmatchovers", 10);
            MatchData.match.overs = 10;
        }
		
		textDisplay.text = (PlayerPrefs.GetInt("nextmatchovers") + " Overs");

        if (MatchData.match.oversUnchangeable && GetComponent<Button>())
        {
            GetComponent<Button>().interactable = false;
            Image i = GetComponent<Image>();
            i.color *= 0.7f;
        }
	}

	public void Toggle()
	{
        if (!MatchData.match.oversUnchangeable)
        {
            bool done = false;
            for (int i = 0; i < options.Length; i ++)
            {
                if (MatchData.match.overs == options[i])
                {
                    // Example with options 10, 20, 30: 30 is at index 2 and (2 + 1) % 3 is 0, so
                    // the next value is 10; a value not in options, such as 15, becomes
                    // options[0].
                    int next = (i + 1) % options.Length;
                    MatchData.match.overs = options[next];
                    done = true;
                    break;
                }
            }
            if (!done)
            {
                MatchData.match.overs = options[0];
            }
        }

        // This also runs when overs are locked, in which case it saves the current overs
        // unchanged.
        PlayerPrefs.SetInt("nextmatchovers", MatchData.match.overs);
        Display();
	}
}
