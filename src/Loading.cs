/*
 * Restores a saved game into the running scene when the "Load" PlayerPrefs flag is 1. Start clears
 * the flag and calls Load, which reads the save file one line per value in a fixed order: player
 * position and rotation, five inventory stats, eleven placed-object counts, nine fields per
 * inventory slot, then a rotation and position for each placed object. Each slot's icon is picked
 * again from its Active string, and each placed object is cloned from the matching prefab field.
 * Item, Craft and Craftform are the serializable records that the Inventory holds and that Load
 * reads from or writes into.
 */
using System;
using System.IO;
using UnityEngine;

[Serializable]
public class Item
{
	public Texture Text;
	public string Name;
	public string Disc;
	public float Damage;
	public float HPDamage;
	public string Type ;
	public string Active;
	public bool have;
	public bool loock;
	public bool canGetDamage;
	public int howmany;
	public bool canhowmany;
}


[Serializable]
public class Craft
{
	public Texture Img;
	public string Name;
	public string About;
	public float Made;
	public int howmany;
	public bool canhowmany;
	public string Type;
	public bool canGetDamage;
	public string Active;
	public int HowManyNeed1;
	public int HowManyNeed2;
	public int HowManyNeed3;
	public int HowManyNeed4;
	public string Need1;
	public string Need2;
	public string Need3;
	public string Need4;
	public float hpdamage;
}

[Serializable]
public class Craftform
{
	public Craft[]Crafts;
	public string Name;
	public Texture Img;
}


public class Loading : MonoBehaviour 
{
	public bool load;
	public Inventory inv;
	public GameObject Player;
	/// <summary>
	/// Prefabs cloned by Load, one per Objects index: 0 Stool, 1 Table, 2 Trap1, 3 Wall1, 4 Wall2,
	/// 5 BasicFire, 6 Bench, 7 StoneWall, 8 Roof, 9 Shack, 10 BArrow. The field order here differs
	/// from that index order, so a new kind needs both a count slot and its own loop in the
	/// matching position.
	/// </summary>
	public GameObject Stool;
	public GameObject Table;
	public GameObject Trap1;
	public GameObject Wall1;
	public GameObject Wall2;
	public GameObject BasicFire;
	public GameObject Bench;
	public GameObject BArrow;
	public GameObject Shack;
	public GameObject Roof;
	public GameObject StoneWall;
	/// <summary>
	/// Scratch buffer for three floats, reused for every position and Euler rotation read.
	/// </summary>
	private float[]pos = new float[3];
	/// <summary>
	/// Per-kind counts read from the save; each decides how many six-line records its loop
	/// consumes. The size of 11 must match the eleven count lines.
	/// </summary>
	public int[]Objects = new int[11];

	void Start()
	{
		// The flag is cleared before loading, so a later start of this scene restores nothing
		// unless the flag is set to 1 again.
		if(PlayerPrefs.GetInt("Load") == 1)
		{
			PlayerPrefs.SetInt("Load",0);
			Load();
		}
	}

	void Load()
	{
		// inv.loading stays true for the whole restore and is set back to false only after the
		// last record has been read.
		inv.loading = true;
		// persistentDataPath ends without a separator, so the path adds one.
		string path = Application.persistentDataPath + "/Data/Save/Save.KS";
		// The reader is closed when the restore ends, even if it throws partway.
		using(StreamReader reader = new StreamReader(path))
		if(reader != null)
		{
			// Each pass reads one complete record. The layout has no markers, so every line must
			// be present and in order, or later values shift into the wrong fields. A ReadLine
			// past the end returns null, which these Convert calls turn into 0 or false.
			while(!reader.EndOfStream)
			{
				// Player position as three lines x, y, z. Convert.ToSingle parses with the current
				// culture, and text it can't parse throws FormatException.
				pos[0] = Convert.ToSingle(reader.ReadLine());
				pos[1] = Convert.ToSingle(reader.ReadLine());
				pos[2] = Convert.ToSingle(reader.ReadLine());
				Player.transform.position = new Vector3(pos[0],pos[1],pos[2]);


				// Player rotation as Euler angles in degrees, x then y then z.
				pos[0] = Convert.ToSingle(reader.ReadLine());
				pos[1] = Convert.ToSingle(reader.ReadLine());
				pos[2] = Convert.ToSingle(reader.ReadLine());
				Player.transform.rotation = Quaternion.Euler(pos[0], pos[1], pos[2]);

				// Five stats, one line each, in this order.
				inv.Heath = Convert.ToSingle(reader.ReadLine());
				inv.Radiation = Convert.ToSingle(reader.ReadLine());
				inv.Oxygen = Convert.ToSingle(reader.ReadLine());
				inv.Hunger = Convert.ToSingle(reader.ReadLine());
				inv.Temperature = Convert.ToSingle(reader.ReadLine());
				// Counts for the eleven placed-object kinds. They are read here, before the
				// inventory, but their loops run after it.
				Objects[0] = Convert.ToInt32(reader.ReadLine());
				Objects[1] = Convert.ToInt32(reader.ReadLine());
				Objects[2] = Convert.ToInt32(reader.ReadLine());
				Objects[3] = Convert.ToInt32(reader.ReadLine());
				Objects[4] = Convert.ToInt32(reader.ReadLine());
				Objects[5] = Convert.ToInt32(reader.ReadLine());
				Objects[6] = Convert.ToInt32(reader.ReadLine());
				Objects[7] = Convert.ToInt32(reader.ReadLine());
				Objects[8] = Convert.ToInt32(reader.ReadLine());
				Objects[9] = Convert.ToInt32(reader.ReadLine());
				Objects[10] = Convert.ToInt32(reader.ReadLine());
				// Nine lines per slot in the order below, so the save must hold one block per
				// entry of inv.Items. For example, 20 slots take 180 lines.
				for(int i = 0; i < inv.Items.Length; i++)
				{
					// Convert.ToBoolean accepts "True" or "False" in any letter case and throws on
					// other text.
					inv.Items[i].canhowmany = Convert.ToBoolean(reader.ReadLine());
					inv.Items[i].Active = reader.ReadLine();
					inv.Items[i].Damage = Convert.ToSingle(reader.ReadLine());
					inv.Items[i].canGetDamage = Convert.ToBoolean(reader.ReadLine());
					inv.Items[i].have = Convert.ToBoolean(reader.ReadLine());
					inv.Items[i].howmany = Convert.ToInt32(reader.ReadLine());
					inv.Items[i].HPDamage = Convert.ToSingle(reader.ReadLine());
					inv.Items[i].loock = Convert.ToBoolean(reader.ReadLine());
					inv.Items[i].Type = reader.ReadLine();

					// Textures are not stored as text, so each slot's icon is picked again by
					// matching Active against fixed names. An Active value matching none of them
					// leaves Text unchanged. The Crafts indices used here must stay in step with
					// the order of entries in inv.Form.
					if(inv.Items[i].Active == "StoneAxe")
					{
						inv.Items[i].Text = inv.Form[0].Crafts[0].Img;
					}
					else if(inv.Items[i].Active == "IronAxe")
					{
						inv.Items[i].Text = inv.Form[0].Crafts[1].Img;
					}
					else if(inv.Items[i].Active == "StoneHummer")
					{
						inv.Items[i].Text = inv.Form[0].Crafts[2].Img;
					}
					else if(inv.Items[i].Active == "IronHummer")
					{
						inv.Items[i].Text = inv.Form[0].Crafts[3].Img;
					}
					else if(inv.Items[i].Active == "StonePick")
					{
						inv.Items[i].Text = inv.Form[0].Crafts[4].Img;
					}
					else if(inv.Items[i].Active == "IronPick")
					{
						inv.Items[i].Text = inv.Form[0].Crafts[5].Img;
					}
					else if(inv.Items[i].Active == "BasicFire")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[0].Img;
					}
					else if(inv.Items[i].Active == "Wall")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[1].Img;
					}
					else if(inv.Items[i].Active == "Wall2")
					{
						// Only this case also copies the display name and description from the
						// craft entry.
						inv.Items[i].Text = inv.Form[1].Crafts[2].Img;
						inv.Items[i].Name = inv.Form[1].Crafts[2].Name;
						inv.Items[i].Disc = inv.Form[1].Crafts[2].About;
					}
					else if(inv.Items[i].Active == "Trap")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[3].Img;
					}
					else if(inv.Items[i].Active == "Stool")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[4].Img;
					}
					else if(inv.Items[i].Active == "Table")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[5].Img;
					}
					else if(inv.Items[i].Active == "Bench")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[6].Img;
					}
					else if(inv.Items[i].Active == "Iron")
					{
						// Raw materials use dedicated images on the inventory instead of a craft
						// entry.
						inv.Items[i].Text = inv.IronImg;
					}
					else if(inv.Items[i].Active == "Coal")
					{
						inv.Items[i].Text = inv.CoalImg;
					}
					else if(inv.Items[i].Active == "Stone")
					{
						inv.Items[i].Text = inv.StoneImg;
					}
					else if(inv.Items[i].Active == "Wood")
					{
						inv.Items[i].Text = inv.WoodImg;
					}
					else if(inv.Items[i].Active == "Meat")
					{
						inv.Items[i].Text = inv.MeatImg;
					}
					else if(inv.Items[i].Active == "Torch")
					{
						inv.Items[i].Text = inv.Form[0].Crafts[6].Img;
					}
					else if(inv.Items[i].Active == "Shack")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[9].Img;
					}
					else if(inv.Items[i].Active == "StoneWall")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[7].Img;
					}
					else if(inv.Items[i].Active == "BArrow")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[10].Img;
					}
					else if(inv.Items[i].Active == "Roof")
					{
						inv.Items[i].Text = inv.Form[1].Crafts[8].Img;
					}
				}
				// Each placed object is six lines: Euler rotation first, then position, which is
				// the reverse of the player's order above. For example, Objects[0] = 2 consumes
				// twelve lines and clones Stool twice.
				for(int i = 0; i < Objects[0]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Quaternion rot = Quaternion.Euler(pos[0], pos[1], pos[2]);

					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 position = new Vector3(pos[0], pos[1], pos[2]);
					// The clone is placed at the pose just read and is not kept in any field here.
					Instantiate(Stool,position, rot);
				}
				for(int i = 0; i < Objects[1]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Quaternion rot = Quaternion.Euler(pos[0], pos[1], pos[2]);

					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 position = new Vector3(pos[0], pos[1], pos[2]);
					Instantiate(Table,position, rot);
				}
				for(int i = 0; i < Objects[2]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Quaternion rot = Quaternion.Euler(pos[0], pos[1], pos[2]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 position = new Vector3(pos[0], pos[1], pos[2]);
					Instantiate(Trap1,position, rot);
				}
				for(int i = 0; i < Objects[3]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Quaternion rot = Quaternion.Euler(pos[0], pos[1], pos[2]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 position = new Vector3(pos[0], pos[1], pos[2]);
					Instantiate(Wall1,position, rot);
				}
				for(int i = 0; i < Objects[4]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Quaternion rot = Quaternion.Euler(pos[0], pos[1], pos[2]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 position = new Vector3(pos[0], pos[1], pos[2]);
					Instantiate(Wall2,position, rot);
				}
				for(int i = 0; i < Objects[5]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Quaternion rot = Quaternion.Euler(pos[0], pos[1], pos[2]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 position = new Vector3(pos[0], pos[1], pos[2]);
					Instantiate(BasicFire,position, rot);
				}
				for(int i = 0; i < Objects[6]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Quaternion rot = Quaternion.Euler(pos[0], pos[1], pos[2]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 position = new Vector3(pos[0], pos[1], pos[2]);
					Instantiate(Bench,position, rot);
				}
				for(int i = 0; i < Objects[7]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Quaternion rot = Quaternion.Euler(pos[0], pos[1], pos[2]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 position = new Vector3(pos[0], pos[1], pos[2]);
					Instantiate(StoneWall,position, rot);
				}
				for(int i = 0; i < Objects[8]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Quaternion rot = Quaternion.Euler(pos[0], pos[1], pos[2]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 position = new Vector3(pos[0], pos[1], pos[2]);
					Instantiate(Roof,position, rot);
				}
				for(int i = 0; i < Objects[9]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Quaternion rot = Quaternion.Euler(pos[0], pos[1], pos[2]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 position = new Vector3(pos[0], pos[1], pos[2]);
					Instantiate(Shack,position, rot);
				}
				// Last kind in the record. With 20 slots, one stool and three Wall1 walls, a full
				// record is 6 + 5 + 11 + 180 + 24 = 226 lines.
				for(int i = 0; i < Objects[10]; i++)
				{
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Quaternion rot = Quaternion.Euler(pos[0], pos[1], pos[2]);
					
					pos[0] = Convert.ToSingle(reader.ReadLine());
					pos[1] = Convert.ToSingle(reader.ReadLine());
					pos[2] = Convert.ToSingle(reader.ReadLine());
					Vector3 position = new Vector3(pos[0], pos[1], pos[2]);
					Instantiate(BArrow,position, rot);
				}
				
				
			}
		}
		inv.loading = false;
	}
}
