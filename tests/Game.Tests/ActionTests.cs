/*
 * Runs scenes with a player's inventory, tools and resources and checks gathering, chopping,
 * mining, fighting, building and the tool model shown, offline, as a server and on mobile. Each
 * test builds its objects, calls Scene.Activate, then steps frames with Host.Step so the scripts
 * start before any input. Most then drive input with Scene.Click or Scene.Tap and check item
 * counts in the inventory, counts of tagged objects and which objects are active. Online tests
 * also call RPCs directly, and those run at once on this single peer.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// WeaponSystem with GetItem, Tree, Stone, AI and Inventory.
public class ActionTests : SceneTest {
	
	static readonly string[] models = { "StoneAxe", "IronAxe", "StonePick", "IronPick", "StoneHammer", "IronHammer", "Torch" };
	
	// The tool models shown.
	static string Shown (WeaponSystem ws) {
		// Names of the active models, joined in the order of the models array; an empty string
		// means no model is shown.
		return string.Join(",", models.Where(m => ((GameObject)Scene.Get(ws, m)).activeSelf));
	}
	
	// On mobile, the attack button's texture with the first slot in hand, then with the second.
	Texture2D[] OnMobileTakeEachSlot (Inventory inv) {
		// The button texture is only read after three steps, so the scripts have run with the
		// mobile flag and the slot in hand before the texture is read.
		inv.RC.mobile = true;
		Scene.Activate();
		Host.Step(3);
		Texture2D first = button.NormalTexture;
		// Only curItem changes here, not InvNum, so the second texture follows the item in hand.
		inv.curItem = inv.Items[1];
		Host.Step(3);
		return new Texture2D[] { first, button.NormalTexture };
	}
	
	[Fact]
	public void GatheringTakesOneIntoTheInventoryForEachButtonDownAndRemovesAnEmptyPile () {
		Inventory inv = Player(new Vector3(0, 0, 5));
		GetItem pile = Scene.Pile(new Vector3(0, 0, -1), "Wood", 2);
		Scene.Activate();
		Host.Step(2);
		Scene.Tap(button);
		// One tap moves exactly one item: the pile of 2 drops to 1 and the first slot holds 1
		// Wood.
		Assert.Equal("Wood", inv.Items[0].Active);
		Assert.Equal(1, inv.Items[0].howmany);
		Assert.Equal(1, pile.howmanyhave);
		Scene.Tap(button);
		Host.Step();
		Assert.Equal(2, inv.Items[0].howmany);
		// The pile is destroyed only at the end of a frame, hence the step; after it, the object
		// converts to false.
		Assert.False(pile);
	}
	
	[Fact]
	public void ChoppingTakesLogsAsWoodOncePerSwingAndFellsTheTreeOnce () {
		Inventory inv = Player(new Vector3(0, 1.5f, 3), Scene.Slot("StoneAxe", 0, true));
		Tree tree = Scene.Tree(new Vector3(0, 0, 3), 4);
		Scene.Activate();
		Host.Step(2);
		Scene.Click(0);
		// The wood held always equals the logs the tree has lost from its starting 4.
		Assert.Equal(4 - tree.Log, Held(inv, "Wood"));
		Assert.Equal(98, inv.Items[0].Damage);
		Assert.Equal(1, Count("WoodP"));
		// A second click within the same swing must change nothing: damage stays 98 and still one
		// WoodP exists.
		Scene.Click(0);
		Assert.Equal(98, inv.Items[0].Damage);
		Assert.Equal(1, Count("WoodP"));
		// Waiting 60 steps before each click gives every click its own swing; the loop stops once
		// Log goes below zero, capped at 20 swings.
		for(int i = 0; i < 20 && tree.Log >= 0; i++){
			Host.Step(60);
			Scene.Click(0);
		}
		Assert.Equal(4 - tree.Log, Held(inv, "Wood"));
		// The three steps let the felling finish: one TreeSpawn, the Disable object hidden, col1
		// off and col2 on.
		Host.Step(3);
		Assert.Equal(1, Count("TreeSpawn"));
		Assert.False(tree.Disable.activeSelf);
		Assert.False(tree.col1.enabled);
		Assert.True(tree.col2.enabled);
	}
	
	[Fact]
	public void MiningMovesTheRocksOreIntoTheInventoryAndAnEmptyRockGoes () {
		Inventory inv = Player(new Vector3(0, 0.5f, 3), Scene.Slot("StonePick", 0, true));
		Stone rock = Scene.Rock(new Vector3(0, 0, 3), 20, 20, 20);
		Scene.Activate();
		Host.Step(2);
		for(int i = 0; i < 8; i++){
			Scene.Click(0);
			Host.Step(60);
		}
		// Each ore held matches what the rock lost from its starting 20.
		Assert.Equal(20 - rock.StoneHave, Held(inv, "Stone"));
		Assert.Equal(20 - rock.CoalHave, Held(inv, "Coal"));
		Assert.Equal(20 - rock.IronHave, Held(inv, "Iron"));
		Assert.True(Held(inv, "Stone") + Held(inv, "Coal") + Held(inv, "Iron") > 0);
		Assert.Equal(84, inv.Items[0].Damage);
		// Emptying just the stone is enough for the rock to be destroyed on the next frame.
		rock.StoneHave = 0;
		Host.Step();
		Assert.False(rock);
	}
	
	[Fact]
	public void AKickWithAnEmptyHandTakesThreeFromAMonster () {
		Player(new Vector3(0, 0.5f, 15));
		AI monster = Monster(new Vector3(0, 0, 15), 10);
		Scene.Activate();
		Host.Step(2);
		Scene.Click(0);
		// The kick takes the monster from 10 to 7 and leaves one BloodP.
		Assert.Equal(7, monster.mhp);
		Assert.Equal(1, Count("BloodP"));
	}
	
	[Fact]
	public void OnlineAToolHitOnAnotherPlayerLowersItsHeathThroughDamagE () {
		Online(NetworkPeerType.Server);
		Player(new Vector3(0, 1, 4), Scene.Slot("StoneAxe", 0, true));
		GameObject other = Scene.Make("Other", "Player");
		other.transform.position = new Vector3(0, 0, 4);
		Scene.Box(other, new Vector3(0, 1, 0), new Vector3(1, 2, 1));
		other.AddComponent<NetworkView>().isMine = false;
		Inventory hurt = other.AddComponent<Inventory>();
		Scene.Activate();
		Host.Step(2);
		Scene.Click(0);
		Assert.Equal(95, hurt.Heath);
	}
	
	[Fact]
	public void OnlineGatheringChoppingAndMiningGoThroughTheirRpcs () {
		Online(NetworkPeerType.Server);
		Inventory inv = Player(new Vector3(0, 1.5f, 3), Scene.Slot("StoneAxe", 0, true), Scene.Slot("StonePick", 0, true));
		GetItem pile = Scene.Pile(new Vector3(0, 0, -1), "Stone", 1);
		Tree tree = Scene.Tree(new Vector3(0, 0, 3), 0);
		Stone rock = Scene.Rock(new Vector3(3, 0, 3), 20, 20, 20);
		Scene.Activate();
		Host.Step(2);
		Scene.Tap(button);
		Host.Step();
		Assert.Equal(1, Held(inv, "Stone"));
		Assert.False(pile);
		// The tree starts with 0 logs, so the wood held equals minus Log once the loop ends.
		for(int i = 0; i < 20 && tree.Log >= 0; i++){
			Scene.Click(0);
			Host.Step(60);
		}
		Assert.Equal(-tree.Log, Held(inv, "Wood"));
		Assert.Equal(1, Count("TreeSpawn"));
		Assert.False(tree.col1.enabled);
		Assert.True(tree.col2.enabled);
		inv.InvNum = 2;
		inv.curItem = inv.Items[1];
		// The camera is turned onto the rock, placed at (3, 0, 3), so the pick's swings reach it
		// instead of the tree.
		Camera.main.transform.rotation = Quaternion.LookRotation(new Vector3(3, 0.5f, 3) - Camera.main.transform.position);
		for(int i = 0; i < 8; i++){
			Scene.Click(0);
			Host.Step(60);
		}
		// The one Stone from the pile is subtracted, so ore counts only what the swings mined; 60
		// is the rock's three starting 20s.
		int ore = Held(inv, "Stone") - 1 + Held(inv, "Coal") + Held(inv, "Iron");
		Assert.True(ore > 0);
		Assert.Equal(60 - ore, rock.StoneHave + rock.CoalHave + rock.IronHave);
	}
	
	[Fact]
	public void BuildingShowsTheGhostByDistanceAndPlacesTheWallWithinTen () {
		Inventory inv = Player(new Vector3(0, 0, 15), Scene.Slot("Wall", 2));
		WeaponSystem ws = inv.GetComponent<WeaponSystem>();
		Scene.Activate();
		Host.Step(2);
		// From z = 15 the aim is out of range, so the red ghost shows and a click places nothing.
		Assert.True(ws.WallRed.activeSelf);
		Assert.False(ws.Wall.activeSelf);
		Scene.Click(1);
		Assert.Equal(0, Count("Wall1"));
		// Aiming at (0, 0, 5), ten units away, brings the target within range, so the normal ghost
		// replaces the red one.
		Camera.main.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, 5) - Camera.main.transform.position);
		Host.Step();
		Assert.True(ws.Wall.activeSelf);
		Assert.False(ws.WallRed.activeSelf);
		Scene.Click(1);
		GameObject wall = GameObject.FindWithTag("Wall1");
		Near(new Vector3(0, 0, 5), wall.transform.position);
		Near(ws.WallTransform.transform.position, wall.transform.position);
		// The slot held 2 walls; after placing one, 1 is left and the hand is emptied.
		Assert.Equal(1, inv.Items[0].howmany);
		Assert.Equal("", inv.curItem.Active);
		Assert.False(ws.Wall.activeSelf);
		// Five more steps must not add a second wall.
		Host.Step(5);
		Assert.Equal(1, Count("Wall1"));
	}
	
	[Fact]
	public void OnlineTheServerPlacesTheBuildingAndTheSpawnRpcSpawnsEachIndexsPrefabAtTheClientsPose () {
		Online(NetworkPeerType.Server);
		Inventory inv = Player(new Vector3(0, 0, 5), Scene.Slot("Wall", 2));
		Scene.Activate();
		Host.Step(2);
		Scene.Click(1);
		Assert.Equal(1, Count("Wall1"));
		Assert.Equal(1, inv.Items[0].howmany);
		for(int n = 0; n < Scene.Tags.Length; n++){
			// Server-mode RPCs reach this peer only while Network.isServer, which is why the test
			// runs as the server; each index n spawns at x = n with a 90 degree yaw.
			inv.networkView.RPC("Spawn", RPCMode.Server, n, new Vector3(n, 0, 20), Quaternion.Euler(0, 90, 0));
		}
		Assert.Equal(new int[] { 1, 2, 1, 1, 1, 1, 1, 1, 1, 1, 1 }, Scene.Tags.Select(Count).ToArray());
		GameObject roof = GameObject.FindWithTag("Roof");
		// The roof lies at x = 7, so index 7 spawns it, and its rotation must come back as the 90
		// degree yaw.
		Near(new Vector3(7, 0, 20), roof.transform.position);
		Near(new Vector3(0, 90, 0), roof.transform.eulerAngles);
	}
	
	[Fact]
	public void TheModelShownFollowsTheItemInHand () {
		// The second slot holds "IronHummer", and the test expects it to show the "IronHammer"
		// model.
		Inventory inv = Player(new Vector3(0, 0, 5), Scene.Slot("StoneAxe", 0, true), Scene.Slot("IronHummer", 0, true));
		WeaponSystem ws = inv.GetComponent<WeaponSystem>();
		Scene.Activate();
		Host.Step(2);
		Assert.Equal("StoneAxe", Shown(ws));
		inv.InvNum = 2;
		inv.curItem = inv.Items[1];
		Host.Step();
		Assert.Equal("IronHammer", Shown(ws));
		inv.curItem = null;
		Host.Step();
		Assert.Equal("", Shown(ws));
	}
	
	[Fact]
	public void OnlineSetItemShowsTheOwnersModelOnAnotherPlayersCopy () {
		Online(NetworkPeerType.Server);
		Inventory copy = Player(new Vector3(0, 0, 5));
		copy.networkView.isMine = false;
		WeaponSystem ws = copy.GetComponent<WeaponSystem>();
		Scene.Activate();
		Host.Step(2);
		// Another player's copy has WeaponSystem disabled, so its model changes only through the
		// SetItem RPC.
		Assert.False(ws.enabled);
		// RPCMode.All runs the RPC at once on this peer, so the model can be checked without
		// stepping.
		copy.networkView.RPC("SetItem", RPCMode.All, "IronHummer");
		Assert.Equal("IronHammer", Shown(ws));
	}
	
	[Fact]
	public void OnMobileTheButtonShowsTheTextureOfTheCurrentAction () {
		Inventory inv = Player(new Vector3(0, 0, 5), Scene.Slot("StoneAxe", 0, true), Scene.Slot("Wall", 1));
		WeaponSystem ws = inv.GetComponent<WeaponSystem>();
		Texture2D[] shown = OnMobileTakeEachSlot(inv);
		// Assert.Same checks that the very texture objects held by WeaponSystem are the ones shown
		// on the button.
		Assert.Same(ws.AxeT, shown[0]);
		Assert.Same(ws.InstallT, shown[1]);
		// With the Wall in hand, one tap of the button places one wall.
		Scene.Tap(button);
		Assert.Equal(1, Count("Wall1"));
	}
	
	[Fact]
	public void OnlineOnMobileTheButtonShowsTheTorchWithTheTorchInHand () {
		Online(NetworkPeerType.Server);
		Inventory inv = Player(new Vector3(0, 0, 5), Scene.Slot("IronAxe", 0, true), Scene.Slot("Torch"));
		WeaponSystem ws = inv.GetComponent<WeaponSystem>();
		Texture2D[] shown = OnMobileTakeEachSlot(inv);
		Assert.Same(ws.AxeT, shown[0]);
		Assert.Same(ws.TorchT, shown[1]);
	}
}
