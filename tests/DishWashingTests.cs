using UnityEngine;
using Xunit;

public class DishWashingTests
{
	public DishWashingTests ()
	{
		World.Reset ();
	}

	[Fact]
	public void PlaysThroughToNextButton ()
	{
		World.Row ("item", 6, -6, 1.5f, 3, "itemToTrash");
		World.Row ("dust", 6, -5, 2, 6);
		World.Row ("brick_crack", 3, -2, 2, 7);
		for (int i = 0; i < 6; i++) {
			// Drops and bubbles sit on the dishes, unseen until the detergent and the sponge.
			if (i < 5)
				World.Put ("diosh_wash_drop (" + i + ")", -5 + 2 * i, -6).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			World.Put ("bubbles (" + i + ")", -5 + 2 * i, -6).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		}
		World.Put ("ItemsCollider", 0, -2);
		World.Put ("fridge_open_door", -8, 0);
		World.Put ("fridge_open", -8, 1);
		World.Put ("Dish-Wash", 6, 3);
		World.Put ("tool1", 6, -4);
		World.Put ("TapHandle", 7, 0);
		World.Put ("basket", -6, -4);
		World.Put ("brushForDust", 9, 0);
		World.Put ("wallCleaner", 9, 1);
		World.Hide ("dishWashDrop");
		World.Open<DishWashingScene> ();

		// The first five dishes go to ItemsCollider at (0, -2).
		for (int i = 0; i < 5; i++)
			Host.Drag (-6 + 1.5f * i, 3, 0, -2);
		// x 1.5 is -6 + 1.5 × 5, the sixth dish; only this last one must play the fridge prompt.
		Assert.Contains ("sound: CloseTheFridgeDoor", World.Printed (() => Host.Drag (1.5f, 3, 0, -2)));
		World.Near (-0.51f, -1.62f, World.At ("item1"));
		// The sixth dish has been retagged from itemToTrash.
		Assert.Equal ("placingItem", GameObject.Find ("item6").tag);

		Host.Tap (-8, 0);
		Assert.False (World.Shown ("fridge_open"));
		Assert.False (World.Shown ("fridge_open_door"));

		Host.Tap (6, 3);
		// 2.1 seconds is 126 frames.
		Host.Run (2.1f);
		// Find gives null for a destroyed name rather than making it again.
		Assert.Null (GameObject.Find ("Dish-Wash"));
		Assert.True (World.Alpha ("diosh_wash_drop (0)") >= 1);

		// Let go as soon as the last spot is clean, while the sponge leaves.
		World.Rub ("tool1", 0.9f, -5, -6, -3, -6, -1, -6, 1, -6, 3, -6, 5, -6);
		Host.Run (1.1f);
		Assert.True (World.Alpha ("bubbles (5)") >= 1);
		Assert.True (World.Alpha ("diosh_wash_drop (4)") <= 0);
		Assert.Null (GameObject.Find ("tool1"));
		for (int i = 1; i <= 6; i++)
			Assert.Null (GameObject.Find ("item" + i + "Dirt"));

		Host.Tap (7, 0);
		Host.Run (1.1f);
		Assert.True (GameObject.Find ("showerPS").GetComponent<ParticleSystem> ().isPlaying);
		// The tap prompt must come within the six seconds, 360 frames, of running water.
		Assert.Contains ("sound: TurnTheTapOff", World.Printed (() => Host.Run (6)));
		Host.Tap (7, 0);
		Host.Run (1.1f);
		Assert.False (GameObject.Find ("showerPS").GetComponent<ParticleSystem> ().isPlaying);
		// Compared to two decimal places.
		Assert.Equal (0, World.Alpha ("bubbles (0)"), 2);

		// At the sink the dishes overlap: each press picks one of those still out of the basket.
		for (int n = 0; n < 6; n++) {
			int i = 1;
			// A dish in the basket has the basket as parent (asserted below).
			while (GameObject.Find ("item" + i).transform.parent != null)
				i++;
			Vector3 dish = World.At ("item" + i);
			Host.Drag (dish.x, dish.y, -6, -4);
			Host.Run (1.1f);
		}
		for (int i = 1; i <= 6; i++)
			Assert.Same (GameObject.Find ("basket").transform, GameObject.Find ("item" + i).transform.parent);
		Host.Run (1);
		World.Near (-6.61f, -4, World.At ("basket"));
		// The basket moved from x -6 to -6.61; item1 is its child, so it carries the same -0.61
		// shift.
		World.Near (-2.83f - 0.61f, -1.91f, World.At ("item1"));
		World.Near (2.09f, 0, World.At ("brushForDust"));

		World.Rub ("brushForDust", 1.2f, -5, 6, -3, 6, -1, 6, 1, 6, 3, 6, 5, 6);
		World.Faded ("dust", 6);
		Host.Run (4.2f);
		World.Near (1.84f, 1, World.At ("wallCleaner"));

		World.Rub ("wallCleaner", 1.2f, -2, 7, 0, 7, 2, 7);
		World.Faded ("brick_crack", 3);
		Host.Run (2.2f);

		World.Next (5);
	}
}
