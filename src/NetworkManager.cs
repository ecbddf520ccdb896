using UnityEngine;

/// <summary>
/// Sits on the object tagged "MP", whose presence makes every script run online. It holds the local
/// player's root (with its ToNet), inventory, name and menu; joining and hosting are not in this code.
/// </summary>
public class NetworkManager : MonoBehaviour {
	
	public GameObject MyPlayer;
	public Inventory inv;
	public string username;
	public string menu = "game";
	
}
