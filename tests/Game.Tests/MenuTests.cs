/*
 * Drives the main menu by clicking buttons by name. The base constructor resets the host and
 * deletes the abilities file before this constructor loads the menu. The tests check that Play
 * swaps Quit for level buttons and relabels itself Back, that a level button loads its scene, that
 * Reset Abilities empties the file, and that Quit sets the host's quit flag.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    public MenuTests() => Load("Main Menu");

    /// <summary>
    /// Collects the labels of the active level-button clones, so an empty array means the list has
    /// been taken down.
    /// </summary>
    static string[] LevelButtons() => Host.ActiveObjects().Where(o => o.name == "LevelButton(Clone)")
        .Select(o => o.GetComponentInChildren<Text>().text).ToArray();

    [Fact]
    public void PlayListsTheLevelsAndBackRestoresTheMenu()
    {
        Program.Click("Play");
        Assert.Equal(new[] { "Level 1", "Level 2" }, LevelButtons());
        Assert.Null(Get("Quit"));
        Assert.Equal("Back", Get("Play").GetComponentInChildren<Text>().text);

        Program.Click("Back");
        Assert.Empty(LevelButtons());
        Assert.NotNull(Get("Quit"));
        Assert.Equal("Play", Get("Play").GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void ALevelButtonLoadsItsScene()
    {
        Program.Click("Play");
        Program.Click("Level 1");
        Assert.Equal("Level 1", SceneManager.GetActiveScene().name);
        Assert.NotNull(Player);
    }

    [Fact]
    public void ResetAbilitiesEmptiesTheFile()
    {
        File.WriteAllText("abilities", "Dash,ShootFireball,");
        Program.Click("Reset Abilities");
        Assert.Equal("", File.ReadAllText("abilities"));
    }

    [Fact]
    public void QuitAsksTheGameToQuit()
    {
        Program.Click("Quit");
        Assert.True(Host.QuitRequested);
    }
}
