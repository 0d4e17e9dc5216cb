using UnityEngine;

///Show an object(s) after a certain amount of time

// ReSharper disable once CheckNamespace
public class ShowAfterSeconds:MonoBehaviour
{
    public float waitTime;
    public GameObject[] objects;
    public bool hideInstead = false;

    void Start()
    {
        foreach (GameObject g in objects)
        {
            // Objects start in the opposite of their final state.
            g.SetActive(hideInstead);
        }
    }

    void Update()
    {
        if(waitTime <= 0)
        {
            foreach (GameObject g in objects)
            {
                g.SetActive(!hideInstead);
            }
            // Disabled after the switch so the objects are set only once.
            this.enabled = false;
        }
        else
        {
            waitTime -= Time.deltaTime;
        }
    }
}
