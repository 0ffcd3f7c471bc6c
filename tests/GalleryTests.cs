/*
 * Checks the Gallery scene: which picture it opens on, and which arrow buttons it draws for
 * ClearStage and AllClearCheck, and how horizontal drags move between pictures.
 */
using UnityEngine;
using Xunit;

public class GalleryTests
{
	[Theory]
	[InlineData(0, 0, false, false)]
	[InlineData(1, 0, false, false)]
	[InlineData(3, 0, true, false)]
	[InlineData(3, 1, true, true)]
	public void OpensOnTheNewestPictureWithNextAndPreWithinTheCleared(int clearStage, int allClearCheck, bool pre, bool next)
	{
		Play.Load("Gallery", ("ClearStage", clearStage), ("AllClearCheck", allClearCheck));

		// ClearStage 0 still opens on picture 1, hence the Max.
		Assert.True(Play.Shows("TestOver" + System.Math.Max(clearStage, 1)));
		Assert.Equal(pre, Play.Shows("ButtonPre"));
		Assert.Equal(next, Play.Shows("ButtonNext"));
	}

	[Fact]
	public void LongSwipeSlidesShortSwipeSnapsBackAndReturnOpensTheTitle()
	{
		Play.Load("Gallery", ("ClearStage", 2));
		// Starting on picture 1, a rightward drag leaves it shown. A 100-pixel leftward drag snaps
		// back, and a 360-pixel one moves on to picture 2.
		Play.Do("drag 180 640 540 640", "wait 1");
		Assert.True(Play.Shows("TestOver1"));
		Play.Do("drag 400 640 300 640", "wait 1");
		Assert.True(Play.Shows("TestOver1"));
		Assert.False(Play.Shows("TestOver2"));
		Play.Do("drag 540 640 180 640", "wait 1");
		Assert.True(Play.Shows("TestOver2"));

		Play.Do("press ButtonReturn");
		Assert.Equal("Config", Host.Scene);
	}
}
