/*
 * Shows and cycles the number of overs for the next tournament, stored both in stub.pool.overs and
 * in PlayerPrefs under "nextmatchovers". Display copies the pool's overs into the pref when the
 * stub and its pool exist, and the label always shows the pref's value.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetTournamentOvers: MonoBehaviour
{
    public Text textDisplay;
    public ChoosePlayerTeam tournamentSetup;


    public int[] options = { 10,20,30 };

	// Use this for initialization
	void Start ()
	{
	    Display();
	}

    void Display()
    {
        bool isDone = false;
        if (tournamentSetup.stub != null && tournamentSetup.stub.pool != null)
        {
            PlayerPrefs.SetInt("nextmatchovers", tournamentSetup.stub.pool.overs);
            isDone = true;
        }

        if (!isDone)
        {
            if (PlayerPrefs.GetInt("nextmatchovers") > 5)
            {
                tournamentSetup.stub.pool.overs = PlayerPrefs.GetInt("nextmatchovers");
                textDisplay.text = PlayerPrefs.GetInt("nextmatchovers") + " Overs";
            }
            else
            {
                PlayerPrefs.SetInt("nextmatchovers", 10);
                tournamentSetup.stub.pool.overs = 10;
            }
        }
        textDisplay.text = PlayerPrefs.GetInt("nextmatchovers") + " Overs";
    }

    public void Toggle()
    {
        bool foundMatch = false;

        for (int i = 0; i < options.Length; i++)
        {
            if (tournamentSetup.stub.pool.overs == options[i])
            {
                // Steps to the next option and wraps around: 20 at index 1 gives (1+1)%3 = 2,
                // which is 30, and 30 gives index 0, which is 10.
                int next = (i + 1) % options.Length;
                tournamentSetup.stub.pool.overs = options[next];
                foundMatch = true;
                break;
            }
        }

        // A value that is not in options resets to the first option.
        if (!foundMatch)
        {
            tournamentSetup.stub.pool.overs = options[0];
        }

        PlayerPrefs.SetInt("nextmatchovers", tournamentSetup.stub.pool.overs);
        Display();
    }
}
