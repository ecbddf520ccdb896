/*
 * On the SetUsername RPC, stores the external IP, renames this object, its parent and the Name
 * text mesh, and enables NameRot.
 */
using UnityEngine;

public class SyncTransform : MonoBehaviour {
	
	public string myIP;
	public float timeNew;
	public float timeOld;
	
	private float timesync;
	private float time;
 
	public TextMesh Name;
	
	
	void Awake(){
		
		
	}
	
	[RPC]
	void SetUsername(string name){
		
		myIP = Network.player.externalIP;
		gameObject.name = name;
		gameObject.transform.parent.name = name;
		Name.text = name;
		Name.gameObject.name = name;
		Name.GetComponent<NameRot>().enabled = true;
		
	}
	
	void Start(){
		
		
	}
	
	void Update(){
		
		
	}
	
	
}
