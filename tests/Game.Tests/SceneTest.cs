using UnityEngine;
using Xunit;

// The engine stand-in is one per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads a new level and builds its scene with the example's Scene, as a scene is loaded.
/// </summary>
public abstract class SceneTest {
	
	protected EasyButton button;
	protected Camera cam;
	
	protected SceneTest () {
		Host.Reset();
		Time.deltaTime = 0.02f;
		Random.seed = 1;
	}
	
	// The player at the origin with the given slots (the first in hand), the camera at its head aimed
	// at the point, the attack button, the joystick and the ground.
	protected Inventory Player (Vector3 aim, params Item[] slots) {
		button = Scene.Button();
		Inventory inv = Scene.Player(Vector3.zero, button, Scene.Joystick());
		for(int i = 0; i < slots.Length; i++){
			inv.Items[i] = slots[i];
		}
		if(slots.Length > 0){
			inv.curItem = inv.Items[0];
		}
		cam = Scene.MainCamera(new Vector3(0, 1.5f, 0), aim);
		Scene.Ground();
		return inv;
	}
	
	// The "MP" object that makes the scene online, with this peer's type; made first, so that it is
	// active before the scripts that look for it in Awake.
	protected static NetworkManager Online (NetworkPeerType peer) {
		Network.peerType = peer;
		NetworkManager nm = Scene.Make("MP", "MP").AddComponent<NetworkManager>();
		nm.username = "Ann";
		return nm;
	}
	
	// A monster facing -Z: AI with its model's clips, a collider, a NetworkView and a sound source.
	protected static AI Monster (Vector3 at, int mhp) {
		GameObject go = Scene.Make("Monster", "Monster");
		go.transform.position = at;
		go.transform.rotation = Quaternion.Euler(0, 180, 0);
		Scene.Box(go, new Vector3(0, 0.5f, 0), Vector3.one);
		go.AddComponent<NetworkView>();
		go.AddComponent<AudioSource>();
		Scene.Clips(go, 1f);
		AI ai = go.AddComponent<AI>();
		ai.Dog = Scene.Make("Dog", "Untagged", go.transform);
		Scene.Clips(ai.Dog, 0.5f, "Idle", "Attack", "Death", "walk");
		ai.IdleAnimName = "Idle";
		ai.AttackAnimName = "Attack";
		ai.DeathAnimName = "Death";
		ai.mhp = mhp;
		return ai;
	}
	
	protected static int Count (string tag) {
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}
	
	// How many of the item the inventory holds.
	protected static int Held (Inventory inv, string item) {
		int n = 0;
		foreach(Item slot in inv.Items){
			n += slot.Active == item ? slot.howmany : 0;
		}
		return n;
	}
	
	protected static void Near (Vector3 expected, Vector3 actual) {
		Assert.InRange(Vector3.Distance(expected, actual), 0f, 0.01f);
	}
}
