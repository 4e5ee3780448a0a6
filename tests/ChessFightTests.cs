/*
 * Tests chess fights on the scene that ChessScene builds. Ready runs two seconds so the first
 * round begins, then clears the opponent's pieces so each test places its own with Place and Foe.
 * Tests then start the fight phase and advance time. They check health, damage numbers, piece
 * positions, the round counter and race or class bonuses.
 */
using UnityEngine;
using Xunit;

public class ChessFightTests : ChessScene
{
    /// <summary>The scene after its first round, with the opponent's own pieces cleared away.</summary>
    void Ready()
    {
        Build();
        Frames(2f);
        Field.DeleteAllEnemies();
    }

    [Fact]
    public void StrongerSideWinsAndItsSurvivorsHurtTheOtherHero()
    {
        Ready();
        // Two tier 2 Drakes (id 8, cost 5) face one tier 1 Grunt.
        Place(8, 1, 2, tier: 2);
        Place(8, 1, 3, tier: 2);
        ChessLogic grunt = Foe(2, 4, 2);
        Rounds.FightPhazeStart();
        Frames(0.6f);
        // The prefab's bar holder starts at scale zero. By 0.6 seconds into the fight it has been
        // scaled to one.
        Assert.Equal(Vector3.one, grunt.MyHp.transform.parent.localScale);
        Frames(4.5f);
        Assert.True(grunt == null);
        // Two tier 2 survivors of cost 5 hurt the opponent's hero by 4 each; the next round follows.
        Assert.Equal((92, 100, 1), (AI.Hp, Gameplay.Hp, Rounds.CurrentRound));
        Frames(2f);
        Assert.Equal(2, Rounds.CurrentRound);
        NoErrors();
    }

    [Fact]
    public void SpaceDuringAFightEndsItsTimerAndTheNextRoundIsPlanned()
    {
        Ready();
        Place(0, 1, 2);
        Foe(0, 4, 2);
        Rounds.FightPhazeStart();
        Frames(0.5f);
        // Space is held for a single frame. After 62 more seconds round 2 has begun.
        Input.SetKey(KeyCode.Space, true);
        Frames(0.02f);
        Input.SetKey(KeyCode.Space, false);
        Frames(62f);
        Assert.Equal(2, Rounds.CurrentRound);
        NoErrors();
    }

    [Fact]
    public void RangedPieceHurtsThroughItsProjectileLessTheArmour()
    {
        Ready();
        // The armour is set on the enemy Grunt prefab before Foe copies it. A 10-damage bolt then
        // leaves 100 - (10 - 3) = 93 Hp.
        PrefabOf("Grunt", enemy: true).Armor = 3;
        ChessLogic archer = Place(1, 2, 0);
        ChessLogic grunt = Foe(2, 4, 0);
        Rounds.FightPhazeStart();
        Frames(1.1f);
        Assert.NotNull(GameObject.Find("Bolt(Clone)"));
        Assert.Equal(100, grunt.Hp);
        Frames(0.4f);
        Assert.Equal(93, grunt.Hp);
        // The ranged Archer fires from its own cell and never moves.
        Assert.Equal(Cell(2, 0), archer.transform.position);
        NoErrors();
    }

    [Fact]
    public void KnightBonusSetByBonusesControllerRaisesArmour()
    {
        Build();
        Frames(0.1f);
        ChessLogic footman = Place(0, 0, 0);
        Assert.Equal((false, 0), (footman.KnightBonus1, footman.Armor));
        // A Paladin (id 7) is a second Knight. Place runs CheckSlots, which gives the Footman
        // KnightBonus1 and 2 armour.
        Place(7, 0, 1);
        Assert.Equal((true, 2), (footman.KnightBonus1, footman.Armor));
        NoErrors();
    }

    [Fact]
    public void NagaBonusComesAtTheSameCountOnBothSides()
    {
        Build();
        Frames(0.1f);
        Data.Race1 = (string[])Data.Race1.Clone();
        Data.Race1[0] = Data.Race1[9] = "Naga";
        ChessLogic friend = Place(0, 0, 0);
        Place(9, 0, 1);
        ChessLogic foe = Foe(0, 5, 0);
        Foe(9, 5, 1);
        // Foe does not run CheckSlots, so it is called here once both sides have their two Naga
        // pieces.
        Field.CheckSlots();
        Assert.Equal((true, 10), (friend.NagaBonus1, friend.PhysResist));
        Assert.Equal((true, 10), (foe.NagaBonus1, foe.PhysResist));
        NoErrors();
    }
}
