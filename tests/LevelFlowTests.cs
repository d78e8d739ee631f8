using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelFlowTests
{
    [Fact]
    public void J1_StartShowsLevelNumbersAndContinue()
    {
        GameManager game = Game.Start();
        Assert.Equal("lv1", SceneManager.GetActiveScene().name);
        Assert.Equal("1", game.CurrentLv.text);
        Assert.Equal("2", game.NextLv.text);
        Assert.True(game.ContinueButton.activeSelf);
        Assert.True(game.MainMenu.activeSelf);
    }
}
