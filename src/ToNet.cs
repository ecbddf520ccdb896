/*
 * Only holds inspector references to a player view, sound, button and two cameras.
 */
using UnityEngine;

public class ToNet : MonoBehaviour {
	
	public NetworkView Player;
	public GameObject Sound;
	public EasyButton Use;
	public Camera cam;
	public Camera SkyCam;
	
	void Start () {
		
		
		
	}
	
	void Update () {
		
		
		
	}
	
	
	
	
}
