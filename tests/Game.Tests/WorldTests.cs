using UnityEngine;
using Xunit;

// J9, J10, J16, J17: the monster, the trap, ambient sound and timed removal.
public class WorldTests : SceneTest {
	
	[Fact]
	public void TimedRemovalRemovesTheObjectOnceItsSecondsHavePassed () {
		GameObject blood = Scene.Make("Blood");
		blood.AddComponent<Destroy>().timer = 1f;
		Scene.Activate();
		Host.Step(45);
		Assert.True(blood);
		Host.Step(10);
		Assert.False(blood);
	}
}
