/*
 * Damages whatever tagged Player or Monster stays inside the trigger and plays the parent's
 * animation while it does. Multiplayer is detected by an MP-tagged object. Without one, damage and
 * animation are applied directly. With one, they are sent as RPCs to all peers, and Update runs
 * only on the owner because Start disables it elsewhere. With Auto set, Update also loops the
 * animation while the target is close and stops it otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrapDamage : MonoBehaviour {
	
	public float dmg = 30;
	
	public string animName = "C4D Animation Take";
	
	private bool mp;
	
	public bool Auto;
	
	public GameObject Player;
	
	private float dist;
	
	public List<GameObject> G;
	public List<float> F;
	
		
	void Start () {
		
		// Keeps the trap still until something triggers it or Auto starts it.
		transform.parent.animation.Stop();
			
				if(GameObject.FindGameObjectWithTag("MP")){
					mp = true;
					if(!networkView.isMine){
						enabled = false;
					}
				} else {
					// The single-player distance check in Update needs this reference, so a
					// Player-tagged object must exist.
					Player = GameObject.FindGameObjectWithTag("Player");
				}
				
	}
	
	void Update(){
		
		if(!mp){
			// In multiplayer dist is never assigned here.
			dist = Vector3.Distance(transform.position, Player.transform.position);
		}
		
		if(!mp && Auto){
			// Within 150 units the clip is cross-faded every frame, so it keeps looping. Beyond
			// that it is halted.
			if(dist < 150){
				transform.parent.animation.playAutomatically = true;
				transform.parent.animation.CrossFade(animName);
			} else {
				transform.parent.animation.playAutomatically = false;
				transform.parent.animation.Stop();
			}
		} else if(mp && Auto){
			if(Auto && dist < 50){
				// Sent every frame to every peer, so PlayAuto or PlayAutoStop runs on all clients.
				networkView.RPC("PlayAuto", RPCMode.All);
			} else {
				networkView.RPC("PlayAutoStop", RPCMode.All);
			}
		}
	}
	
	void OnTriggerStay (Collider collision) {
		
		if(collision.tag == "Player"){
			if(!mp){
				transform.parent.animation.CrossFade(animName);
				// Player health takes the fractional per-frame share, for example 30 × 0.02 = 0.6
				// per frame.
				collision.GetComponent<Inventory>().Heath -= dmg * Time.deltaTime;
			} else if(mp){
				networkView.RPC("AnimP", RPCMode.All);
				collision.networkView.RPC("DamagE", RPCMode.All, dmg * Time.deltaTime);
			}
		} else if(collision.tag == "Monster"){
			// Monster health is an int: each frame takes the whole points that dmg per second
			// passes in it, so 30 × 0.02 = 0.6 a frame still takes 30 a second.
			int hit = Mathf.RoundToInt(dmg * Time.timeSinceLevelLoad) - Mathf.RoundToInt(dmg * (Time.timeSinceLevelLoad - Time.deltaTime));
			if(!mp){
				transform.parent.animation.CrossFade(animName);
				collision.GetComponent<AI>().mhp -= hit;
			} else if(mp){
				networkView.RPC("AnimP", RPCMode.All);
				collision.networkView.RPC("Damage", RPCMode.All, hit);
			}
		}
		
		
	}
	
	void OnTriggerExit (Collider collision) {
		
		if(!mp && (collision.tag == "Player" || collision.tag == "Monster")){
			// Playing then stopping leaves the clip halted and rewound to its start.
			transform.parent.animation.Play(animName);
			transform.parent.animation.Stop();
		} else if (mp && (collision.tag == "Player" || collision.tag == "Monster")){
			networkView.RPC("AnimS", RPCMode.All);
		}
	}
	
	[RPC]
	void AnimP(){
		
		transform.parent.animation.CrossFade(animName);
		
	}
	
	[RPC]
	void AnimS(){
		
		// This is the same reset as the single-player exit path, run on every peer.
		transform.parent.animation.Play(animName);
		transform.parent.animation.Stop();
		
	}
	
	
	[RPC]
	void PlayAuto(){
		
		transform.parent.animation.playAutomatically = true;
		transform.parent.animation.CrossFade(animName);
		
	}
	[RPC]
	void PlayAutoStop(){
		
		transform.parent.animation.playAutomatically = false;
		transform.parent.animation.Stop();
		
	}
	
}
