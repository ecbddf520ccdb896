/*
 * Keeps a name label turned toward the local player's camera and hides it when the local player is
 * beyond 30 units. The local player is found through the "MP" object's NetworkManager and cached
 * once found.
 */
using UnityEngine;

public class NameRot : MonoBehaviour 
{
	private float distance;
	private GameObject player;
	private MeshRenderer mesh;

	void Awake()
	{
		// The negative X scale mirrors the mesh horizontally.
		transform.localScale = new Vector3(-0.01f, 0.01f,0.01f);
		mesh = GetComponent<MeshRenderer>();
		GameObject mp = GameObject.FindGameObjectWithTag("MP");
		if(mp != null && mp.GetComponent<NetworkManager>().MyPlayer != null)
		{
			player = mp.GetComponent<NetworkManager>().MyPlayer.GetComponent<ToNet>().Player.gameObject;
		}
	}
	void LateUpdate () 
	{
		if(player == null)
		{
			// Retried every frame while there is no network manager or its local player is not yet
			// assigned.
			GameObject mp = GameObject.FindGameObjectWithTag("MP");
			if(mp != null && mp.GetComponent<NetworkManager>().MyPlayer != null)
			{
				player = mp.GetComponent<NetworkManager>().MyPlayer.GetComponent<ToNet>().Player.gameObject;
			}
		}
		if(player != null)
		{
			distance = Vector3.Distance(player.transform.position, transform.position);
			Camera cam = GameObject.FindGameObjectWithTag("MP").GetComponent<NetworkManager>().MyPlayer.GetComponent<ToNet>().cam;
			if(cam.transform == null)
			{
				return;
			}
			transform.LookAt(cam.transform);
			// At exactly 30 neither branch runs, so visibility stays as it was.
			if(distance > 30f)
			{
				mesh.enabled = false;
			}else if(distance < 30f)
			{
				mesh.enabled = true;
			}
		}
	}
}
