/*
 * Checks Level 1's enemies, gate and boss fight by driving the scene from outside. xUnit builds a
 * new EnemyTests for each test, so the constructor loads Level 1 again every time. Each test then
 * places the player with MoveTo, runs frames through Keys with the named keys, and asserts on
 * enemy health, Stats.health, animator triggers and whether named objects still exist. Throughout,
 * a null from Get is read as the object being gone.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EnemyTests : GameTest
{
    public EnemyTests() => Load("Level 1");

    [Fact]
    public void AnEnemyHitboxHurtsAndKnocksThePlayerBack()
    {
        // Starts 0.3 left of the Spearman and walks right into it for 10 frames, then stands still
        // for 20.
        MoveTo("Player", X("Spearman") - 0.3f);
        Keys(10, "d");
        float start = X("Player");
        Keys(20);
        // Exactly 90, where 100 is the full health the other tests compare against, so the contact
        // costs one hit of 10 rather than one per frame.
        Assert.Equal(90, Stats.health);
        // The player must be pushed back left, away from the Spearman, by more than 0.1.
        Assert.True(X("Player") < start - 0.1f);
    }

    [Fact]
    public void AnEnemyAtZeroPlaysItsDeathThenGoes()
    {
        Keys(120, "d");
        // Set low once the player has walked up to the dummy, so that a single attack brings it to
        // zero.
        Enemy("TargetDummy").health = 10;
        Keys(1, "j");
        Keys(10);
        Assert.Contains("DeathAnim", Triggers("TargetDummy"));
        Keys(30);
        // Forty frames after the hit the dummy is gone, which leaves time for the death animation
        // first.
        Assert.Null(Get("TargetDummy"));

        Enemy("TinyReaper").ApplyDamage(20);
        Keys(1);
        Assert.Null(Get("TinyReaper"));

        // Hit from behind, it turns to face the player.
        MoveTo("Player", X("Spearman") + 0.4f);
        Keys(1, "a");
        Keys(1, "j");
        Keys(10);
        Assert.Equal(30, Enemy("Spearman").health);
        // It must face right, because the attacking player stands 0.4 to its right.
        Assert.True(Get("Spearman").GetComponent<spearManAI>().facingRight);
    }

    [Fact]
    public void SpearmanThrowsASpearThatHurtsThePlayer()
    {
        MoveTo("Player", X("Spearman") - 1);
        Keys(20);
        Assert.Contains("ThrowSpear", Triggers("Spearman"));
        Assert.NotNull(Get("Spear(Clone)"));
        Keys(20);
        Assert.Equal(90, Stats.health);
        Assert.Null(Get("Spear(Clone)"));

        // Not seeing the player, it wanders.
        MoveTo("Player", 0);
        float start = X("Spearman");
        Keys(300);
        Assert.NotEqual(start, X("Spearman"));
    }

    [Fact]
    public void GateOpensClosesBehindThePlayerAndTheExitOpensWhenTheGladiatorGoes()
    {
        MoveTo("Player", 16.5f);
        Keys(30, "d");
        Assert.Contains("Open", Triggers("Gate"));
        Keys(120, "d");
        Assert.True(X("Player") > 19.3f);
        Assert.Contains("Close", Triggers("Gate"));
        Assert.True(Get("Spotlight").GetComponent<Light>().enabled);
        Assert.True(Get("Entrance").GetComponent<Collider2D>().enabled);

        Enemy("Gladiator").ApplyDamage(60);
        Keys(20);
        Assert.Null(Get("Gladiator"));
        Assert.False(Get("Exit").GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void GladiatorStrikesCloseByAndComesToThePlayerWhoTouchesItsShield()
    {
        MoveTo("Player", X("Gladiator") - 0.4f);
        Keys(60);
        string[] strikes = Triggers("Gladiator").Where(t => t.Contains("Strike")).ToArray();
        Assert.NotEmpty(strikes);
        // The sword's damage follows the last strike: 25 after a plain Strike, and 9 after any
        // other trigger containing Strike.
        Assert.Equal(strikes.Last() == "Strike" ? 25 : 9, Get("Sword").GetComponent<dmgPlayer>().damage);
        Assert.True(Stats.health < 100);

        MoveTo("Player", 20);
        // The shield is placed 0.2 right of a player at x 20. One frame later the Gladiator must
        // stand at 19.7, facing right, with its sword back at 20.
        Get("Shield").transform.position = Player.transform.position + new Vector3(0.2f, 0);
        Keys(1);
        // The precision argument rounds both values to 2 decimal places before comparing them.
        Assert.Equal(19.7f, X("Gladiator"), 2);
        Assert.True(Get("Gladiator").GetComponent<GladAI>().facingRight);
        Assert.Equal(20, Get("Sword").GetComponent<dmgPlayer>().damage);
    }

    [Fact]
    public void DragonAttacksAPlayerInFrontAndDropsItsRewardsAtDeath()
    {
        MoveTo("Player", 32.5f);
        Keys(100);
        Assert.Contains(Triggers("Dragon"), t => t == "Bite" || t == "Flame" || t == "Kick");
        Assert.True(Stats.health < 100);

        Enemy("Dragon").health = 0;
        Keys(60);
        Assert.Null(Get("Dragon"));
        Assert.Null(Get("InvisibleWall"));
        Assert.NotNull(Get("DragonDrop(Clone)"));
        Assert.Equal("Level 2", Get("Teleporter(Clone)").GetComponent<levelTeleport>().LevelToLoad);
    }

    [Fact]
    public void BossBarShowsOnEnteringAndFollowsTheDragon()
    {
        MoveTo("Player", 29.5f);
        Keys(30, "d");
        Assert.Equal("100", Text("BossHealth"));
        Enemy("Dragon").health = 50;
        Keys(60);
        Assert.Equal("50", Text("BossHealth"));
        // With precision 1, a fill of 50 out of 100 must round to 0.5.
        Assert.Equal(0.5f, Get("BossBar").GetComponent<UnityEngine.UI.Image>().fillAmount, 1);
        Enemy("Dragon").health = 0;
        Keys(60);
        Assert.Null(Get("BossPanel"));
    }

    [Fact]
    public void TeleporterLoadsItsLevel()
    {
        Enemy("Dragon").health = 0;
        Keys(60);
        MoveTo("Player", X("Teleporter(Clone)"));
        Keys(2);
        Assert.Equal("Level 2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SheepWalksBetweenItsStartAndOneUnitLeft()
    {
        // Each bound starts at the opposite end of the expected walk, so it is replaced as soon as
        // the Sheep moves. Over 200 frames the bounds must reach 7 and 8, to one decimal.
        float min = 8, max = 0;
        for (int i = 0; i < 200; i++)
        {
            Keys(1);
            min = System.Math.Min(min, X("Sheep"));
            max = System.Math.Max(max, X("Sheep"));
        }
        Assert.Equal(7, min, 1);
        Assert.Equal(8, max, 1);
    }

    [Fact]
    public void TinyReaperComesToThePlayerAndSwings()
    {
        MoveTo("Player", 13);
        Keys(100);
        Assert.True(X("TinyReaper") < 13.5f);
        Assert.Contains("Swing", Triggers("TinyReaper"));
        Assert.True(Stats.health < 100);
    }

    [Fact]
    public void HitMarkerActivatesThenGoes()
    {
        Keys(120, "d");
        Keys(1, "j");
        Keys(6);
        // Exactly one trigger, activate, must be set on the marker's clone after the hit.
        Assert.Equal(new[] { "activate" }, Triggers("HitMark(Clone)"));
        Keys(20);
        Assert.Null(Get("HitMark(Clone)"));
    }
}
