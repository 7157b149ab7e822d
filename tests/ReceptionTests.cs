/*
 * Plays the reception room through its stages: trash into the bin, placing items onto their
 * targets, then mud, dust and web cleaned with the vacuum, dust brush and brush in turn, after
 * which the next button shows. SetUp lays out the positions the scene file would give, so drags
 * and taps reach objects by coordinate.
 */
using UnityEngine;
using Xunit;

public class ReceptionTests
{
	public ReceptionTests ()
	{
		World.Reset ();
	}

	static void SetUp ()
	{
		World.Bin (6);
		// PI1 to PI12 sit at x -8 + 1.5 * (n - 1), y -3; the drags and taps below use this, so PI7
		// is at x 1.
		World.Row ("PI", 12, -8, 1.5f, -3, "placingItem");
		World.Row ("mudOnLand", 3, -2, 2, -5);
		World.Row ("dust", 5, -4, 2, 6);
		World.Row ("web", 3, -3, 3, 7);
		// Eight targets at y 5 from x -6, 1.5 apart; pen_box, index 4, is at x 0.
		string[] targets = { "PIC1", "PIC2", "PIC3", "PIC4", "pen_box", "PIC8", "PIC9", "PIC12" };
		for (int i = 0; i < targets.Length; i++)
			World.Put (targets [i], -6 + 1.5f * i, 5);
		World.Put ("wacum", 9, -1);
		World.Put ("brushForDust", 9, 0);
		World.Put ("brush", 9, 1);
		World.Hide ("calender1_orignial");
		World.Hide ("receiverOnTelephone");
		World.Open<ReceptionScene> ();
	}

	/// <summary>
	/// Finishing at level 1 raises the level to 2, while at level 4 it stays 4.
	/// </summary>
	[Theory]
	[InlineData (1, 2)]
	[InlineData (4, 4)]
	public void PlaysThroughToNextButton (int level, int reached)
	{
		SelectionScene.level = level;
		SetUp ();

		World.Trash (6);

		// PI1 to PI4 to PIC1 to PIC4, PI5 and PI6 to the pen box, PI8, PI9 and PI12 to theirs.
		int[] dragged = { 1, 2, 3, 4, 5, 6, 8, 9, 12 };
		// Indexes into the targets of SetUp; PI5 and PI6 both go to index 4, the pen box.
		int[] target = { 0, 1, 2, 3, 4, 4, 5, 6, 7 };
		for (int i = 0; i < dragged.Length; i++)
			Host.Drag (-8 + 1.5f * (dragged [i] - 1), -3, -6 + 1.5f * target [i], 5);
		// Placed items snap to their own spots, not where they were dropped: PI1, dropped at (-6,
		// 5), ends at (-3.02, 0.6).
		World.Near (-3.02f, 0.6f, World.At ("PI1"));
		World.Near (-0.353f, 0.188f, World.At ("PI6"));
		Assert.False (World.Shown ("PI9"));
		Assert.True (World.Shown ("calender1_orignial"));
		// PI7, PI10 and PI11 are tapped, not dragged.
		Host.Tap (-8 + 1.5f * 6, -3);
		Host.Tap (-8 + 1.5f * 9, -3);
		Host.Tap (-8 + 1.5f * 10, -3);
		World.Near (5.664f, 0.075f, World.At ("PI7"));
		Assert.False (World.Shown ("PI10"));
		Assert.True (World.Shown ("receiverOnTelephone"));
		Host.Run (1.1f);
		World.Near (3.17f, -1, World.At ("wacum"));

		World.Rub ("wacum", 2, -2, -5, 0, -5, 2, -5);
		World.Faded ("mudOnLand", 3);
		// Once the mud fades, the vacuum moves off and the dust brush takes its place.
		Host.Run (4.2f);
		World.Near (-7.26f, -5, World.At ("wacum"));
		World.Near (3.18f, 0, World.At ("brushForDust"));

		World.Rub ("brushForDust", 1.2f, -4, 6, -2, 6, 0, 6, 2, 6, 4, 6);
		World.Faded ("dust", 5);
		Host.Run (4.2f);
		World.Near (3.18f, 1, World.At ("brush"));

		World.Rub ("brush", 1.2f, -3, 7, 0, 7, 3, 7);
		World.Faded ("web", 3);
		Assert.False (World.Shown ("nextButton"));
		Host.Run (2.2f);

		World.Next (reached);
	}

	[Fact]
	public void ToolsWaitForTheirStage ()
	{
		// Rubbing before the trash stage is done leaves the mud opaque and the vacuum where it
		// started.
		SetUp ();
		World.Rub ("wacum", 2, -2, -5);
		Assert.Equal (1, World.Alpha ("mudOnLand1"));
		World.Near (9, -1, World.At ("wacum"));
	}

	[Fact]
	public void ItemReleasedShortGoesBackAndCanBePickedAgain ()
	{
		SetUp ();
		// Releasing short of the bin sends the piece back and hides the hint hand.
		Host.Press (-6, 3);
		Assert.True (World.Shown ("hand"));
		Host.MoveTo (0, 0, 1);
		Host.Release ();
		World.Near (-6, 3, World.At ("ITT1"));
		Assert.False (World.Shown ("hand"));

		Host.Drag (-6, 3, 5, -2);
		Host.Run (1.1f);
		Assert.Null (GameObject.Find ("ITT1"));
	}
}
