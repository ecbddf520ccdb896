using UnityEngine;
using Xunit;

// The engine stand-in is one per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads a new level and builds its scene with the example's Scene, as a scene is loaded.
/// </summary>
public abstract class SceneTest {
	
	protected EasyButton button;
	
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
		Scene.MainCamera(new Vector3(0, 1.5f, 0), aim);
		Scene.Ground();
		return inv;
	}
	
	protected static int Count (string tag) {
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}
}
