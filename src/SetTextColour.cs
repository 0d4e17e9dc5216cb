/*
 * Gives this object's renderer its own copy of its material on Start, or whenever Trigger is
 * called, and tints that copy textColour.
 */
using UnityEngine;

public class SetTextColour : MonoBehaviour
{
    public Color textColour = new Color();

    void Start()
    {
        Trigger();
    }

    public void Trigger()
    {
        GetComponent<Renderer>().material = Instantiate(GetComponent<Renderer>().material);
        GetComponent<Renderer>().material.color = textColour;
    }
}
