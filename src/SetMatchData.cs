/*
 * Holds inspector-set match parameters such as overs, target and teams; Start does nothing.
 */
using UnityEngine;

public class SetMatchData : MonoBehaviour {
    public int overs;
    public int chaseTarget;
    public int chaseTargetWickets = 7;
    public int winBy;
    public Team chasingTeam;
    public Team defendingTeam;

	void Start () {
	
	}
}
