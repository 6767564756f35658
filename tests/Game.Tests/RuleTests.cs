/*
 * Checks rules that involve several objects in Level 1: cooldowns, caps on mana and health, when
 * damage is withheld, how the abilities file is parsed, the direction of knockback and the
 * spearman's choice of attack. Components are enabled or disabled and stats are set directly to
 * reach each case.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void CooldownsLimitSpellsHitsAndDamageOverTime()
    {
        Load("Level 1");
        // One swing reaching two enemies hurts only the first within DamageCooldown.
        MoveTo("Spearman", 2.75f);
        Keys(120, "d");
        Keys(1, "j");
        Keys(10);
        Assert.Equal(20, Enemy("TargetDummy").health);
        Assert.Equal(40, Enemy("Spearman").health);
        // Taking the player's triggers here clears them, so each Single below counts only the
        // triggers from the next run of held f frames.
        Triggers("Player");

        Player.GetComponent<ShootFireball>().enabled = true;
        Keys(1, "f");
        Keys(10, "f");
        Assert.Single(Triggers("Player"));
        Keys(20, "f");
        // The first eleven frames of f give one cast, and the next twenty give exactly one more
        // trigger.
        Assert.Single(Triggers("Player"));

        // The dragon's breath hurts every 0.3 s while the player stays in it.
        MoveTo("Player", 31.5f);
        Stats.health = 100;
        Get("Dragon").GetComponent<Animator>().SetTrigger("Flame");
        Keys(15);
        Get("Dragon").GetComponent<DragonAI>().enabled = false;
        Keys(50);
        // With the dragon's AI off after the flame starts, the damage measured comes only from
        // that breath.
        Assert.InRange(100 - Stats.health, 12, 16);
    }

    [Fact]
    public void ManaAndHealthStopAtTheirMaximum()
    {
        Load("Level 1");
        Keys(120, "d");
        Stats.mana = 98;
        Keys(1, "j");
        Keys(10);
        // 98 mana plus the 5 from a hit would be 103, but mana stops at 100; in the same way, 95
        // health plus a heal stops at 100.
        Assert.Equal(100, Stats.mana);

        Player.GetComponent<Heal>().enabled = true;
        Stats.health = 95;
        Keys(1, "h");
        Keys(20);
        Assert.Equal(100, Stats.health);
    }

    [Fact]
    public void NoDamageWhileDashingOrFromADyingEnemy()
    {
        Load("Level 1");
        Keys(50);
        MoveTo("Player", X("Spearman") - 1);
        // Waits up to 50 frames for a thrown spear, then dashes into it; full health afterwards
        // shows the dash blocked the hit.
        for (int i = 0; i < 50 && Get("Spear(Clone)") == null; i++) Keys(1);
        Keys(1, "k");
        Keys(15);
        Assert.Equal(100, Stats.health);
        Assert.Null(Get("Spear(Clone)"));

        Enemy("Spearman").isDying = true;
        MoveTo("Player", X("Spearman") - 0.4f);
        Keys(60);
        Assert.Contains("closeRangeAttack", Triggers("Spearman"));
        Assert.Equal(100, Stats.health);
    }

    [Fact]
    public void TheAbilityFileIsReadPastItsTrailingComma()
    {
        File.WriteAllText("abilities", "ShootFireball,BatBeam,");
        Load("Level 1");
        Assert.True(Player.GetComponent<ShootFireball>().enabled);
        Assert.True(Player.GetComponent<BatBeam>().enabled);
        Assert.False(Player.GetComponent<Heal>().enabled);
        // The three blocks are the two names read from the file plus Dash, which loading appends
        // after them.
        Assert.Equal(3, Get("SpellPanel").transform.childCount);
        Assert.Equal("ShootFireball,BatBeam,Dash,", File.ReadAllText("abilities"));
    }

    [Fact]
    public void KnockbackPushesAwayFromTheSource()
    {
        Load("Level 1");
        MoveTo("Player", 2.9f);
        Keys(1, "a");
        Keys(1, "j");
        Keys(30);
        Assert.True(X("TargetDummy") < 2.4f);

        // Flipped to face right, the spearman hits the player one unit to its right for 10 and
        // pushes the player further right.
        Get("Spearman").GetComponent<spearManAI>().FlipSprite();
        MoveTo("Player", X("Spearman") + 1);
        float start = X("Player");
        Keys(60);
        Assert.Equal(90, Stats.health);
        Assert.True(X("Player") > start + 0.1f);
    }

    [Fact]
    public void EnemyChoosesItsAttackByTheRaysDistance()
    {
        Load("Level 1");
        MoveTo("Player", X("Spearman") - 0.6f);
        Keys(2);
        Assert.True(Get("Spearman").GetComponent<Animator>().GetBool("Walking"));
        Keys(20);
        Assert.True(X("Spearman") - X("Player") < 0.5f);
        // Having walked to within 0.5 of the player, the spearman has not attacked yet, and 40
        // more frames bring the close-range attack.
        Assert.Empty(Triggers("Spearman"));

        Keys(40);
        Assert.Contains("closeRangeAttack", Triggers("Spearman"));
    }
}
