using UnityEngine;
using Xunit;

public class BedroomTests
{
	public BedroomTests ()
	{
		World.Reset ();
	}

	[Fact]
	public void PlaysThroughToNextButton ()
	{
		World.Bin (3);
		World.Row ("PI", 13, -9, 1.5f, -3, "placingItem");
		World.Row ("mudOnLand", 5, -4, 2, -5);
		World.Row ("web", 3, -3, 3, 7);
		// PI9 to PI11 have no PIC slot; they are tapped below instead of dragged.
		int[] dragged = { 1, 2, 3, 4, 5, 6, 7, 8, 12, 13 };
		for (int i = 0; i < dragged.Length; i++)
			World.Put ("PIC" + dragged [i], -7 + 1.5f * i, 5);
		World.Put ("wacum", 9, -1);
		World.Put ("brush", 9, 1);
		World.Open<BedroomScene> ();

		World.Trash (3);

		for (int i = 0; i < dragged.Length; i++)
			Host.Drag (-9 + 1.5f * (dragged [i] - 1), -3, -7 + 1.5f * i, 5);
		World.Near (-3.14f, -1.56f, World.At ("PI1"));
		World.Near (1.383f, -1.146f, World.At ("PI13"));
		Host.Tap (-9 + 1.5f * 8, -3);
		Host.Tap (-9 + 1.5f * 9, -3);
		Host.Tap (-9 + 1.5f * 10, -3);
		Assert.Equal (30.301f, World.Turned ("PI9"), 2);
		Assert.False (World.Shown ("PI10"));
		Assert.False (World.Shown ("PI11"));
		// 1.1 seconds is 66 frames.
		Host.Run (1.1f);
		World.Near (3.17f, -1, World.At ("wacum"));

		World.Rub ("wacum", 2, -4, -5, -2, -5, 0, -5, 2, -5, 4, -5);
		World.Faded ("mudOnLand", 5);
		Host.Run (4.2f);
		World.Near (3.18f, 1, World.At ("brush"));

		World.Rub ("brush", 1.2f, -3, 7, 0, 7, 3, 7);
		World.Faded ("web", 3);
		Host.Run (2.2f);

		World.Next (3);
	}
}
