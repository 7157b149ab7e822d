using UnityEngine;
using Xunit;

public class KitchenTests
{
	public KitchenTests ()
	{
		World.Reset ();
	}

	[Fact]
	public void PlaysThroughToNextButton ()
	{
		World.Bin (8);
		World.Row ("PI", 10, -8, 1.5f, -3, "placingItem");
		World.Row ("PIC", 10, -7, 1.5f, 5);
		World.Row ("mudOnLand", 10, -9, 2, -5);
		World.Row ("dirt", 3, -2, 2, 6);
		World.Put ("wacum", 9, -1);
		World.Put ("brushForDust", 9, 0);
		World.Open<KitchenScene> ();

		World.Trash (8);

		// PI i+1 goes from x = -8 + 1.5 i, y -3, to PIC i+1 at x = -7 + 1.5 i, y 5.
		for (int i = 0; i < 10; i++)
			Host.Drag (-8 + 1.5f * i, -3, -7 + 1.5f * i, 5);
		World.Near (-4.761f, 1.828f, World.At ("PI1"));
		World.Near (-4.773f, 0.994f, World.At ("PI10"));
		// The angle is checked to two decimal places.
		Assert.Equal (51.685f, World.Turned ("PI5"), 2);
		Host.Run (1.1f);
		World.Near (3.17f, -1, World.At ("wacum"));

		// The ten points at y -5, x from -9 to 9 in steps of 2, match the mudOnLand row.
		World.Rub ("wacum", 2, -9, -5, -7, -5, -5, -5, -3, -5, -1, -5, 1, -5, 3, -5, 5, -5, 7, -5, 9, -5);
		World.Faded ("mudOnLand", 10);
		Host.Run (3.2f);
		World.Near (3.17f, 0, World.At ("brushForDust"));

		World.Rub ("brushForDust", 2, -2, 6, 0, 6, 2, 6);
		World.Faded ("dirt", 3);
		Host.Run (2.2f);

		World.Next (4);
	}
}
