/*
 * Runs a tree that loses logs through the MinusLog RPC. Once Log drops below zero, not merely to
 * zero, it spawns TreeSpawn in its place, hides Disable and swaps col1 for col2, with death making
 * this happen once. In multiplayer the owner buffers the collider change for later joiners, and
 * the server performs the networked spawn.
 */
using UnityEngine;

public class Tree : MonoBehaviour {

	public Collider col1;
	public Collider col2;
	public GameObject TreeSpawn;
	public GameObject Disable;
	public int Log;
	public bool death;
	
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
		
		if(Log < 0){
			if(!death){
				if(!mp){
					Instantiate(TreeSpawn, transform.position, transform.rotation); 
					Disable.SetActive(false);
					col1.enabled = false;
					col2.enabled = true;
				} else {
					networkView.RPC("collider", RPCMode.AllBuffered);
					// Clients leave Network.Instantiate to the server by asking it through the
					// Spawn RPC.
					if(!Network.isServer){
						networkView.RPC("Spawn", RPCMode.Server);
					} else if(Network.isServer){
						Network.Instantiate(TreeSpawn, transform.position, transform.rotation, 0);
					}
				}
				death = true;
			}
		}
		
	}
	
	[RPC]
	private void collider(){
		
		col1.enabled = false;
		col2.enabled = true;
		Disable.SetActive(false);
		
	}
	
	[RPC]
	private void Spawn(){
		
		Network.Instantiate(TreeSpawn, transform.position, transform.rotation, 0);
		
	}
	
	[RPC]
	private void MinusLog(int howmany){
		
		Log -= Mathf.Max(0, howmany);
		
	}
	
}
