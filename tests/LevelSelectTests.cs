using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelSelectTests {
    [Fact]
    public void SelectThenAnUnlockedLevelLoadsIt() {
        PlayerPrefs.SetInt("levelCompleted", 0);
        Program.Start("levelSelect");
        Program.Do("click 640 600");
        Program.Do("click 100 200");
        Assert.Equal(1, GameManager.Level);
        Assert.Equal("planet2", Host.scene);
    }
}
