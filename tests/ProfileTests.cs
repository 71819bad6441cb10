using UnityEngine;
using Xunit;

public class ProfileTests : GameTest
{
    [Fact]
    public void DataHolderSavesAndLoadsThroughPlayerPrefs()
    {
        DataHolder holder = new GameObject("DataHolder").AddComponent<DataHolder>();
        DataHolder.Coin = 12.5f;
        DataHolder.NitroLvl = 3;
        DataHolder.Mission2_3 = 1;
        holder.Save();

        DataHolder.Coin = 0f;
        DataHolder.NitroLvl = 0;
        DataHolder.Mission2_3 = 0;
        holder.Load();

        Assert.Equal(12.5f, DataHolder.Coin);
        Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(3, DataHolder.NitroLvl);
        Assert.Equal(1, DataHolder.Mission2_3);
    }

    [Fact]
    public void PlayerKeepsPowerUpLevelsAndFinishedMissions()
    {
        Player player = new Player();
        Assert.Equal(0, player.GetPowerupLevel(PowerupType.Magnet));
        player.BuyPowerUpUpgrade(PowerupType.Magnet, 1);
        player.BuyPowerUpUpgrade(PowerupType.Magnet, 2);
        player.AddFinishedMission(3, 2);

        Player reloaded = new Player();
        Assert.Equal(2, reloaded.GetPowerupLevel(PowerupType.Magnet));
        Assert.True(reloaded.IsMissionDataFinished(3, 2));
        Assert.False(reloaded.IsMissionDataFinished(2, 3));
    }
}
