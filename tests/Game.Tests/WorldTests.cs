/*
 * Runs monsters, traps, warning and forest sounds, and timed removal against minimal players. It
 * counts frames of 0.02 s to check chases, bites, trap damage, clips and removals. Walker makes a
 * player with only a collider, a NetworkView and an Inventory. Trap builds a parent holding the
 * take clip and a child trigger holding TrapDamage. WarningSound builds a player with ZombieSound
 * and monsters at the given distances. Some tests call Scene.Activate a second time after adding
 * objects to a running scene.
 */
using UnityEngine;
using Xunit;

// The monster, the trap, ambient sound and timed removal.
public class WorldTests : SceneTest {
	
	/// <summary>
	/// The clip name given to the trap's parent and checked by the trap tests.
	/// </summary>
	const string take = "C4D Animation Take";
	
	// A player with only what a monster, a trap or a sound looks for: collider, NetworkView, Inventory.
	static Inventory Walker (Vector3 at) {
		GameObject go = Scene.Make("Player", "Player");
		go.transform.position = at;
		// The box is 1 × 2 × 1 with its centre one unit up, so the player stands on its position.
		Scene.Box(go, new Vector3(0, 1, 0), new Vector3(1, 2, 1));
		go.AddComponent<NetworkView>();
		return go.AddComponent<Inventory>();
	}
	
	// A trap: the parent holds the clip, the child the trigger and TrapDamage.
	static TrapDamage Trap (Vector3 at, float dmg) {
		GameObject go = Scene.Make("Trap", "Trap1");
		go.transform.position = at;
		Scene.Clips(go, 1f, take);
		GameObject jaws = Scene.Make("Jaws", "Untagged", go.transform);
		// The trigger reaches 1 unit each way in x and z from the trap's position, so a body at x
		// 0.5 is inside and one at x 5 is not.
		Scene.Box(jaws, new Vector3(0, 0.5f, 0), new Vector3(2, 1, 2), true);
		jaws.AddComponent<NetworkView>();
		TrapDamage trap = jaws.AddComponent<TrapDamage>();
		trap.dmg = dmg;
		return trap;
	}
	
	static float Apart (Component a, Component b) {
		return Vector3.Distance(a.transform.position, b.transform.position);
	}
	
	[Fact]
	public void AMonsterChasesAPlayerInRangeAndBitesFiveHeathPerRepeatTime () {
		Inventory inv = Walker(Vector3.zero);
		AI monster = Monster(new Vector3(0, 0, 8), 10);
		// The monster starts 8 away; after 25 frames (0.5 s) it has closed in but is still beyond
		// the attack range of 5.
		monster.attackRange = 5;
		Scene.Activate();
		Host.Step(25);
		Assert.InRange(Apart(monster, inv), 5, 7.5f);
		// Steps until the first bite, at most 100 frames; the bite takes 5 and leaves the monster
		// between 3.8 and 5 away.
		for(int i = 0; i < 100 && inv.Heath == 100; i++){
			Host.Step();
		}
		Assert.Equal(95, inv.Heath);
		Assert.True(monster.Dog.animation.IsPlaying("Attack"));
		Assert.InRange(Apart(monster, inv), 3.8f, 5);
		// 70 frames (1.4 s) after the first bite bring no second one, and the next 10 (by 1.6 s)
		// do.
		Host.Step(70);
		Assert.Equal(95, inv.Heath);
		Host.Step(10);
		Assert.Equal(90, inv.Heath);
		Assert.InRange(Apart(monster, inv), 3.8f, 5);
	}
	
	[Fact]
	public void AMonsterGivesUpBeyondGiveUpRangeAndIsRemovedAfterItsDeathClip () {
		Inventory inv = Walker(Vector3.zero);
		AI monster = Monster(new Vector3(0, 0, 8), 10);
		Scene.Activate();
		Host.Step(5);
		// The player jumps to 38 units away; after two frames the monster must no longer move.
		inv.transform.position = new Vector3(0, 0, -30);
		Host.Step(2);
		Vector3 stopped = monster.transform.position;
		Host.Step(20);
		Assert.Equal(stopped, monster.transform.position);
		// Monster made the death clip 0.5 s long. 21 frames (0.42 s) after mhp reaches 0 the
		// monster still exists, and 31 frames (0.62 s) after, it is destroyed; the bool checks use
		// Unity's test for destroyed objects.
		monster.mhp = 0;
		Host.Step();
		Assert.True(monster.Dog.animation.IsPlaying("Death"));
		Host.Step(20);
		Assert.True(monster);
		Host.Step(10);
		Assert.False(monster);
	}
	
	[Fact]
	public void OnlineAMonsterWaitsForAPlayerAndItsClipsGoThroughTheAnimRpc () {
		Online(NetworkPeerType.Server);
		AI monster = Monster(new Vector3(0, 0, 8), 10);
		Scene.Activate();
		Host.Step(5);
		// With no player in the scene, the monster holds its position.
		Assert.Equal(new Vector3(0, 0, 8), monster.transform.position);
		Inventory inv = Walker(Vector3.zero);
		// Activate is called again so the player made after the first call takes part.
		Scene.Activate();
		Host.Step(25);
		Assert.True(monster.Dog.animation.IsPlaying("walk"));
		Assert.InRange(Apart(monster, inv), 5, 7.5f);
	}
	
	[Fact]
	public void APlayerInTheTrapLosesDmgPerSecondWhileTheParentsClipPlays () {
		Inventory inv = Walker(new Vector3(0, 0, 10));
		TrapDamage trap = Trap(Vector3.zero, 30);
		Animation clip = trap.transform.parent.animation;
		Scene.Activate();
		// The player starts 10 away, outside the trigger, and is then moved into it.
		Host.Step(2);
		inv.transform.position = Vector3.zero;
		// 50 frames make 1 s at 30 damage per second: 100 - 30 = 70.
		Host.Step(50);
		Assert.InRange(inv.Heath, 69.9f, 70.1f);
		Assert.True(clip.IsPlaying(take));
		// Leaving the trigger stops the parent's clip within one frame and ends the damage.
		inv.transform.position = new Vector3(0, 0, 10);
		Host.Step();
		Assert.False(clip.IsPlaying(take));
		float heath = inv.Heath;
		Host.Step(10);
		Assert.Equal(heath, inv.Heath);
	}
	
	[Fact]
	public void AMonsterInTheTrapLosesMhpAndAnAutoTrapPlaysNearThePlayer () {
		Inventory inv = Walker(new Vector3(0, 0, 100));
		TrapDamage trap = Trap(Vector3.zero, 100);
		// With Auto set, the clip plays while the player is 100 away but stops once the player is
		// 200 away.
		trap.Auto = true;
		AI monster = Monster(new Vector3(5, 0, 0), 100);
		Animation clip = trap.transform.parent.animation;
		Scene.Activate();
		Host.Step(2);
		Assert.True(clip.IsPlaying(take));
		inv.transform.position = new Vector3(0, 0, 200);
		Host.Step();
		Assert.False(clip.IsPlaying(take));
		trap.Auto = false;
		// With Auto off, the monster moves inside the trigger. 10 frames at 100 damage per second
		// take 20, leaving 80; then 1 s at 30 per second takes 30 more, leaving 50.
		monster.transform.position = new Vector3(0.5f, 0, 0);
		Host.Step(10);
		Assert.Equal(80, monster.mhp);
		Assert.True(clip.IsPlaying(take));
		trap.dmg = 30;
		Host.Step(50);
		Assert.Equal(50, monster.mhp);
	}
	
	[Fact]
	public void OnlineTheTrapHurtsMonstersAndPlayersThroughTheirDamageRpcs () {
		Online(NetworkPeerType.Server);
		Inventory inv = Walker(new Vector3(0, 0, 50));
		TrapDamage trap = Trap(Vector3.zero, 30);
		AI monster = Monster(new Vector3(0.5f, 0, 0), 100);
		Scene.Activate();
		// The monster starts inside the trigger and loses 30 mhp in 1 s; the player, moved inside
		// next, loses 30 Heath the same way.
		Host.Step(50);
		Assert.Equal(70, monster.mhp);
		Assert.True(trap.transform.parent.animation.IsPlaying(take));
		monster.transform.position = new Vector3(0, 0, 100);
		inv.transform.position = Vector3.zero;
		Host.Step(50);
		Assert.InRange(inv.Heath, 69.9f, 70.1f);
	}
	
	// The player with ZombieSound, and a "Monster" at each distance ahead.
	static ZombieSound WarningSound (params float[] monsters) {
		Inventory inv = Walker(Vector3.zero);
		ZombieSound sound = inv.gameObject.AddComponent<ZombieSound>();
		// The speaker is a child of the player; EnemyPlay is the clip it must play.
		sound.Enemy = Scene.Make("Speaker", "Untagged", inv.transform).AddComponent<AudioSource>();
		sound.EnemyPlay = new AudioClip();
		foreach(float z in monsters){
			Scene.Make("Monster", "Monster").transform.position = new Vector3(0, 0, z);
		}
		Scene.Activate();
		return sound;
	}
	
	[Fact]
	public void TheWarningClipPlaysWhileAMonsterIsWithinThirty () {
		ZombieSound sound = WarningSound(50);
		GameObject monster = GameObject.FindWithTag("Monster");
		Host.Step(2);
		Assert.False(sound.Enemy.isPlaying);
		// The threshold lies between 20 and 40: the clip plays at 20, stops at 40, and also stops
		// when a near monster is destroyed.
		monster.transform.position = new Vector3(0, 0, 20);
		Host.Step(2);
		Assert.True(sound.Enemy.isPlaying);
		Assert.Same(sound.EnemyPlay, sound.Enemy.clip);
		monster.transform.position = new Vector3(0, 0, 40);
		Host.Step();
		Assert.False(sound.Enemy.isPlaying);
		monster.transform.position = new Vector3(0, 0, 20);
		Host.Step(2);
		Object.Destroy(monster);
		Host.Step(2);
		Assert.False(sound.Enemy.isPlaying);
	}
	
	[Fact]
	public void TheWarningClipPlaysOnWhileATrackedMonsterIsNearAndAnotherComes () {
		ZombieSound sound = WarningSound(20, 50);
		GameObject[] monsters = GameObject.FindGameObjectsWithTag("Monster");
		Host.Step(2);
		// The clip comes to its end as the first monster goes and the second comes near.
		sound.Enemy.Stop();
		monsters[0].transform.position = new Vector3(0, 0, 40);
		monsters[1].transform.position = new Vector3(0, 0, 20);
		for(int i = 0; i < 3; i++){
			Host.Step();
			Assert.True(sound.Enemy.isPlaying);
		}
		// A far monster added while the clip plays does not stop it.
		Scene.Make("Monster", "Monster").transform.position = new Vector3(0, 0, 100);
		Scene.Activate();
		for(int i = 0; i < 3; i++){
			Host.Step();
			Assert.True(sound.Enemy.isPlaying);
		}
		// Once the only near monster moves to 40, the clip stops.
		monsters[1].transform.position = new Vector3(0, 0, 40);
		Host.Step();
		Assert.False(sound.Enemy.isPlaying);
	}
	
	[Fact]
	public void TheForestClipPlaysInsideAForestTrigger () {
		Inventory inv = Walker(Vector3.zero);
		SoundPlay sound = inv.gameObject.AddComponent<SoundPlay>();
		sound.Play = Scene.Make("Speaker", "Untagged", inv.transform);
		AudioSource speaker = sound.Play.AddComponent<AudioSource>();
		sound.ForestMusic = new AudioClip();
		// The forest trigger spans z 15 to 25, so the player at z 20 is inside it and at the
		// origin is outside.
		Scene.Box(Scene.Make("Forest", "Forest"), new Vector3(0, 0, 20), new Vector3(10, 10, 10), true);
		Scene.Activate();
		Host.Step(2);
		Assert.False(speaker.isPlaying);
		inv.transform.position = new Vector3(0, 0, 20);
		Host.Step();
		Assert.True(speaker.isPlaying);
		Assert.Same(sound.ForestMusic, speaker.clip);
		inv.transform.position = Vector3.zero;
		Host.Step();
		Assert.False(speaker.isPlaying);
	}
	
	[Fact]
	public void TimedRemovalRemovesTheObjectOnceItsSecondsHavePassed () {
		GameObject blood = Scene.Make("Blood");
		blood.AddComponent<Destroy>().timer = 1f;
		Scene.Activate();
		// 45 frames are 0.9 s, short of the 1 s timer; 55 frames are 1.1 s, past it.
		Host.Step(45);
		Assert.True(blood);
		Host.Step(10);
		Assert.False(blood);
	}
}
