/*
 * Runs one scripted play session and prints its state. Build makes and activates the scene through
 * Scene. Main then feeds clicks, taps and axis input between Host.Step frames, and reads back the
 * tree, the pile, the player and the walls. The static inv and button come from the latest Build,
 * so Build must run before Main or Print uses them, and again after Host.Reset removes every
 * object. PlayerPrefs outlive Reset, which is how the Save and Load flags carry from one level to
 * the next.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for one single-player scene, gives it input frame by frame and
/// prints what the game's scripts did.
/// </summary>
static class Program {
	
	static Inventory inv;
	static EasyButton button;
	
	static void Main () {
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "survival-example");
		// A fixed seed makes every Random.Range result repeat from run to run.
		Random.seed = 7;
		Build();
		Tree tree = GameObject.FindWithTag("Tree").GetComponent<Tree>();
		GetItem pile = GameObject.FindWithTag("CanGet").GetComponent<GetItem>();
		Host.Step(2);
		Print("Start");
		
		int logs = tree.Log;
		// Button 0 is held for one frame, so GetMouseButtonDown is true in that frame only.
		Scene.Click(0);
		System.Console.WriteLine("Chop the tree with the StoneAxe: tree logs " + logs + " -> " + tree.Log);
		Print("After the chop");
		
		for(int i = 0; i < 2; i++){
			int before = pile.howmanyhave;
			Scene.Tap(button);
			System.Console.WriteLine("Tap the attack button in the wood pile: pile " + before + " -> " + (pile ? pile.howmanyhave.ToString() : "gone"));
		}
		Host.Step();
		System.Console.WriteLine("The pile is " + (pile ? "still there" : "gone"));
		Print("After gathering");
		
		Host.Step(50);
		// InvNum is 1-based: 2 selects Items[1], the Wall stack, and curItem is set to match.
		inv.InvNum = 2;
		inv.curItem = inv.Items[1];
		Input.SetAxis("Horizontal", 1);
		// At speed 4, 40 frames of 0.02 s move the player 3.2 units along its right.
		Host.Step(40);
		Input.SetAxis("Horizontal", 0);
		Host.Step();
		System.Console.WriteLine("Take the Wall and walk right: player at " + inv.transform.position);
		Scene.Click(1);
		foreach(GameObject wall in GameObject.FindGameObjectsWithTag("Wall1")){
			System.Console.WriteLine("Right click: a Wall is placed at " + wall.transform.position);
		}
		Print("After placing");
		
		PlayerPrefs.SetInt("Save", 1);
		Host.Step();
		string file = Application.persistentDataPath + "/Data/Save/Save.KS";
		// ReadAllLines throws if the step left no file at this path.
		System.Console.WriteLine("Save: " + file + " written, " + File.ReadAllLines(file).Length + " lines; Save pref now " + PlayerPrefs.GetInt("Save"));
		
		Host.Reset();
		PlayerPrefs.SetInt("Load", 1);
		Build();
		System.Console.WriteLine("New level with Load = 1, player built at " + inv.transform.position);
		Host.Step();
		System.Console.WriteLine("Loaded: player at " + inv.transform.position + ", walls placed: " + GameObject.FindGameObjectsWithTag("Wall1").Length + "; Load pref now " + PlayerPrefs.GetInt("Load"));
		foreach(GameObject wall in GameObject.FindGameObjectsWithTag("Wall1")){
			System.Console.WriteLine("  Wall at " + wall.transform.position);
		}
		Print("Loaded");
	}
	
	// The scene: player with a StoneAxe and two Walls, the orbiting main camera, a tree ahead, a rock,
	// a wood pile under the player, the save game, Easy Touch, the joystick and the attack button.
	static void Build () {
		button = Scene.Button();
		EasyJoystick joystick = Scene.Joystick();
		inv = Scene.Player(Vector3.zero, button, joystick);
		inv.Items[0] = Scene.Slot("StoneAxe", 0, true);
		inv.Items[1] = Scene.Slot("Wall", 2);
		inv.curItem = inv.Items[0];
		Camera cam = Scene.MainCamera(new Vector3(0, 4.6f, -4.5f), new Vector3(0, 2.5f, 0));
		Scene.Orbit(cam, inv);
		Scene.Ground();
		Scene.Tree(new Vector3(0, 0, 3), 5);
		Scene.Rock(new Vector3(5, 0, 5), 3, 3, 3);
		Scene.Pile(new Vector3(0, 0, -1), "Wood", 2);
		Scene.SaveGame(inv);
		Scene.Activate();
	}
	
	static void Print (string when) {
		string slots = "";
		foreach(Item item in inv.Items){
			if(item.have){
				// Counts show only for stacks and wear only for tools, for example [StoneAxe wear
				// 100] or [Wall x2].
				slots += " [" + item.Active + (item.canhowmany ? " x" + item.howmany : "") + (item.canGetDamage ? " wear " + item.Damage : "") + "]";
			}
		}
		System.Console.WriteLine(when + ": Heath " + inv.Heath + ", in hand '" + inv.curItem.Active + "', slots" + slots);
	}
}
