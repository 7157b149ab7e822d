using UnityEngine;
using Xunit;

public class GardenTests
{
	public GardenTests ()
	{
		World.Reset ();
	}

	[Fact]
	public void PlaysThroughToNextButton ()
	{
		// Where parts 1 to 10 snap, along the bottom of the fence.
		float[] slot = { -4.36f, -3.41f, -2.42f, -1.47f, -0.4f, 0.59f, 1.59f, 2.59f, 3.58f, 4.48f };
		World.Bin (8);
		World.Row ("mudOnLand", 4, -3, 2, -5);
		World.Row ("FencePart", 11, 12, 0, 6, "placingItem");
		World.Row ("FenceCollider", 11, -7, 1.3f, 3);
		World.Put ("wacum", 9, -1);
		GardenCleanUpScene garden = World.Open<GardenCleanUpScene> ();
		// Set as the scene file would; the nails are checked below for this very instance.
		garden.nailComplete = new Sprite ();

		World.Trash (8);
		World.Near (4.01f, -1, World.At ("wacum"));

		World.Rub ("wacum", 2, -3, -5, -1, -5, 1, -5, 3, -5);
		World.Faded ("mudOnLand", 4);
		Host.Run (3.1f);
		World.Near (-3.51f, 6, World.At ("FencePart1"));
		World.Near (12, 6, World.At ("FencePart2"));

		// Each part is picked up at (-3.51, 6), where the next part is brought once the last
		// snaps; it is dropped on FenceCollider i+1 at x = -7 + 1.3 i.
		for (int i = 0; i < 10; i++) {
			Host.Drag (-3.51f, 6, -7 + 1.3f * i, 3);
			World.Near (slot [i], -2.33f, World.At ("FencePart" + (i + 1)));
			Host.Run (1.1f);
		}
		// x 6 is -7 + 1.3 × 10, FenceCollider11.
		Assert.Contains ("sound: TouchTheFenceToNailIt", World.Printed (() => Host.Drag (-3.51f, 6, 6, 3)));
		World.Near (0.01f, -2.08f, World.At ("FencePart11"));

		for (int i = 0; i < 10; i++) {
			Host.Tap (slot [i], -2.33f);
			// 6.6 seconds is 396 frames.
			Host.Run (6.6f);
			Assert.Same (garden.nailComplete, GameObject.Find ("nail1 (" + (i + 1) + ")").GetComponent<SpriteRenderer> ().sprite);
		}
		Assert.False (World.Shown ("nextButton"));
		Host.Run (1.1f);

		World.Next (6);
	}
}
