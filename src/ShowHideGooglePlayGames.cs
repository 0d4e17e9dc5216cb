/*
 * Hides this object on its first Update according to the Google sign-in state, then disables the
 * component so the check runs only once.
 */
using UnityEngine;

public class ShowHideGooglePlayGames : MonoBehaviour
{
    public bool showIfNotSignedIn = false;
    public bool hideIfNotAndroid = true;

    void Update()
    {
        if (hideIfNotAndroid)
        {
            // With showIfNotSignedIn, the object is hidden when signed in; without it, the object
            // is hidden when not signed in. Both checks run only while hideIfNotAndroid is true.
            if (showIfNotSignedIn)
            {
                if(PlayerData.signedInToGoogle)
                {
                    gameObject.SetActive(false);
                }
            }
            else
            {
                if(!PlayerData.signedInToGoogle)
                {
                    gameObject.SetActive(false);
                }
            }
        }
        
        this.enabled = false;
    }
}
