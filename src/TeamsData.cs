using UnityEngine;

/// <summary>
/// The teams' data ships with the game (the roster in Data and the team files), so it is in as
/// soon as the scene starts: Start marks it downloaded and raises OnLoadedData, on which the
/// master list and the menus set themselves up.
/// </summary>
public class TeamsData : MonoBehaviour
{
    public delegate void LoadedData();
    public static event LoadedData OnLoadedData;

    void Start()
    {
        DownloadTeamsData.hasDownloadedData = true;
        if (OnLoadedData != null)
        {
            OnLoadedData();
        }
    }
}
