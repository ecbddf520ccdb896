using UnityEngine;

/// <summary>
/// Plays the forest clip on the Play object while this object's trigger overlaps a collider tagged
/// Forest.
/// </summary>
public class SoundPlay : MonoBehaviour {
	
	public GameObject Play;
	public AudioClip ForestMusic;
	
	
	
	// Use this for initialization
	void Start () {
		
		Play.audio.clip = ForestMusic;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	void OnTriggerEnter(Collider col){
		if(col.tag == "Forest"){
		
			Play.audio.Play();
			
		}
	
	}
	
	void OnTriggerExit(Collider col){
	
		if(col.tag == "Forest"){
		
			Play.audio.Stop();
			
		}
	
	}
	
}
