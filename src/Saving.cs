/*
 * Writes the game state to Save.KS under the persistent data path whenever the "Save" PlayerPrefs
 * integer is 1, then resets the key to 0 so each request writes once. The file is plain text with
 * one value per line: player position and rotation, five inventory stats, eleven structure counts,
 * nine fields per inventory item, then six lines per structure. Nothing labels the values, so
 * their order is the entire format and any reader must follow it exactly. inv.loading is raised
 * while the file is being written.
 */
using UnityEngine;
using System.IO;
public class Saving : MonoBehaviour {
	public int save;
	public GameObject Player;
	public string filename;
	public string filefolder;
	public Inventory inv;
	/// <summary>
	/// Filled by Save from the tag of the same name, so values set in the Inspector are replaced on
	/// each save.
	/// </summary>
	public GameObject[] Stool;
	public GameObject[] Table;
	public GameObject[] Trap1;
	public GameObject[] Wall1;
	public GameObject[] Wall2;
	public GameObject[] BasicFire;
	public GameObject[] Bench;
	public GameObject[] BArrow;
	public GameObject[] Shack;
	public GameObject[] StoneWall;
	public GameObject [] Roof;
	// Use this for initialization
	void Start () {
		// CreateDirectory also creates the Data parent folder if it is missing.
		if (!Directory.Exists(Application.persistentDataPath+"/Data/Save"))
		{
			Directory.CreateDirectory(Application.persistentDataPath+"/Data/Save");
		}
		// Every save overwrites this single file.
		filename= Application.persistentDataPath+"/Data/Save/Save.KS";
	
	}
	void Update () {
		// Polled every frame, so any script can request a save by setting the key to 1; the key is
		// cleared only at the end of Save.
		save = PlayerPrefs.GetInt("Save");
		if (save == 1)
		{
			Save ();
		}
	}
	void Save () {
		// Tags are re-queried at save time, so structures built or destroyed since the last save
		// are included. Each tag must be defined in the project, or FindGameObjectsWithTag throws.
		Stool =GameObject.FindGameObjectsWithTag("Stool");
		Table =GameObject.FindGameObjectsWithTag("Table");
		Trap1 =GameObject.FindGameObjectsWithTag("Trap1");
		Wall1 =GameObject.FindGameObjectsWithTag("Wall1");
		Wall2 =GameObject.FindGameObjectsWithTag("Wall2");
		BasicFire =GameObject.FindGameObjectsWithTag("BasicFire");
		Bench =GameObject.FindGameObjectsWithTag("Bench");
		Roof = GameObject.FindGameObjectsWithTag("Roof");
		Shack = GameObject.FindGameObjectsWithTag("Shack");
		StoneWall = GameObject.FindGameObjectsWithTag("StoneWall");
		BArrow = GameObject.FindGameObjectsWithTag("BArrow");
		StreamWriter writer;
		writer = new StreamWriter(filename);
		// Set for the whole write and lowered just before the file is closed.
		inv.loading = true;

		// Floats are written with default formatting, which follows the current culture.
		writer.WriteLine(Player.transform.position.x);
		writer.WriteLine(Player.transform.position.y);
		writer.WriteLine(Player.transform.position.z);
		// Euler angles in degrees, as Loading reads them.
		writer.WriteLine(Player.transform.eulerAngles.x);
		writer.WriteLine(Player.transform.eulerAngles.y);
		writer.WriteLine(Player.transform.eulerAngles.z);
		// The header is 22 lines: 6 transform values, 5 stats and 11 counts.
		writer.WriteLine(inv.Heath);
		writer.WriteLine(inv.Radiation);
		writer.WriteLine(inv.Oxygen);
		writer.WriteLine(inv.Hunger);
		writer.WriteLine(inv.Temperature);
		// The counts are in the order of the structure blocks below, which Loading follows.
		writer.WriteLine(Stool.Length);
		writer.WriteLine(Table.Length);
		writer.WriteLine(Trap1.Length);
		writer.WriteLine(Wall1.Length);
		writer.WriteLine(Wall2.Length);
		writer.WriteLine(BasicFire.Length);
		writer.WriteLine(Bench.Length);
		// The counts run StoneWall, Roof, Shack here and in the blocks below, unlike the query
		// order above; only this order matters for the file.
		writer.WriteLine(StoneWall.Length);
		writer.WriteLine(Roof.Length);
		writer.WriteLine(Shack.Length);
		writer.WriteLine(BArrow.Length);
		// Each item takes nine lines, so 20 items take 180 lines. The item count itself is not
		// written, so a reader needs an item array of the same size.
		for (int i = 0; i < inv.Items.Length; i++) 
		{
		writer.WriteLine(inv.Items[i].canhowmany);
		writer.WriteLine(inv.Items[i].Active);
		writer.WriteLine(inv.Items[i].Damage);
		writer.WriteLine(inv.Items[i].canGetDamage);
		writer.WriteLine(inv.Items[i].have);
		writer.WriteLine(inv.Items[i].howmany);
		writer.WriteLine(inv.Items[i].HPDamage);
		writer.WriteLine(inv.Items[i].loock);
		writer.WriteLine(inv.Items[i].Type);
		}
		for (int i = 0; i < Stool.Length; i++) 
		{
			// Rotation comes first, then position, the reverse of the player's order above; k
			// stools add 6k lines.
			writer.WriteLine(Stool[i].transform.eulerAngles.x);
			writer.WriteLine(Stool[i].transform.eulerAngles.y);
			writer.WriteLine(Stool[i].transform.eulerAngles.z);
			writer.WriteLine(Stool[i].transform.position.x);
			writer.WriteLine(Stool[i].transform.position.y);
			writer.WriteLine(Stool[i].transform.position.z);
		}
		for (int i = 0; i < Table.Length; i++) 
		{
			writer.WriteLine(Table[i].transform.eulerAngles.x);
			writer.WriteLine(Table[i].transform.eulerAngles.y);
			writer.WriteLine(Table[i].transform.eulerAngles.z);
			writer.WriteLine(Table[i].transform.position.x);
			writer.WriteLine(Table[i].transform.position.y);
			writer.WriteLine(Table[i].transform.position.z);
		}
		for (int i = 0; i < Trap1.Length; i++) 
		{
			writer.WriteLine(Trap1[i].transform.eulerAngles.x);
			writer.WriteLine(Trap1[i].transform.eulerAngles.y);
			writer.WriteLine(Trap1[i].transform.eulerAngles.z);
			writer.WriteLine(Trap1[i].transform.position.x);
			writer.WriteLine(Trap1[i].transform.position.y);
			writer.WriteLine(Trap1[i].transform.position.z);
		}
		for (int i = 0; i < Wall1.Length; i++) 
		{
			writer.WriteLine(Wall1[i].transform.eulerAngles.x);
			writer.WriteLine(Wall1[i].transform.eulerAngles.y);
			writer.WriteLine(Wall1[i].transform.eulerAngles.z);
			writer.WriteLine(Wall1[i].transform.position.x);
			writer.WriteLine(Wall1[i].transform.position.y);
			writer.WriteLine(Wall1[i].transform.position.z);
		}
		for (int i = 0; i < Wall2.Length; i++)
		{
			writer.WriteLine(Wall2[i].transform.eulerAngles.x);
			writer.WriteLine(Wall2[i].transform.eulerAngles.y);
			writer.WriteLine(Wall2[i].transform.eulerAngles.z);
			writer.WriteLine(Wall2[i].transform.position.x);
			writer.WriteLine(Wall2[i].transform.position.y);
			writer.WriteLine(Wall2[i].transform.position.z);
		}
		for (int i = 0; i < BasicFire.Length; i++) 
		{
			writer.WriteLine(BasicFire[i].transform.eulerAngles.x);
			writer.WriteLine(BasicFire[i].transform.eulerAngles.y);
			writer.WriteLine(BasicFire[i].transform.eulerAngles.z);
			writer.WriteLine(BasicFire[i].transform.position.x);
			writer.WriteLine(BasicFire[i].transform.position.y);
			writer.WriteLine(BasicFire[i].transform.position.z);
		}
		for (int i = 0; i < Bench.Length; i++) 
		{
			writer.WriteLine(Bench[i].transform.eulerAngles.x);
			writer.WriteLine(Bench[i].transform.eulerAngles.y);
			writer.WriteLine(Bench[i].transform.eulerAngles.z);
			writer.WriteLine(Bench[i].transform.position.x);
			writer.WriteLine(Bench[i].transform.position.y);
			writer.WriteLine(Bench[i].transform.position.z);
		}
		for (int i = 0; i < StoneWall.Length; i++) 
		{
			writer.WriteLine(StoneWall[i].transform.eulerAngles.x);
			writer.WriteLine(StoneWall[i].transform.eulerAngles.y);
			writer.WriteLine(StoneWall[i].transform.eulerAngles.z);
			writer.WriteLine(StoneWall[i].transform.position.x);
			writer.WriteLine(StoneWall[i].transform.position.y);
			writer.WriteLine(StoneWall[i].transform.position.z);
		}
		for (int i = 0; i < Roof.Length; i++) 
		{
			writer.WriteLine(Roof[i].transform.eulerAngles.x);
			writer.WriteLine(Roof[i].transform.eulerAngles.y);
			writer.WriteLine(Roof[i].transform.eulerAngles.z);
			writer.WriteLine(Roof[i].transform.position.x);
			writer.WriteLine(Roof[i].transform.position.y);
			writer.WriteLine(Roof[i].transform.position.z);
		}
		for (int i = 0; i < Shack.Length; i++) 
		{
			writer.WriteLine(Shack[i].transform.eulerAngles.x);
			writer.WriteLine(Shack[i].transform.eulerAngles.y);
			writer.WriteLine(Shack[i].transform.eulerAngles.z);
			writer.WriteLine(Shack[i].transform.position.x);
			writer.WriteLine(Shack[i].transform.position.y);
			writer.WriteLine(Shack[i].transform.position.z);
		}
		for (int i = 0; i < BArrow.Length; i++) 
		{
			writer.WriteLine(BArrow[i].transform.eulerAngles.x);
			writer.WriteLine(BArrow[i].transform.eulerAngles.y);
			writer.WriteLine(BArrow[i].transform.eulerAngles.z);
			writer.WriteLine(BArrow[i].transform.position.x);
			writer.WriteLine(BArrow[i].transform.position.y);
			writer.WriteLine(BArrow[i].transform.position.z);
		}
		Debug.Log("Save" + Player.transform.position);
		inv.loading = false;
		// Close flushes the buffered lines to disk; until then the file may be incomplete.
		writer.Close();
		// Clearing the key stops Update from saving again on the next frame.
		PlayerPrefs.SetInt("Save",0);

}
}
