using UnityEngine;
using Xunit;

public class BathroomTests
{
	public BathroomTests ()
	{
		World.Reset ();
	}

	[Fact]
	public void PlaysThroughToNextButton ()
	{
		World.Row ("PI", 10, -8, 1.5f, -3, "placingItem");
		World.Row ("PIC", 10, -8, 1.5f, 5);
		World.Row ("mudOnLand", 5, -4, 2, -5);
		World.Row ("dust", 8, -7, 2, 6);
		World.Row ("web", 4, -3, 2, 7);
		World.Put ("shower", -6, -7);
		World.Put ("wacum", 9, -1);
		World.Put ("brushForDust", 9, 0);
		World.Put ("brush", 9, 1);
		GameObject.Find ("showerPS").GetComponent<ParticleSystem> ().Play ();
		World.Open<BathroomScene> ();

		Host.Tap (-8, -3);
		// The angle is checked to two decimal places.
		Assert.Equal (32.911f, World.Turned ("PI1"), 2);
		// Each drag goes straight up from x = -8 + 1.5 i at y -3 to the same x at y 5.
		for (int i = 1; i < 9; i++)
			Host.Drag (-8 + 1.5f * i, -3, -8 + 1.5f * i, 5);
		// x 5.5 is -8 + 1.5 × 9, the tenth spot; only this last drag must play the shower prompt.
		Assert.Contains ("sound: TurnTheShowerOff", World.Printed (() => Host.Drag (5.5f, -3, 5.5f, 5)));
		World.Near (-2.29f, 0.59f, World.At ("PI2"));
		World.Near (4.5f, 0.05f, World.At ("PI10"));

		Host.Tap (-6, -7);
		Assert.False (GameObject.Find ("showerPS").GetComponent<ParticleSystem> ().isPlaying);
		// 1.1 seconds is 66 frames.
		Host.Run (1.1f);
		World.Near (3.17f, -1, World.At ("wacum"));

		World.Rub ("wacum", 2, -4, -5, -2, -5, 0, -5, 2, -5, 4, -5);
		World.Faded ("mudOnLand", 5);
		Host.Run (4.2f);
		World.Near (3.18f, 0, World.At ("brushForDust"));

		World.Rub ("brushForDust", 1.2f, -7, 6, -5, 6, -3, 6, -1, 6, 1, 6, 3, 6, 5, 6, 7, 6);
		World.Faded ("dust", 8);
		Host.Run (4.2f);
		World.Near (3.18f, 1, World.At ("brush"));

		World.Rub ("brush", 1.2f, -3, 7, -1, 7, 1, 7, 3, 7);
		World.Faded ("web", 4);
		Host.Run (2.2f);

		World.Next (6);
	}
}
