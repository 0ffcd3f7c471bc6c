using UnityEngine;
using Xunit;

public class GalleryTests
{
	[Theory]
	[InlineData(0, false)]
	[InlineData(1, true)]
	public void OpensOnTheNewestPictureWithNextOnlyWhenAllAreCleared(int allClearCheck, bool next)
	{
		Play.Load("Gallery", ("ClearStage", 3), ("AllClearCheck", allClearCheck));

		Assert.True(Play.Shows("TestOver3"));
		Assert.True(Play.Shows("ButtonPre"));
		Assert.Equal(next, Play.Shows("ButtonNext"));
	}
}
