/*
 * Builds skeleton enemies by hand on the IslandA fixture and drives them only through frames and
 * messages sent to their trigger and mouse handlers. The tests then check StatePatternEnemy's
 * current state, the hero's Hp, the follower count on the hero's ThirdPersonCharacter and the
 * saved kill count. MakeHero must run before Skeleton so the skeleton gets a Hero, and before
 * Followers is read. Skeleton gives each weapon band an equal minimum and maximum, so every hit's
 * damage can be asserted exactly.
 */
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

/// <summary>Skeleton islands: enemies driven by StatePatternEnemy as the engine runs them (trigger
/// messages and frames), their melee hits, IslandController's setup and the kill count.</summary>
public class SkeletonTests : Island
{
    /// <summary>
    /// Set by MakeHero, or taken from the fixture's hero in the relic test; heroCollider is the
    /// argument every trigger message passes.
    /// </summary>
    GameObject hero;
    Collider heroCollider;
    GameObject hpLoss;

    public SkeletonTests() : base("IslandA") { }

    /// <summary>A hero of its own (the fixture's is made by Build).</summary>
    void MakeHero(Vector3 at)
    {
        hero = new GameObject("Hero");
        // The skeleton's trigger messages are given this hero's collider, and ThirdPersonCharacter
        // holds the follower count read by Followers.
        hero.tag = "Player";
        hero.transform.position = at;
        hero.AddComponent<StatController>();
        hero.AddComponent<ThirdPersonCharacter>();
        heroCollider = hero.AddComponent<Collider>();
    }

    /// <summary>A skeleton as the island holds it; its weapon always hits simple for 7.</summary>
    StatePatternEnemy Skeleton(Vector3 at, Transform parent = null)
    {
        // The HpLoss template is made on first use only and shared by every skeleton's
        // AttackController; under the inactive Prefabs object it is not active in the hierarchy
        // itself.
        if (hpLoss == null)
        {
            var prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            hpLoss = new GameObject("HpLoss", typeof(RectTransform));
            hpLoss.transform.parent = prefabs.transform;
            hpLoss.AddComponent<TextMeshPro>();
            hpLoss.AddComponent<ShowSomeDamage>();
        }
        var go = new GameObject("Skeleton");
        go.tag = "Enemy";
        go.transform.parent = parent;
        go.transform.position = at;
        go.AddComponent<NavMeshAgent>();
        go.AddComponent<MoveHelper>();
        go.AddComponent<StatController>();
        var weapon = go.AddComponent<WeaponManager>();
        // Damage bands are fixed at 7, 9 and 12, so the band a hit fell in can be read off the
        // hero's loss; the hit test changes only the first two values to move hits from simple to
        // good to perfect.
        weapon.SetWeapon(100f, 100f, 7f, 7f, 9f, 9f, 12f, 12f, 100f);
        weapon.SetStartWeaponForEnemy();
        go.AddComponent<AttackController>().HpLoss = hpLoss;
        var enemy = go.AddComponent<StatePatternEnemy>();
        enemy.Hero = hero != null ? hero.transform : null;
        enemy.AudioEnemyCtrl = Make<AudioEnemyController>("EnemyAudio");
        return enemy;
    }

    /// <summary>
    /// Throws if hero is still null, so it is read only after MakeHero or after hero is assigned.
    /// </summary>
    int Followers { get { return hero.GetComponent<ThirdPersonCharacter>().FollowingEnemies; } }

    [Fact]
    public void SkeletonChasesTheHeroThenGoesHomeWhenItGetsAway()
    {
        MakeHero(new Vector3(10f, 0f, 0f));
        var s = Skeleton(Vector3.zero);
        Frames(0.1f);
        s.gameObject.SendMessage("OnTriggerEnter", heroCollider);
        Assert.Same(s.chaseState, s.currentState);
        Assert.Equal(1, Followers);
        // Starting 10 units from the hero, the skeleton covers 1.5 to 2.5 units in one second and
        // is still out of reach, so Hp stays 100.
        Frames(1f);
        Assert.InRange(s.transform.position.x, 1.5f, 2.5f);
        Assert.Equal(100, hero.GetComponent<StatController>().Hp);

        hero.transform.position = new Vector3(30f, 0f, 0f);
        // With the hero moved 30 units away, exit switches to alert and drops the follower count;
        // the asserts bound the alert to between 1 and 2.1 seconds, then the return reaches x of 0
        // and the stand state within 2 seconds more.
        s.gameObject.SendMessage("OnTriggerExit", heroCollider);
        Assert.Same(s.alertState, s.currentState);
        Assert.Equal(0, Followers);
        Frames(1f);
        Assert.Same(s.alertState, s.currentState);
        Frames(1.1f);
        Assert.Same(s.returnState, s.currentState);
        Frames(2f);
        Assert.Same(s.standState, s.currentState);
        Assert.InRange(s.transform.position.x, -0.01f, 0.01f);

        // Back in its trigger while alerted, the hero is chased again and counted again.
        s.gameObject.SendMessage("OnTriggerEnter", heroCollider);
        // Enter, exit, enter in a row must leave one follower, not two: the exit takes back the
        // count its enter added.
        s.gameObject.SendMessage("OnTriggerExit", heroCollider);
        s.gameObject.SendMessage("OnTriggerEnter", heroCollider);
        Assert.Same(s.chaseState, s.currentState);
        Assert.Equal(1, Followers);
        NoErrors();
    }

    [Fact]
    public void ChasingSkeletonInReachHitsAtItsPaceWithTheRolledDamage()
    {
        MakeHero(new Vector3(3f, 0f, 0f));
        var s = Skeleton(Vector3.zero);
        var heroStats = hero.GetComponent<StatController>();
        Frames(0.1f);
        s.gameObject.SendMessage("OnTriggerEnter", heroCollider);
        // With the hero 3 units away, the first hit lands between 0.5 and 1 second after the
        // enter, 100 - 7 = 93, and no second hit follows within 0.9 seconds.
        Frames(0.5f);
        Assert.Equal(100, heroStats.Hp);
        Frames(0.5f);
        Assert.Equal(93, heroStats.Hp);
        Frames(0.9f);
        Assert.Equal(93, heroStats.Hp);

        // Good below PercentPerfect, perfect above it.
        var weapon = s.GetComponent<WeaponManager>();
        // Lowering only the first value makes the hit good, 93 - 9 = 84; lowering the second as
        // well makes it perfect, 84 - 12 = 72.
        weapon.SetWeapon(0f, 100f, 7f, 7f, 9f, 9f, 12f, 12f, 100f);
        weapon.SetStartWeaponForEnemy();
        Frames(0.2f);
        Assert.Equal(84, heroStats.Hp);
        weapon.SetWeapon(0f, 0f, 7f, 7f, 9f, 9f, 12f, 12f, 100f);
        weapon.SetStartWeaponForEnemy();
        Frames(1f);
        Assert.Equal(72, heroStats.Hp);
        Assert.Equal("7", GameObject.Find("HpLoss(Clone)").GetComponent<TextMeshPro>().text);
        NoErrors();
    }

    [Fact]
    public void SkeletonHitsKillTheHeroAndTheMapOpens()
    {
        MakeHero(new Vector3(3f, 0f, 0f));
        var fader = Add<FaderOut>(Make<UnityEngine.UI.Image>("Fader", null, ui: true));
        fader.AudioMusicCtrl = Add<AudioMusicController>(Make<AudioSource>("Music"));
        fader.AudioUiCtrl = Make<AudioUiController>("Audio");
        var gameplay = Make<GameplayControl>();
        gameplay.Fader = fader;
        hero.GetComponent<ThirdPersonCharacter>().Gameplay = gameplay;
        var heroStats = hero.GetComponent<StatController>();
        // Ten Hp survive one simple hit, 10 - 7 = 3, with the scene still IslandA and RecentlyDied
        // 0; the next hit kills, and a second later Map is active and RecentlyDied is 1.
        heroStats.Hp = 10;
        var s = Skeleton(Vector3.zero);
        Frames(0.1f);
        s.gameObject.SendMessage("OnTriggerEnter", heroCollider);
        Frames(1.5f);
        Assert.Equal((3, "IslandA", 0), (heroStats.Hp, ActiveScene, PlayerPrefs.GetInt("RecentlyDied")));
        Frames(1f);
        Assert.Equal(("Map", 1), (ActiveScene, PlayerPrefs.GetInt("RecentlyDied")));
        NoErrors();
    }

    [Fact]
    public void RelicsChangeTheHitOfTheirWearerAndOfTheAttacker()
    {
        Build();
        Frames(0.1f);
        hero = Hero;
        hero.transform.position = new Vector3(3f, 0f, 0f);
        // The fixture's hero gets its own collider for the trigger messages; the collar row's 5
        // and 20 are the protections the asserts below subtract.
        heroCollider = hero.AddComponent<Collider>();
        Abilities.Collar1 = new[] { 0, 0, 0, 0, 0, 0, 0, 5, 0, 20 };
        var relic = Slots.AllSlotsItems[0];
        (relic.Type, relic.Description1, relic.Description2, relic.Quantity) = ("Relic", "Collar", "1", 1);
        Slots.TryToSwap(0, 42);
        var s = Skeleton(Vector3.zero);
        Frames(0.1f);
        s.gameObject.SendMessage("OnTriggerEnter", heroCollider);
        Frames(1f);
        Assert.Equal(98, HeroStats.Hp);     // simple 7, less 5 Simple protection

        // An AbilitiesController on the skeleton changes the attacker's side of the hit, adding to
        // simple damage and, at a tricky chance of 100, turning hits perfect.
        var bonus = Add<AbilitiesController>(s);
        bonus.PlusSimpleDamage = 4;
        Frames(1f);
        Assert.Equal(92, HeroStats.Hp);     // 7 + 4 - 5
        bonus.PlusTrickyChance = 100;
        Frames(1f);
        Assert.Equal(92, HeroStats.Hp);     // now perfect: 12 - 20 Tricky protection, never below 0
        NoErrors();
    }

    [Fact]
    public void IslandControllerGivesEachSkeletonItsOwnPointWeaponAndLevel()
    {
        MakeHero(new Vector3(100f, 0f, 0f));
        var island = Make<IslandController>("IslandController");
        island.Lvl = 5;
        island.SkeletonEasyWrapper = Make<Transform>("Easy");
        island.SkeletonMediumWrapper = Make<Transform>("Medium");
        island.EnemyStartPoints = Make<Transform>("Points");
        island.LootChestsWrapper = Make<Transform>("Chests");
        island.LootChestStartPoints = Make<Transform>("ChestPoints");
        // Four enemy points at x = 10, 20, 30, 40 with z = 5 and four chest points at z = 10 to
        // 40, one more enemy point than easy skeletons.
        for (int i = 0; i < 4; i++)
        {
            Make<Transform>("Point", island.EnemyStartPoints).position = new Vector3(10f * (i + 1), 0f, 5f);
            Make<Transform>("ChestPoint", island.LootChestStartPoints).position = new Vector3(0f, 0f, 10f * (i + 1));
            Make<Transform>("Chest", island.LootChestsWrapper);
        }
        var skeletons = new[] { Skeleton(Vector3.zero, island.SkeletonEasyWrapper), Skeleton(Vector3.zero, island.SkeletonEasyWrapper), Skeleton(Vector3.zero, island.SkeletonEasyWrapper) };
        var medium = Skeleton(new Vector3(-5f, 0f, 0f), island.SkeletonMediumWrapper);
        Fill(island, 0);
        Frames(0.5f);

        // Each easy skeleton must stand on its own point, recorded as StartPosition, at a level of
        // 4 to 6 around the island's 5, with ten Hp per level and a weapon whose PercentGood is
        // 50.
        var xs = new System.Collections.Generic.HashSet<float>();
        foreach (var s in skeletons)
        {
            Assert.Equal(5f, s.transform.position.z);
            Assert.Equal(s.transform.position, s.StartPosition);
            xs.Add(s.transform.position.x);
            Assert.InRange(s.GetComponent<StatController>().Lvl, 4, 6);
            Assert.Equal(s.GetComponent<StatController>().Lvl * 10, s.GetComponent<StatController>().Hp);
            Assert.Equal(50f, (float)s.GetComponent<WeaponManager>().GetCurrentWeapon()["PercentGood"]);
            Assert.Same(s.standState, s.currentState);
        }
        Assert.Equal(3, xs.Count);
        Assert.False(medium.gameObject.activeInHierarchy);
        var zs = new System.Collections.Generic.HashSet<float>();
        for (int i = 0; i < 4; i++) zs.Add(island.LootChestsWrapper.GetChild(i).position.z);
        Assert.Equal(4, zs.Count);
        NoErrors();
    }

    /// <summary>Builds what the kill count needs: the banner and a chasing skeleton.</summary>
    StatePatternEnemy KillScene()
    {
        // The hero is 20 units away, so the chase comes only from the sent enter message.
        MakeHero(new Vector3(20f, 0f, 0f));
        var cleared = Make<RectTransform>("ClearedVidget", null, ui: true);
        Fill(Add<ClearedVidget>(cleared), 1);
        var s = Skeleton(Vector3.zero);
        Add<CheckIfDead>(s);
        Frames(0.1f);
        s.gameObject.SendMessage("OnTriggerEnter", heroCollider);
        Frames(0.1f);
        return s;
    }

    [Fact]
    public void KilledSkeletonStopsAndCountsOnceAndTheCountSurvivesARestart()
    {
        var s = KillScene();
        // Damage far above the Hp puts the skeleton in its dead state, releases it as a follower
        // and keeps it still for a second while the kill is counted once.
        s.GetComponent<StatController>().TakeDamage(1000);
        Frames(0.1f);
        Assert.Same(s.deadState, s.currentState);
        Assert.Equal(0, Followers);
        Vector3 at = s.transform.position;
        Frames(1f);
        Assert.Equal(at, s.transform.position);
        var cleared = GameObject.Find("ClearedVidget").GetComponent<ClearedVidget>();
        Assert.Equal(1, cleared.SkeletonsKilledA);
        Assert.Equal("1 / 20", cleared.SkeletonsLeft.text);

        // Prefs are kept, so the new banner starts from the saved 1; the next kill saves 2 under
        // the IslandA key and leaves the B key at 0.
        EngineHost.Reset("IslandA", keepPrefs: true);
        s = KillScene();
        cleared = GameObject.Find("ClearedVidget").GetComponent<ClearedVidget>();
        Assert.Equal(1, cleared.SkeletonsKilledA);
        s.GetComponent<StatController>().TakeDamage(1000);
        Frames(0.5f);
        Assert.Equal(2, PlayerPrefs.GetInt("SkeletonsKilledA"));
        Assert.Equal(0, PlayerPrefs.GetInt("SkeletonsKilledB"));
        NoErrors();
    }

    [Fact]
    public void TappingAnEnemyOpensItsInfo()
    {
        Build();
        var tap = Add<EnemyTap>(Skeleton(new Vector3(3f, 0f, 0f)));
        tap.Interaction = Interaction;
        Add<AbilitiesController>(tap);
        Frames(0.5f);
        // The info view is hidden first, so its being active afterwards can only come from
        // OnMouseDown.
        Interaction.EnemyInfoV.gameObject.SetActive(false);
        tap.gameObject.SendMessage("OnMouseDown");
        Assert.True(Interaction.EnemyInfoV.gameObject.activeInHierarchy);
        Assert.False(Interaction.AllowInteraction);
        NoErrors();
    }
}
