/*
 * Drives the boss arenas on the test host. Arena builds a scene's BossGenerator with its lich,
 * health-bar and spell prefabs, then runs 0.1 s of frames so the generator spawns the lich. The
 * tests then touch the lich with the hero's collider, step time and watch the spells. Spawned.All
 * collects the spell objects whose Awake has run, and Cast filters that list by component to find
 * what was cast. Every damage check reads the hero's StatController against the spell damages set
 * on each lich prefab.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

/// <summary>Marks the copies of a spell prefab, so a test can find what was cast.</summary>
public class Spawned : MonoBehaviour
{
    /// <summary>
    /// Static and shared by every test, so Arena clears it. Destroyed spells stay in the list and
    /// compare equal to null, so readers skip them with g != null.
    /// </summary>
    public static readonly List<GameObject> All = new List<GameObject>();
    void Awake() { All.Add(gameObject); }
}

/// <summary>Boss arenas: BossGenerator.Start spawns the scene's lich, which casts its spells.</summary>
public class BossTests : HostTest
{

    /// <summary>
    /// Set by Arena and read by each test.
    /// </summary>
    GameObject hero, lich;
    Collider heroCollider;
    StatController heroStats, lichStats;
    StatePatternEnemyBoss boss;
    BossGenerator gen;

    /// <summary>The arena scene as it holds the generator, its prefabs (kept under an inactive
    /// object), the hero and the HP bars; the engine starts it on the first frame.</summary>
    void Arena(string scene)
    {
        EngineHost.Reset(scene);
        EngineHost.Scenes = Scenes;
        // The camera faces +z from z -60, so the lich at z -40 is 20 units in front of it and has
        // a positive viewport depth.
        MainCamera().transform.position = new Vector3(0f, 5f, -60f);
        hero = new GameObject("Hero");
        hero.tag = "Player";
        heroStats = hero.AddComponent<StatController>();
        hero.AddComponent<ThirdPersonCharacter>();
        // This collider is the argument the tests pass to each OnTriggerEnter and OnTriggerExit,
        // standing in for the hero touching a lich or a spell.
        heroCollider = hero.AddComponent<Collider>();

        var prefabs = Make<Transform>("Prefabs");
        // Everything is parented here so the prefab objects themselves stay inactive and only
        // their copies act.
        prefabs.gameObject.SetActive(false);
        gen = Make<BossGenerator>("BossGenerator");
        gen.LichFirePrefab = Lich("LichFire", prefabs);
        gen.LichPoisonPrefab = Lich("LichPoison", prefabs);
        gen.LichChaosPrefab = Lich("LichChaos", prefabs);
        gen.EnemyHpPrefabLow = Bar("BarLow", prefabs);
        gen.EnemyHpPrefabMid = Bar("BarMid", prefabs);
        gen.EnemyHpPrefabHigh = Bar("BarHigh", prefabs);
        gen.FirewallPrefab = Spell<BossFirewall>("Firewall", prefabs);
        // The firewall prefab gets five children: the first three with mesh renderers, the last
        // two with particle systems.
        for (int i = 0; i < 5; i++)
        {
            var part = Make<Transform>("Part", gen.FirewallPrefab.transform);
            if (i < 3) Add<MeshRenderer>(part); else Add<ParticleSystem>(part);
        }
        gen.PoisonCloudPrefab = Spell<BossPoisonCloud>("Cloud", prefabs);
        Add<ParticleSystem>(Make<Transform>("Sparks", gen.PoisonCloudPrefab.transform));
        Add<ParticleSystem>(Make<Transform>("Fire", gen.PoisonCloudPrefab.transform));
        gen.RayCastPrefab = Spell<BossRayAttack>("Ray", prefabs);
        gen.DangerHeadPrefab = Spell<BossDangerHead>("DangerHead", prefabs);
        gen.HealTotemPrefab = Spell<BossHealTotem>("Totem", prefabs);
        gen.HpLossPrefab = new GameObject("HpLoss", typeof(RectTransform), typeof(TextMeshPro), typeof(ShowSomeDamage));
        gen.HpLossPrefab.transform.parent = prefabs;
        gen.Hero = hero.transform;
        gen.EnemyHpWrapper = Make<EnemiesHpController>("EnemyHpWrapper").gameObject;
        Fill(gen, 5, Make<AudioEnemyController>("EnemyAudio"));
        // Matches the 1080 by 1920 screen that the stub camera and Screen.height assume.
        gen.Canvas.sizeDelta = new Vector2(1080f, 1920f);
        // The first test expects the lich to be spawned exactly here.
        gen.BossStartPoint.position = new Vector3(0f, 0f, -40f);
        // Cleared before the first frame, so only spells cast in this arena are counted.
        Spawned.All.Clear();
        // The first frames run BossGenerator.Start, which puts the spawned lich as the first child
        // of EnemiesContainer. The next lines read it from there.
        Frames(0.1f);
        lich = gen.EnemiesContainer.GetChild(0).gameObject;
        lichStats = lich.GetComponent<StatController>();
        boss = lich.GetComponent<StatePatternEnemyBoss>();
    }

    static GameObject Lich(string name, Transform prefabs)
    {
        var go = new GameObject(name);
        go.tag = "Enemy";
        go.transform.parent = prefabs;
        go.AddComponent<NavMeshAgent>();
        // The tests expect level 5 and 500 HP from this value, which is 100 per level.
        go.AddComponent<StatController>().HpPerLvl = 100;
        go.AddComponent<WeaponManager>();
        go.AddComponent<StatePatternEnemyBoss>();
        go.AddComponent<MoveHelperBoss>();
        var spells = go.AddComponent<EnemyBossAbilities>();
        // These damages set the hero's HP checks. Walls and clouds cost 2 or 3 per hit, each ray
        // hit costs 4, and one danger head costs exactly 6.
        spells.FirewallDamage = 2;
        spells.PoisonCloudDamage = 3;
        spells.RayCastDamage = 4;
        spells.DangerHeadDamage = 6;
        go.AddComponent<AttackController>();
        go.AddComponent<EnemyTap>();
        // Thirteen children, because the first test expects the health bar to follow child 12, the
        // last of them.
        for (int i = 0; i < 13; i++) new GameObject("Part" + i).transform.parent = go.transform;
        return go;
    }

    static GameObject Bar(string name, Transform prefabs)
    {
        var bar = new GameObject(name, typeof(RectTransform), typeof(Image), typeof(EnemyHpScript));
        bar.transform.parent = prefabs;
        // The Level child's Image receives the sprite for the lich's level (EnemyLevelSprites[4]
        // for level 5).
        new GameObject("Level", typeof(RectTransform), typeof(Image)).transform.parent = bar.transform;
        return bar;
    }

    static GameObject Spell<T>(string name, Transform prefabs) where T : Component
    {
        var go = new GameObject(name, typeof(T), typeof(Spawned));
        go.transform.parent = prefabs;
        return go;
    }

    static List<GameObject> Cast<T>() { return Spawned.All.Where(g => g != null && g.GetComponent<T>() != null).ToList(); }

    /// <summary>
    /// The lich is the only enemy, so its bar is the first entry of the controller's array.
    /// </summary>
    EnemyHpScript LichBar { get { return gen.EnemyHpWrapper.GetComponent<EnemiesHpController>().ArrayOfHps[0]; } }

    [Fact]
    public void FireLichIsSpawnedWiredAndItsWallsHurtOnlyAHeroInside()
    {
        Arena("ArenaFire");
        Assert.Equal("LichFire(Clone)", lich.name);
        Assert.Equal(new Vector3(0f, 0f, -40f), lich.transform.position);
        Assert.Equal(5, lichStats.Lvl);
        Assert.Equal(500, lichStats.Hp);
        Assert.Same(hero.transform, boss.Hero);
        Assert.Same(lichStats, gen.EnemyHpWrapper.GetComponent<EnemiesHpController>().ArrayOfEnemies[0]);
        Assert.Equal("BarHigh(Clone)", LichBar.name);
        Assert.Same(lich.transform.GetChild(12), LichBar.Target);
        Assert.Same(gen.EnemyLevelSprites[4], LichBar.transform.GetChild(0).GetComponent<Image>().sprite);
        Vector2 barAt = LichBar.GetComponent<RectTransform>().anchoredPosition;

        // Touching the lich makes it follow the hero, which raises FollowingEnemies to 1 and
        // starts its ability timer.
        lich.SendMessage("OnTriggerEnter", heroCollider);
        Assert.Equal(1, hero.GetComponent<ThirdPersonCharacter>().FollowingEnemies);
        // A wall appears once the ability timer runs out, and the bar has moved from where it
        // first stood.
        Frames(boss.AbilityTimerOriginal + 0.3f);
        Assert.Single(Cast<BossFirewall>());
        Assert.NotEqual(barAt, LichBar.GetComponent<RectTransform>().anchoredPosition);
        Vector3 castAt = lich.transform.position;
        // Walls come one per second (one, then three at 2 s, then five at 4 s). The lich does not
        // move while casting, and a hero outside the walls loses nothing.
        Frames(2f);
        Assert.Equal(3, Cast<BossFirewall>().Count);
        Assert.Equal(castAt, lich.transform.position);
        Assert.Equal(100, heroStats.Hp);

        GameObject wall = Cast<BossFirewall>()[0];
        hero.transform.position = wall.transform.position;
        wall.SendMessage("OnTriggerEnter", heroCollider);
        Frames(1f);
        // A loss of 8 to 12 is four to six hits of FirewallDamage 2 in one second.
        Assert.InRange(heroStats.Hp, 88, 92);
        // After leaving the wall the hero takes no more damage, and casting goes on up to five
        // walls.
        wall.SendMessage("OnTriggerExit", heroCollider);
        int hp = heroStats.Hp;
        Frames(1f);
        Assert.Equal(hp, heroStats.Hp);
        Assert.Equal(5, Cast<BossFirewall>().Count);

        // The sixth cast takes the walls down and hands the lich back to the chase.
        Frames(2.5f);
        Assert.Empty(Cast<BossFirewall>());
        Assert.Same(boss.chaseState, boss.currentState);
        Assert.InRange(boss.AbilityTimerCurrent, 0f, 2.5f);
        Assert.NotEqual(castAt, lich.transform.position);
        NoErrors();
    }

    [Fact]
    public void WallsOfALichKilledBetweenCastsStopBurningAndGo()
    {
        Arena("ArenaFire");
        lich.SendMessage("OnTriggerEnter", heroCollider);
        // Three walls stand at this point. The lich is then killed before the hero steps into one.
        Frames(boss.AbilityTimerOriginal + 2.3f);
        Assert.Equal(3, Cast<BossFirewall>().Count);
        GameObject wall = Cast<BossFirewall>()[0];
        lichStats.TakeDamage(1000);
        hero.transform.position = wall.transform.position;
        wall.SendMessage("OnTriggerEnter", heroCollider);
        Frames(2f);
        // A dead lich's walls do no damage and are all gone within two seconds.
        Assert.Equal(100, heroStats.Hp);
        Assert.Empty(Cast<BossFirewall>());
        NoErrors();
    }

    [Fact]
    public void PoisonCloudsHurtInsideTotemsHealTheBarFollowsAndDeathEndsTheSpells()
    {
        Arena("ArenaPoison");
        lich.SendMessage("OnTriggerEnter", heroCollider);
        // The cloud lands under the hero's position at cast time, lifted to y 0.03.
        hero.transform.position = new Vector3(2f, 0f, 3f);
        Frames(boss.AbilityTimerOriginal + 0.3f);
        GameObject cloud = Assert.Single(Cast<BossPoisonCloud>());
        Assert.Equal(new Vector3(2f, 0.03f, 3f), cloud.transform.position);
        Frames(1.2f);
        // The hero takes no damage until it enters the cloud's trigger.
        Assert.Equal(100, heroStats.Hp);
        cloud.SendMessage("OnTriggerEnter", heroCollider);
        Frames(1f);
        // A loss of 12 to 15 is four or five hits of PoisonCloudDamage 3.
        Assert.InRange(heroStats.Hp, 85, 88);
        // The first cloud is gone within five seconds, and exactly one newer cloud is live.
        Frames(5f);
        Assert.True(cloud == null);
        int hp = heroStats.Hp;
        Assert.Single(Cast<BossPoisonCloud>());

        // 100 of 500 HP lost leaves the bar at 400 / 500 = 0.8, and the bar's material records the
        // loss in _LostHp.
        lichStats.TakeDamage(100);
        Frames(0.02f);
        Assert.Equal(0.8f, LichBar.prograess, 3);
        Assert.True(LichBar.GetComponent<Image>().material.GetFloat("_LostHp") > 0f);
        lich.GetComponent<EnemyBossAbilities>().CreateHealTotems();
        Frames(2.1f);
        // In 2.1 s the totems raise the HP from 400 to 406, and the bar follows at 406 / 500.
        Assert.Equal(406, lichStats.Hp);
        Assert.Equal(406f / 500f, LichBar.prograess, 3);

        // Death puts the lich in its dead state, releases the hero and removes its totems and
        // clouds. Two more timer periods bring no new cloud, the bar falls to 0 and the hero's HP
        // stays unchanged.
        lichStats.TakeDamage(1000);
        Frames(0.1f);
        Assert.Same(boss.deadState, boss.currentState);
        Assert.Equal(0, hero.GetComponent<ThirdPersonCharacter>().FollowingEnemies);
        Assert.Empty(Cast<BossHealTotem>());
        Assert.Empty(Cast<BossPoisonCloud>());
        Frames(boss.AbilityTimerOriginal * 2);
        Assert.Empty(Cast<BossPoisonCloud>());
        Assert.Equal(0f, LichBar.prograess);
        Assert.Equal(hp, heroStats.Hp);
        NoErrors();
    }

    [Fact]
    public void ChaosLichCastsARayBeforeItAndADangerHeadAtTheHero()
    {
        Arena("ArenaDark");
        hero.transform.position = new Vector3(0f, 0f, 10f);
        lich.SendMessage("OnTriggerEnter", heroCollider);
        var seen = new List<GameObject>();
        bool sawRay = false, sawHead = false;
        // Waits for up to eight casts, stopping once both spell kinds have been seen. Each wait
        // lasts at most 1000 frames of 0.02 s for a Spawned object not seen before.
        for (int n = 0; n < 8 && !(sawRay && sawHead); n++)
        {
            GameObject spell = null;
            for (int f = 0; f < 1000 && spell == null; f++)
            {
                EngineHost.Step(0.02f);
                spell = Spawned.All.FirstOrDefault(g => g != null && !seen.Contains(g));
            }
            seen.Add(spell);
            int hp = heroStats.Hp;
            if (spell.GetComponent<BossRayAttack>() != null)
            {
                sawRay = true;
                // The ray is a child of the lich and hurts only after the hero enters it. Each hit
                // costs RayCastDamage 4, so the total loss is a multiple of 4.
                Assert.Same(lich.transform, spell.transform.parent);
                Frames(0.5f);
                Assert.Equal(hp, heroStats.Hp);
                spell.SendMessage("OnTriggerEnter", heroCollider);
                Frames(1f);
                Assert.True(heroStats.Hp < hp && (hp - heroStats.Hp) % 4 == 0);
                spell.SendMessage("OnTriggerExit", heroCollider);
                // Within 3.8 s the ray is destroyed and the lich is back in its chase state.
                Frames(3.8f);
                Assert.True(spell == null);
                Assert.Same(boss.chaseState, boss.currentState);
            }
            else
            {
                sawHead = true;
                float far = Vector3.Distance(spell.transform.position, hero.transform.position);
                Frames(1f);
                // In one second the danger head closes more than 2 units on the hero. On touch it
                // takes exactly 6 HP at once and is destroyed.
                Assert.True(Vector3.Distance(spell.transform.position, hero.transform.position) < far - 2f);
                spell.SendMessage("OnTriggerEnter", heroCollider);
                Assert.Equal(hp - 6, heroStats.Hp);
                Assert.True(spell == null);
            }
        }
        Assert.True(sawRay && sawHead);
        NoErrors();
    }
}
