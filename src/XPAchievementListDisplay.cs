/*
 * Shows the XP entries stored in PlayerData.xpa, either as a list of rows or as one total. In list
 * mode, Awake clears old rows and starts a coroutine that clones the template row once per entry,
 * 0.2 s apart, tinting it by amount. In total mode, Awake sums XP or CR right away and writes it
 * to one label. Both modes finish by turning on every object in showAfterComplete. With
 * onlyLastMatch, only entries whose matchUnique equals that of the final entry are used.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class XPAchievementListDisplay : MonoBehaviour
{
    public bool onlyLastMatch = true;

    /// <summary>
    /// Must be a child of this object; it is kept out of the cleanup and each row is cloned from
    /// it.
    /// </summary>
    public Image templateText;
    public string prefix = string.Empty;
    public int multiplier = 1;
    public bool showBothXPandCR = false;
    public bool onlyTotalOfLastMatch = false;
    public Text lastMatchTotalXP;
    public GameObject[] showAfterComplete;
    public bool getCRInstead = false;

    public  void Awake()
    {
        if (!onlyTotalOfLastMatch)
        {
            Debug.LogWarning("XP: Awake");
            // Hides every active child except the template, so rows from an earlier display don't
            // remain.
            foreach (Transform elements in transform)
            {
                if (elements.gameObject.activeSelf && templateText != elements.GetComponent<Image>())
                    elements.gameObject.SetActive(false);
            }

            templateText.gameObject.SetActive(false);

            Debug.LogWarning("XP: Start");

            StartCoroutine(GenerateXP());
        }
        else
        {
            int amount = 0;
            for (int i = 0; i < PlayerData.xpa.xp.Count; i++)
            {
                // With no entries the loop never runs, so the last-entry index is never read and
                // the total stays 0.
                if (!onlyLastMatch || (onlyLastMatch && PlayerData.xpa.xp[i].matchUnique == PlayerData.xpa.xp[PlayerData.xpa.xp.Count - 1].matchUnique))
                {
                    if (getCRInstead)
                    {
                        amount += PlayerData.xpa.xp[i].crReward;
                    }
                    else
                    {
                        amount += PlayerData.xpa.xp[i].amount;
                    }
                }
            }

            if (getCRInstead)
            {
                // Entries of 50 and 120 CR with a multiplier of 2 show as prefix plus "340 CR".
                lastMatchTotalXP.text = prefix + (multiplier*amount) + " CR";
            }
            else
            {
                lastMatchTotalXP.text = prefix + (multiplier*amount) + " XP";
            }

            foreach (GameObject go in showAfterComplete)
            {
                if (!go.activeSelf)
                    go.SetActive(true);
            }
        }
    }

    IEnumerator GenerateXP()
    {
        // Waits until every row is shown, then one more frame.
        yield return StartCoroutine(ShowXPEntries());

        yield return null;
    }

    IEnumerator ShowXPEntries()
    {
        for (int i = 0; i < PlayerData.xpa.xp.Count; i++)
        {
            if (!onlyLastMatch || (onlyLastMatch && PlayerData.xpa.xp[i].matchUnique == PlayerData.xpa.xp[PlayerData.xpa.xp.Count - 1].matchUnique))
            {
                yield return new WaitForSeconds(0.2f);

                // The template is briefly activated so the clone starts active, then hidden again
                // once the row is done.
                templateText.gameObject.SetActive(true);

                Image newText = Instantiate(templateText);

                // The first child Text holds the reason and the second holds the value.
                newText.GetComponentsInChildren<Text>()[0].text = PlayerData.xpa.xp[i].reason;

                if (showBothXPandCR && PlayerData.xpa.xp[i].crReward > 0)
                    newText.GetComponentsInChildren<Text>()[1].text = PlayerData.xpa.xp[i].amount + " XP" + "  /  " + PlayerData.xpa.xp[i].crReward + " CR";
                else
                    newText.GetComponentsInChildren<Text>()[1].text = PlayerData.xpa.xp[i].amount + " XP";

                #region Color legendaries
                // Above 500 gets the gold tint, above 250 grey, above 100 brown; an amount of 300
                // is grey, and 100 or less keeps the template's colours.
                if (PlayerData.xpa.xp[i].amount > 500)
                {
                    newText.GetComponentInParent<Image>().color = new Color32(154, 131, 55, 255);
                    newText.GetComponentsInChildren<Text>()[0].color = new Color32(211, 150, 0, 255);
                    newText.GetComponentsInChildren<Text>()[1].color = new Color32(221, 160, 0, 255);
                }
                else if (PlayerData.xpa.xp[i].amount > 250)
                {
                    newText.GetComponentInParent<Image>().color = new Color32(126, 126, 126, 255);
                    newText.GetComponentsInChildren<Text>()[0].color = new Color32(178, 178, 178, 255);
                    newText.GetComponentsInChildren<Text>()[1].color = new Color32(218, 218, 218, 255);
                }
                else if (PlayerData.xpa.xp[i].amount > 100)
                {
                    newText.GetComponentInParent<Image>().color = new Color32(161, 117, 97, 255);
                    newText.GetComponentsInChildren<Text>()[0].color = new Color32(99, 51, 24, 255);
                    newText.GetComponentsInChildren<Text>()[1].color = new Color32(99, 51, 24, 255);
                }
                #endregion

                // The z shift puts the row at the template's depth, and the scale is forced back
                // to one after reparenting.
                newText.transform.SetParent(transform);
                newText.transform.Translate(new Vector3(0, 0, templateText.transform.position.z - newText.transform.position.z));
                newText.transform.localScale = Vector3.zero;
                newText.transform.localScale = Vector3.one;

                // Moves this panel's top edge to the new row's rect.yMax after each row is added.
                GetComponent<RectTransform>().offsetMax = new Vector2(GetComponent<RectTransform>().offsetMax.x, newText.GetComponent<RectTransform>().rect.yMax);

                // Gives each clone a readable name built from its match, reason and amount.
                newText.name = PlayerData.xpa.xp[i].matchUnique + "_" + PlayerData.xpa.xp[i].reason + "_" + PlayerData.xpa.xp[i].amount + "XP";

                templateText.gameObject.SetActive(false);
            }
        }

        foreach (GameObject go in showAfterComplete)
        {
            if (!go.activeSelf)
                go.SetActive(true);
        }

        yield return null;
    }
}
