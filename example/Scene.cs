using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene file's part: builds the game's objects from its real classes as a loaded scene has them
/// (objects inactive, components, field values, then active), with blank placeholder art and clips.
/// </summary>
public static class Scene {
	
	// The buildables by WeaponSystem's Spawn index, and the tag each placed one carries.
	public static readonly string[] Buildables = { "BasicFire", "Wall", "Wall2", "Trap", "Bench", "Stool", "Table", "Roof", "StoneWall", "Shack", "BArrow" };
	public static readonly string[] Tags = { "BasicFire", "Wall1", "Wall2", "Trap1", "Bench", "Stool", "Table", "Roof", "StoneWall", "Shack", "BArrow" };
	
	static readonly List<GameObject> roots = new List<GameObject>();
	static GameObject prefabs;
	
	// A new object: inactive at the root until Activate, or at the parent's origin.
	public static GameObject Make (string name, string tag = "Untagged", Transform parent = null) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		if(parent == null){
			go.SetActive(false);
			roots.Add(go);
		} else {
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		}
		return go;
	}
	
	// Makes every new root object active, in the order they were made.
	public static void Activate () {
		foreach(GameObject go in roots){
			go.SetActive(true);
		}
		roots.Clear();
	}
	
	// Prefabs sit under a holder that stays inactive: they are out of the scene until instantiated.
	public static GameObject Prefab (string name, string tag) {
		if(prefabs == null){
			prefabs = new GameObject("Prefabs");
			prefabs.SetActive(false);
		}
		return Make(name, tag, prefabs.transform);
	}
	
	public static BoxCollider Box (GameObject go, Vector3 center, Vector3 size, bool trigger = false) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}
	
	public static Animation Clips (GameObject go, float length, params string[] names) {
		Animation animation = go.AddComponent<Animation>();
		foreach(string name in names){
			AnimationClip clip = new AnimationClip();
			clip.name = name;
			clip.length = length;
			animation.AddClip(clip, name);
		}
		return animation;
	}
	
	public static Texture2D Blank (string name) {
		Texture2D texture = new Texture2D(1, 1);
		texture.name = name;
		return texture;
	}
	
	// An inventory slot as the scene's inspector holds it: a tool wears out, a stack is counted, and a
	// buildable is placed (loock). Active "" is an empty slot.
	public static Item Slot (string active = "", int howmany = 0, bool tool = false) {
		Item item = new Item();
		item.Active = active;
		item.Name = active;
		item.Disc = "";
		item.Type = tool ? "Tool" : "";
		item.have = active != "";
		item.canhowmany = howmany > 0;
		item.howmany = howmany;
		item.loock = Array.IndexOf(Buildables, active) >= 0;
		item.canGetDamage = tool;
		item.Damage = tool ? 100 : 0;
		item.HPDamage = tool ? 5 : 0;
		return item;
	}
	
	public static object Get (object target, string field) {
		return target.GetType().GetField(field).GetValue(target);
	}
	
	public static void Set (object target, string field, object value) {
		target.GetType().GetField(field).SetValue(target, value);
	}
	
	/// <summary>
	/// The player: collider, NetworkView, Inventory (six empty slots), RigidController, PlayerAnimation
	/// and WeaponSystem with its ghosts, Transform helpers, prefabs, tool models and button textures.
	/// </summary>
	public static Inventory Player (Vector3 position, EasyButton button, EasyJoystick joystick) {
		GameObject p = Make("Player", "Player");
		p.transform.position = position;
		Box(p, new Vector3(0, 1, 0), new Vector3(1, 2, 1));
		p.AddComponent<NetworkView>();
		Inventory inv = p.AddComponent<Inventory>();
		RigidController rc = p.AddComponent<RigidController>();
		PlayerAnimation anim = p.AddComponent<PlayerAnimation>();
		WeaponSystem ws = p.AddComponent<WeaponSystem>();
		GameObject model = Make("Model", "Untagged", p.transform);
		Clips(model, 1f, "AxeAttack", "LegAttack", "PlayerDeath", "PlayerIdle", "Crouching", "Jump_runing", "walk", "Run", "Sneaking");
		inv.RC = rc;
		inv.Items = new Item[] { Slot(), Slot(), Slot(), Slot(), Slot(), Slot() };
		inv.Form = new Craftform[] { Form("tools", 9), Form("buildings", 11) };
		foreach(string img in new string[] { "IronImg", "CoalImg", "StoneImg", "WoodImg", "MeatImg" }){
			Set(inv, img, Blank(img));
		}
		rc.inv = inv;
		rc.GoJoystick = joystick;
		anim.RC = rc;
		anim.Animation = model;
		ws.Player = model;
		ws.Anim = anim;
		ws.RC = rc;
		ws.inv = inv;
		ws.AttackEB = button;
		for(int i = 0; i < Buildables.Length; i++){
			GameObject ghost = Make(Buildables[i], "Untagged", p.transform);
			Set(ws, Buildables[i], ghost);
			Set(ws, Buildables[i] + "Red", Make(Buildables[i] + "Red", "Untagged", p.transform));
			Set(ws, Buildables[i] + "Transform", Make(Buildables[i] + "Transform", "Untagged", ghost.transform));
			Set(ws, Buildables[i] + "Spawn", Prefab(Buildables[i], Tags[i]));
		}
		foreach(string tool in new string[] { "StoneAxe", "IronAxe", "StonePick", "IronPick", "StoneHammer", "IronHammer", "Torch" }){
			Set(ws, tool, Make(tool, "Untagged", model.transform));
		}
		foreach(string particle in new string[] { "BloodP", "StoneP", "WoodP" }){
			Set(ws, particle, Prefab(particle, particle));
		}
		foreach(string texture in new string[] { "HummerT", "UseT", "LegT", "AxeT", "PickAxeT", "InstallT", "GetT", "TorchT" }){
			Set(ws, texture, Blank(texture));
		}
		return inv;
	}
	
	static Craftform Form (string name, int crafts) {
		Craftform form = new Craftform();
		form.Name = name;
		form.Crafts = new Craft[crafts];
		for(int i = 0; i < crafts; i++){
			form.Crafts[i] = new Craft();
			form.Crafts[i].Name = name + " " + i;
			form.Crafts[i].About = "";
			form.Crafts[i].Img = Blank(name + " " + i);
		}
		return form;
	}
	
	public static Camera MainCamera (Vector3 position, Vector3 lookAt) {
		GameObject go = Make("Main Camera", "MainCamera");
		go.transform.position = position;
		go.transform.rotation = Quaternion.LookRotation(lookAt - position);
		return go.AddComponent<Camera>();
	}
	
	// MouseOrbit on the camera, turning around a point above the player's head.
	public static MouseOrbit Orbit (Camera cam, Inventory inv) {
		MouseOrbit orbit = cam.gameObject.AddComponent<MouseOrbit>();
		orbit.inv = inv;
		orbit.target = Make("CameraTarget", "Untagged", inv.transform).transform;
		orbit.target.localPosition = new Vector3(0, 2.5f, 0);
		return orbit;
	}
	
	// The attack button, at the bottom right of a 1920x1080 screen.
	public static EasyButton Button () {
		EasyButton button = Make("AttackButton").AddComponent<EasyButton>();
		button.area = new Rect(1700, 100, 150, 150);
		return button;
	}
	
	// Easy Touch, and the joystick at the bottom left.
	public static EasyJoystick Joystick () {
		Make("EasyTouch").AddComponent<EasyTouch>();
		EasyJoystick joystick = Make("Joystick").AddComponent<EasyJoystick>();
		joystick.area = new Rect(0, 0, 400, 400);
		return joystick;
	}
	
	public static void Ground () {
		Box(Make("Ground"), new Vector3(0, -0.5f, 0), new Vector3(400, 1, 400));
	}
	
	public static Tree Tree (Vector3 position, int logs) {
		GameObject go = Make("Tree", "Tree");
		go.transform.position = position;
		go.AddComponent<NetworkView>();
		Tree tree = go.AddComponent<Tree>();
		tree.col1 = Box(go, new Vector3(0, 2, 0), new Vector3(1, 4, 1));
		tree.col2 = Box(go, new Vector3(0, 0.5f, 0), new Vector3(1, 1, 1));
		tree.col2.enabled = false;
		tree.Disable = Make("Crown", "Untagged", go.transform);
		tree.TreeSpawn = Prefab("TreeSpawn", "TreeSpawn");
		tree.Log = logs;
		return tree;
	}
	
	public static Stone Rock (Vector3 position, int stone, int coal, int iron) {
		GameObject go = Make("Rock", "Stone");
		go.transform.position = position;
		Box(go, new Vector3(0, 0.5f, 0), Vector3.one);
		go.AddComponent<NetworkView>();
		Stone rock = go.AddComponent<Stone>();
		rock.StoneHave = stone;
		rock.CoalHave = coal;
		rock.IronHave = iron;
		return rock;
	}
	
	// A pile to gather from, in a "CanGet" trigger.
	public static GetItem Pile (Vector3 position, string item, int count) {
		GameObject go = Make(item + " pile", "CanGet");
		go.transform.position = position;
		Box(go, new Vector3(0, 0.5f, 0), new Vector3(2, 1, 2), true);
		go.AddComponent<NetworkView>();
		GetItem pile = go.AddComponent<GetItem>();
		pile.ItemName = item;
		pile.howmanyhave = count;
		return pile;
	}
	
	// Saving and Loading for the player, with WeaponSystem's prefabs to load placed structures from.
	public static void SaveGame (Inventory inv) {
		GameObject go = Make("SaveGame");
		Saving saving = go.AddComponent<Saving>();
		saving.Player = inv.gameObject;
		saving.inv = inv;
		Loading loading = go.AddComponent<Loading>();
		loading.Player = inv.gameObject;
		loading.inv = inv;
		WeaponSystem ws = inv.GetComponent<WeaponSystem>();
		for(int i = 0; i < Tags.Length; i++){
			Set(loading, Tags[i], Get(ws, Buildables[i] + "Spawn"));
		}
	}
	
	// Input: a one-frame click of a mouse button, then a frame without it.
	public static void Click (int mouseButton) {
		Input.SetMouseButton(mouseButton, true);
		Host.Step();
		Input.SetMouseButton(mouseButton, false);
		Host.Step();
	}
	
	// Input: a one-frame touch on the button, then a frame without it.
	public static void Tap (EasyButton button) {
		Vector2 at = new Vector2(button.area.x + 10, button.area.y + 10);
		Input.SetTouches(new Touch(0, at, TouchPhase.Began));
		Host.Step();
		Input.SetTouches(new Touch(0, at, TouchPhase.Ended));
		Host.Step();
		Input.SetTouches();
	}
}
