/*
 * Checks, in-process, that the GlobalData singleton loads one level entry with the block speeds,
 * slide distance, move time and heart settings the scene tests rely on.
 */
using Xunit;

public class LevelTableTests
{
	[Fact]
	public void GlobalDataTakesSpeedsDistanceAndHeartsFromTheShippedLevelFile()
	{
		GlobalData data = GlobalData.GetInstance();

		Assert.Single(data.mGlobalGameDataLevelList);
		Assert.Equal(60f, data.mBlockSlideSpeed);
		Assert.Equal(100f, data.mBlockSlideDistance);
		Assert.Equal(60f, data.mBlockMoveSpeed);
		Assert.Equal(1f, data.mBlockMoveTime);
		Assert.Equal(3, data.mHeartCnt);
		Assert.Equal(20, data.mHeartPlusTime);
	}
}
