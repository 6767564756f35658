/*
 * Checks player control in Level 1 one frame at a time. Each test starts from a freshly loaded
 * scene with only Dash saved, holds keys through Keys, and reads positions, stats, UI text, the
 * abilities file and the triggers taken from the player's animator. A spell is unlocked by setting
 * the player on its pickup with MoveTo and running two frames: x 4 gives the fireball and x 5 the
 * bat beam.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests : GameTest
{
    public PlayerTests() => Load("Level 1");

    [Fact]
    public void WalkingMovesTurnsAndStopsShortOfASolidObject()
    {
        Keys(50, "d");
        Assert.Equal(1, X("Player"), 1);
        Keys(5, "a");
        Assert.False(Player.GetComponent<CharacterMovemnet>().facingRight);
        Assert.True(X("Weapon") < X("Player"));

        Keys(150, "d");
        // The player must stop 0.04 to 0.06 short of a point 0.15 left of the dummy's centre, so
        // 150 frames of walking right never push through it.
        float dummyEdge = X("TargetDummy") - 0.15f;
        Assert.InRange(dummyEdge - X("Player"), 0.04f, 0.06f);

        Keys(3, "l");
        Keys(1);
        // Jump triggers are filtered out, so only the attack triggers and their order are
        // compared.
        Assert.Equal(new[] { "light", "AxeSlam" }, Triggers("Player").FindAll(t => t != "jump").ToArray());
    }

    [Fact]
    public void JumpLandsAndJumpsAgain()
    {
        Keys(1, "space");
        Keys(10);
        Assert.True(Player.transform.position.y > 0.5f);
        Keys(60);
        // After 60 idle frames the player is back at ground height 0.25, and a second jump from
        // there rises again.
        Assert.Equal(0.25f, Player.transform.position.y, 3);
        Keys(1, "space");
        Keys(10);
        Assert.True(Player.transform.position.y > 0.5f);
        Assert.Equal(new[] { "jump", "jump" }, Triggers("Player").ToArray());
    }

    [Fact]
    public void CameraFollowsXAndEasesTowardTheHeight()
    {
        Keys(20, "d");
        Transform camera = Get("Main Camera").transform;
        Assert.Equal(X("Player"), camera.position.x, 3);
        // Early on, the camera's y is still between 0.3 and 0.6 while it eases down, but x already
        // matches the player exactly.
        Assert.InRange(camera.position.y, 0.3f, 0.6f);
        Keys(80, "d");
        Assert.Equal(X("Player"), camera.position.x, 3);
        Assert.Equal(0.25f, camera.position.y, 2);
    }

    [Fact]
    public void StandardAttackHurtsKnocksBackAndGivesMana()
    {
        Keys(120, "d");
        Stats.mana = 50;
        Keys(1, "j");
        Keys(6);
        Assert.Equal(20, Enemy("TargetDummy").health);
        // From 50 mana, one hit leaves the dummy at 20 health and adds 5 mana, giving 55.
        Assert.Equal(55, Stats.mana);
        Assert.NotNull(Get("Impact(Clone)"));
        Assert.NotNull(Get("HitMark(Clone)"));
        Keys(30);
        Assert.True(X("TargetDummy") > 3);
        Assert.Contains("standardAttack1", Triggers("Player"));
    }

    [Fact]
    public void FireballOnceUnlockedSpendsManaAndBurnsTheFirstEnemy()
    {
        Keys(1, "f");
        Assert.Empty(Triggers("Player"));

        MoveTo("Player", 4);
        Keys(2);
        Keys(1, "a");
        Keys(1, "f");
        Keys(40);
        Assert.Equal(20, Enemy("TargetDummy").health);
        // One fireball costs 10 mana here, and 40 frames are enough for it to hit the dummy and be
        // destroyed.
        Assert.Equal(90, Stats.mana);
        Assert.Null(Get("Fireball(Clone)"));
    }

    [Fact]
    public void BatBeamDrainsManaHurtsAndGoesAfterLettingGo()
    {
        MoveTo("Player", 5);
        Keys(2);
        MoveTo("Player", 2);
        // The player picks up the beam at x 5 and is then set back at x 2, so holding b reaches
        // the dummy.
        Keys(30, "b");
        Assert.True(Get("BatBeam(Clone)").GetComponent<BatDmg>().isActive);
        Assert.InRange(Enemy("TargetDummy").health, 20, 28);
        Assert.InRange(Stats.mana, 90, 99);
        Keys(5);
        Assert.NotNull(Get("BatBeam(Clone)"));
        Keys(50);
        Assert.Null(Get("BatBeam(Clone)"));
    }

    [Fact]
    public void HealTakesManaAndRestoresHealth()
    {
        MoveTo("Player", 6);
        Keys(2);
        Stats.health = 50;
        Keys(1, "h");
        // Heal takes its 10 mana at once, but health only reaches 60 some frames later.
        Assert.Equal(90, Stats.mana);
        Keys(20);
        Assert.Equal(60, Stats.health);
        Assert.NotNull(Get("HealEffect(Clone)"));
    }

    [Fact]
    public void DashMovesFastAndInvulnerable()
    {
        Keys(50);
        Keys(1, "k");
        Keys(5);
        // Invulnerability holds during the dash and has ended by frame 15, when the player is near
        // x 2 and still at ground height.
        Assert.True(Stats.isInvunrable);
        Keys(10);
        Assert.False(Stats.isInvunrable);
        Assert.Equal(2, X("Player"), 1);
        Assert.Equal(0.25f, Player.transform.position.y, 3);
    }

    [Fact]
    public void PowerUpUnlocksShowsItsTextThenGoes()
    {
        MoveTo("Player", 5);
        Keys(2);
        Assert.True(Player.GetComponent<BatBeam>().enabled);
        Assert.Equal("YOU PICKED UP THE BAT BEAM\nHOLD 'B' TO CHANNEL IT", Text("PowerUpText"));
        Keys(260);
        Assert.Equal("", Text("PowerUpText"));
        Assert.Null(Get("BatBeamPickup"));
    }

    [Fact]
    public void UnlockedSpellsAreSavedAndEnabledAtTheNextStart()
    {
        // The base constructor has deleted the file, so loading the level writes Dash alone, and a
        // pickup appends its name and a comma.
        Assert.Equal("Dash,", File.ReadAllText("abilities"));
        MoveTo("Player", 4);
        Keys(2);
        Assert.Equal("Dash,ShootFireball,", File.ReadAllText("abilities"));
        Load("Level 1");
        Assert.True(Player.GetComponent<ShootFireball>().enabled);
    }

    [Fact]
    public void SpellBookShowsABlockPerSpellWhileHeld()
    {
        Keys(1, "tab");
        Assert.True(Get("SpellBook").GetComponent<Canvas>().enabled);
        Transform block = Get("SpellPanel").transform.GetChild(0);
        Assert.Equal(1, Get("SpellPanel").transform.childCount);
        // Children 2 and 5 of a block hold the spell's name and its key.
        Assert.Equal("Dash", block.GetChild(2).GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("K", block.GetChild(5).GetComponent<UnityEngine.UI.Text>().text);
        Keys(1);
        Assert.False(Get("SpellBook").GetComponent<Canvas>().enabled);
    }

    [Fact]
    public void ResetKeyClearsTheSpellBookAndTheSavedSpells()
    {
        MoveTo("Player", 4);
        Keys(2);
        Keys(1, "o");
        // After o, no blocks remain, and the disabled fireball after the reload shows that the
        // saved list was cleared too.
        Assert.Equal(0, Get("SpellPanel").transform.childCount);
        Load("Level 1");
        Assert.False(Player.GetComponent<ShootFireball>().enabled);
    }

    [Fact]
    public void HudFollowsHealthAndMana()
    {
        Stats.health = 50;
        Stats.mana = 20;
        Keys(10);
        Assert.Equal("50", Text("HealthNumber"));
        Assert.Equal("20", Text("ManaNumber"));
        // Ten frames after the change the numbers already show the new values, while the health
        // bar is still sliding toward 0.5.
        Assert.InRange(Get("HealthBar").GetComponent<UnityEngine.UI.Image>().fillAmount, 0.51f, 0.9f);
        Keys(60);
        Assert.Equal(0.5f, Get("HealthBar").GetComponent<UnityEngine.UI.Image>().fillAmount, 1);
        Assert.Equal(0.2f, Get("ManaBar").GetComponent<UnityEngine.UI.Image>().fillAmount, 1);
    }

    [Fact]
    public void DeathShowsTheSplashScreenWhoseButtonsRespawnOrGoToTheMenu()
    {
        Stats.health = 0;
        Keys(1);
        // At zero health the player object is destroyed and the death canvas shows. Respawn brings
        // back a player with 100 health, and the second death uses a negative value.
        Assert.Null(Player);
        Assert.True(Get("SplashScreen").GetComponent<Canvas>().enabled);
        Program.Click("Respawn");
        Assert.Equal(100, Stats.health);

        Stats.health = -5;
        Keys(1);
        Program.Click("Menu");
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AfterARespawnAPickedUpSpellReachesTheSpellBook()
    {
        Stats.health = 0;
        Keys(1);
        Program.Click("Respawn");
        MoveTo("Player", 4);
        Keys(2);
        Keys(1, "tab");
        // Two blocks, Dash and the fireball, show that a respawned player still adds pickups to
        // the book.
        Assert.Equal(2, Get("SpellPanel").transform.childCount);
    }

    [Fact]
    public void ExitLoadsTheMenu()
    {
        Keys(1, "escape");
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
    }
}
