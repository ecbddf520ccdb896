using UnityEngine;
using Xunit;

// J3-J8: WeaponSystem with GetItem, Tree, Stone, AI and Inventory.
public class ActionTests : SceneTest {
	
	[Fact]
	public void GatheringTakesOneIntoTheInventoryForEachButtonDownAndRemovesAnEmptyPile () {
		Inventory inv = Player(new Vector3(0, 0, 5));
		GetItem pile = Scene.Pile(new Vector3(0, 0, -1), "Wood", 2);
		Scene.Activate();
		Host.Step(2);
		Scene.Tap(button);
		Assert.Equal("Wood", inv.Items[0].Active);
		Assert.Equal(1, inv.Items[0].howmany);
		Assert.Equal(1, pile.howmanyhave);
		Scene.Tap(button);
		Host.Step();
		Assert.Equal(2, inv.Items[0].howmany);
		Assert.False(pile);
	}
}
