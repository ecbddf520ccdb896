/*
 * Plays a short game, sets the Save pref to write a save file under a temporary persistent data
 * path, and checks the file's lines. It then loads a new level with the Load pref and checks what
 * comes back. Play sets the pose, vitals, slots and placed structures. Save triggers the write
 * with one frame. Reload resets the host and builds a fresh player, then steps once with the Load
 * pref set or cleared.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Saving and Loading.
public class SaveLoadTests : SceneTest {
	
	static readonly string folder = Path.Combine(Path.GetTempPath(), "save-load-tests");
	
	public SaveLoadTests () {
		// This runs after the SceneTest constructor's reset, so each test writes its save under
		// this folder.
		Application.persistentDataPath = folder;
	}
	
	// A game played for a while: the player moved, turned and hurt, five slots in use, and a wall, two
	// stone walls and a roof placed.
	Inventory Play () {
		Inventory inv = Player(new Vector3(0, 0, 5), Scene.Slot("StonePick", 0, true), Scene.Slot("Wall", 3), Scene.Slot("Trap", 1), Scene.Slot("Wood", 7), Scene.Slot("Roof", 1));
		inv.transform.position = new Vector3(4, 1, -2);
		inv.transform.rotation = Quaternion.Euler(0, 90, 0);
		inv.Heath = 75;
		inv.Hunger = 20;
		Scene.SaveGame(inv);
		Scene.Activate();
		Host.Step();
		// Four structures, each with its own yaw, saved in this order.
		Place(inv, "Wall", new Vector3(1, 0, 5), 180);
		Place(inv, "StoneWall", new Vector3(-3, 0, 5), 0);
		Place(inv, "StoneWall", new Vector3(-3, 0, 7), 90);
		Place(inv, "Roof", new Vector3(0, 3, 5), 270);
		return inv;
	}
	
	static void Place (Inventory inv, string buildable, Vector3 at, float yaw) {
		// The prefab is the WeaponSystem member that Scene.Get finds under the buildable's name
		// with Spawn appended.
		Object.Instantiate((GameObject)Scene.Get(inv.GetComponent<WeaponSystem>(), buildable + "Spawn"), at, Quaternion.Euler(0, yaw, 0));
	}
	
	void Save () {
		Play();
		// Setting the pref to 1 makes the next frame write the save, and the pref reads 0
		// afterwards.
		PlayerPrefs.SetInt("Save", 1);
		Host.Step();
	}
	
	// A new level with the save game and a fresh player.
	Inventory Reload (int load) {
		// The reset starts a new level, so the played scene is gone while the save file on disk
		// remains to be read.
		Host.Reset();
		PlayerPrefs.SetInt("Load", load);
		Inventory inv = Player(new Vector3(0, 0, 5));
		Scene.SaveGame(inv);
		Scene.Activate();
		Host.Step();
		return inv;
	}
	
	// Strings must match the line; floats must be within 0.01 of it.
	static void Lines (string[] lines, int from, params object[] expected) {
		for(int i = 0; i < expected.Length; i++){
			if(expected[i] is float){
				Assert.InRange(float.Parse(lines[from + i]), (float)expected[i] - 0.01f, (float)expected[i] + 0.01f);
			} else {
				Assert.Equal(expected[i], lines[from + i]);
			}
		}
	}
	
	[Fact]
	public void SavingWritesPoseVitalsCountsSlotsAndStructuresInOrder () {
		Save();
		string[] lines = File.ReadAllLines(folder + "/Data/Save/Save.KS");
		Assert.Equal(0, PlayerPrefs.GetInt("Save"));
		Assert.Equal(22 + 6 * 9 + 4 * 6, lines.Length);
		// Position (4, 1, -2) and euler angles (0, 90, 0), then vitals with Heath 75 and Hunger
		// 20; the next eleven lines are counts that sum to 4, one per placed structure.
		Lines(lines, 0, 4f, 1f, -2f, 0f, 90f, 0f, "75", "0", "0", "20", "0");
		Lines(lines, 11, "0", "0", "0", "1", "0", "0", "0", "2", "1", "0", "0");
		Lines(lines, 22, "False", "StonePick", "100", "True", "True", "0", "5", "False", "Tool");
		Lines(lines, 31, "True", "Wall", "0", "False", "True", "3", "0", "True", "");
		// Each structure is written as its euler angles, then its position: the wall is (0, 180,
		// 0) at (1, 0, 5).
		Lines(lines, 76, 0f, 180f, 0f, 1f, 0f, 5f, 0f, 0f, 0f, -3f, 0f, 5f, 0f, 90f, 0f, -3f, 0f, 7f, 0f, 270f, 0f, 0f, 3f, 5f);
	}
	
	[Fact]
	public void LoadingGivesBackTheSavedPoseVitalsSlotsWithIconsAndStructures () {
		Save();
		Inventory inv = Reload(1);
		Assert.Equal(0, PlayerPrefs.GetInt("Load"));
		// Through the Linux /proc/self/fd links, checks that no open descriptor still points at
		// the save file after loading.
		Assert.DoesNotContain(folder + "/Data/Save/Save.KS", new DirectoryInfo("/proc/self/fd").GetFiles().Select(fd => fd.LinkTarget));
		Near(new Vector3(4, 1, -2), inv.transform.position);
		Near(new Vector3(0, 90, 0), inv.transform.eulerAngles);
		Assert.Equal(75, inv.Heath);
		Assert.Equal(20, inv.Hunger);
		Assert.Equal(new string[] { "StonePick", "Wall", "Trap", "Wood", "Roof", "" }, System.Array.ConvertAll(inv.Items, item => item.Active));
		Assert.Equal(new int[] { 0, 3, 1, 7, 1, 0 }, System.Array.ConvertAll(inv.Items, item => item.howmany));
		Assert.Equal(100, inv.Items[0].Damage);
		// Each loaded slot's icon must be the very texture of its craft entry, or WoodImg for
		// wood.
		Assert.Same(inv.Form[0].Crafts[4].Img, inv.Items[0].Text);
		Assert.Same(inv.Form[1].Crafts[1].Img, inv.Items[1].Text);
		Assert.Same(inv.Form[1].Crafts[3].Img, inv.Items[2].Text);
		Assert.Same(inv.WoodImg, inv.Items[3].Text);
		Assert.Same(inv.Form[1].Crafts[8].Img, inv.Items[4].Text);
		Assert.Equal(1, Count("Wall1"));
		Assert.Equal(1, Count("Roof"));
		GameObject[] stoneWalls = GameObject.FindGameObjectsWithTag("StoneWall");
		Assert.Equal(2, stoneWalls.Length);
		// The second stone wall found is the one placed at (-3, 0, 7) with yaw 90.
		Near(new Vector3(-3, 0, 7), stoneWalls[1].transform.position);
		Near(new Vector3(0, 90, 0), stoneWalls[1].transform.eulerAngles);
		Near(new Vector3(0, 270, 0), GameObject.FindWithTag("Roof").transform.eulerAngles);
	}
	
	[Fact]
	public void LoadingWithoutTheLoadPrefRestoresNothing () {
		Save();
		Inventory inv = Reload(0);
		Near(Vector3.zero, inv.transform.position);
		// With Load 0 the fresh player keeps the origin, full Heath of 100, an empty first slot
		// and no structures.
		Assert.Equal(100, inv.Heath);
		Assert.False(inv.Items[0].have);
		Assert.Equal(0, Count("Wall1") + Count("StoneWall") + Count("Roof"));
	}
}
