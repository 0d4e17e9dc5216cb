using UnityEngine;

/// <summary>
/// Holds the set-up of a tournament that can be started from the scene.
/// </summary>
public class TournamentStub : MonoBehaviour
{
    public TournamentPool pool = new TournamentPool();
}
