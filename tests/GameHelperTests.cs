using Xunit;

// Jobs 3, 4, 11-16 pay and spend coins through GameHelper on GameData.Coin.
public class GameHelperTests
{
    [Fact]
    public void SpendingMoreGoldThanHeldIsRefusedAndSpendingWhatIsHeldLowersIt()
    {
        TestSetup.Init();
        GameData.Coin.Value = 50;
        Assert.False(GameHelper.AddGold(-51));
        Assert.Equal(50, GameHelper.GetGoldNumber());
        Assert.True(GameHelper.CheckGoldNumber(50));
        Assert.True(GameHelper.AddGold(-50));
        Assert.Equal(0, GameData.Coin.Value);
        Assert.False(GameHelper.CheckGoldNumber(1));
    }
}
