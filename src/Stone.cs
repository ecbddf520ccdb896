/*
 * Holds a rock's ore counts, which the MinusOre RPC lowers, and removes the rock once stone
 * reaches zero, using Network.Destroy when an MP-tagged object exists.
 */
using UnityEngine;

public class Stone : MonoBehaviour {
	
	public int StoneHave;
	public int CoalHave;
	public int IronHave;
	private bool death;
	private float timer;
	private bool mp;
	
	// Use this for initialization
	void Start () {
		
		if(GameObject.FindGameObjectWithTag("MP")){
			mp = true;
			if(!networkView.isMine){
				enabled = false;
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(StoneHave < 0){
			StoneHave = 0;
		}
			if(!mp){
				if(StoneHave == 0){
					Destroy(gameObject);
				}
			} else if(StoneHave == 0){
				Network.Destroy (gameObject);
			}
		
	}
	
	[RPC]
	private void MinusOre(int stone, int coal, int iron){
		
		// Negative amounts count as zero, so a call never raises a count.
		StoneHave -= Mathf.Max(0, stone);
		CoalHave -= Mathf.Max(0, coal);
		IronHave -= Mathf.Max(0, iron);
		
	}
	
	
}
