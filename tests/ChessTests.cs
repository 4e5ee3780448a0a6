/*
 * Builds the chess test scene by hand, then tests rounds, the shop, dragging with the arrow, the
 * card and players popups, the opponent's buying, and the end of a match. ChessScene.Build creates
 * every component and wires them together. It feeds the catalogue into ChessData and sets the odds
 * so only tier 1 pieces are offered. Place, Foe, Cell and Drag let tests set up the board and act
 * on it. Tests call Build first, then advance time with Frames or press buttons with UpState, and
 * read state from the gameplay, the AI, the field and the GUI.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The chess scene as it holds its objects: the board object (ChessData, FieldData,
/// GamplayField, ChessGameplay, ChessCreator, BonusesController), ChessRounds with ChessGUI, the
/// opponent, the banner, popups, shop buttons and drag arrow, a 7x6 grid one unit apart (bench row 6
/// at z -2), and one prefab a side for each piece of a small catalogue (all tier 1 shop pieces are
/// ids 0-2). Prefabs sit under an inactive object, so only their copies run.</summary>
public abstract class ChessScene : HostTest
{
    /// <summary>
    /// Row order is the piece id: id 0 is Footman, 7 is Paladin, 8 is Drake. Build copies each
    /// column into ChessData and makes one friendly and one enemy prefab per row, in the same
    /// order.
    /// </summary>
    static readonly (string Name, string Race, string Class, int Cost, bool Ranged)[] Catalogue =
    {
        ("Footman", "Human", "Knight", 1, false), ("Archer", "Elf", "Hunter", 1, true), ("Grunt", "Orc", "Warrior", 1, false),
        ("Priest", "Human", "Shaman", 2, false), ("Slayer", "Human", "Demon Hunter", 2, false), ("Witch", "Troll", "Shaman", 3, true),
        ("Stalker", "Elf", "Demon Hunter", 3, false), ("Paladin", "Dwarf", "Knight", 4, false), ("Drake", "Dragon", "Mage", 5, false),
        ("Wolf", "Beast", "Warrior", 1, false),
    };
    /// <summary>
    /// Both the player and the opponent get this table, so buying experience moves them through the
    /// same levels.
    /// </summary>
    static readonly int[] ExpLevels = { 0, 1, 2, 4, 6, 10, 14, 20, 26, 34, 42, 50 };

    protected ChessData Data;
    protected FieldData Field;
    protected GamplayField Fight;
    protected ChessGameplay Gameplay;
    protected ChessCreator Creator;
    protected ChessRounds Rounds;
    protected ChessGUI GUI;
    protected ChessEnemyAI AI;
    protected ShowBegins Banner;
    protected MainPopVidget MainPop;
    protected ChessPopVidget Card;
    protected PlayersVidget PlayersList;
    protected ArrowController Arrow;
    protected BtnBuyChess Buy;
    protected RefreshBtn Refresh;
    protected AddExp BuyExp;
    protected StartGameBtn StartBtn;
    protected GameSettingsBtn SettingsBtn;
    GameObject prefabs;

    /// <summary>
    /// Names the scene "Chess" for the base test and registers the chess scene list with the engine
    /// host.
    /// </summary>
    protected ChessScene() : base("Chess") { EngineHost.Scenes = ChessScenes; }

    protected void Build()
    {
        Camera cam = MainCamera();
        // Must exist before any Prefab call, because Prefab parents each new object under it.
        prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        var board = new GameObject("Board");
        Data = board.AddComponent<ChessData>();
        Data.Name = Catalogue.Select(p => p.Name).ToArray();
        Data.Race1 = Catalogue.Select(p => p.Race).ToArray();
        Data.Class1 = Catalogue.Select(p => p.Class).ToArray();
        Data.Cost = Catalogue.Select(p => p.Cost).ToArray();
        Data.Ranged = Catalogue.Select(p => p.Ranged).ToArray();
        Data.RaceText = Data.ClassText = Data.Name;
        Fill(Data, 13);
        Field = board.AddComponent<FieldData>();
        Fight = board.AddComponent<GamplayField>();
        Gameplay = board.AddComponent<ChessGameplay>();
        Creator = board.AddComponent<ChessCreator>();
        var bonuses = board.AddComponent<BonusesController>();
        Rounds = Make<ChessRounds>("Rounds");
        GUI = Add<ChessGUI>(Rounds);
        AI = Make<ChessEnemyAI>("Opponent");
        Banner = Make<ShowBegins>("Banner", null, ui: true);
        MainPop = Make<MainPopVidget>("MainPop", null, ui: true);
        Card = Make<ChessPopVidget>("ChessPop", null, ui: true);
        PlayersList = Make<PlayersVidget>("PlayersPop", null, ui: true);
        var tint = Fill(Make<TintControl>("Tint", null, ui: true), 1);
        // The components later Fill calls receive as their known set.
        Component[] known = { Data, Field, Fight, Gameplay, Creator, bonuses, Rounds, GUI, AI, Banner, MainPop, Card, PlayersList, tint, Make<ChessPlayers>() };

        GUI.MainCam = cam;
        GUI.MainPop = MainPop.GetComponent<RectTransform>();
        GUI.ChessPop = Card.GetComponent<RectTransform>();
        GUI.PlayersPop = PlayersList.GetComponent<RectTransform>();
        GUI.MainBtn = Make<PlaceBuildingBtn>("MainBtn", null, ui: true);
        GUI.FightBtn = Make<PlaceBuildingBtn>("FightBtn", null, ui: true);
        Fill(GUI, 1, known);
        // Both end-of-match popups start off screen at x 9999, so the match-end test can see which
        // one reaches zero.
        GUI.WinPop.anchoredPosition = GUI.LoosePop.anchoredPosition = new Vector2(9999, 0);
        foreach (Component c in new Component[] { Rounds, AI, Gameplay, bonuses, Banner }) Fill(c, 1, known);
        Fill(MainPop, 5, known);
        Fill(Card, 10, known);
        Fill(PlayersList, 10, known);

        Gameplay.Hp = AI.Hp = 100;
        // Ten copies of each id in the pool. Buying one lowers its count, as the shop and opponent
        // tests check.
        Gameplay.ChessPool = Enumerable.Repeat(10, Catalogue.Length).ToArray();
        Gameplay.ChessPoolMax = new int[Catalogue.Length];
        Gameplay.ChessPack = new int[5];
        Gameplay.EnabledSlots = new bool[5];
        Gameplay.ExpLevels = AI.ExpLevels = ExpLevels;
        Gameplay.ChessOfTiersNums = new[] { 3, 0, 0, 0, 0 };
        AI.ChessOfTiersNums = new[] { 3, 0, 0, 0, 0 };
        // Each of the ten levels has a 100 tier 1 chance and 0 for tiers 2 to 5. This keeps every
        // offered pack to ids 0-2.
        Gameplay.Tier1Chance = Enumerable.Repeat(100, 10).ToArray();
        AI.Tier1Chance = Enumerable.Repeat(100, 10).ToArray();
        Gameplay.Tier2Chance = new int[10]; Gameplay.Tier3Chance = new int[10]; Gameplay.Tier4Chance = new int[10]; Gameplay.Tier5Chance = new int[10];
        AI.Tier2Chance = new int[10]; AI.Tier3Chance = new int[10]; AI.Tier4Chance = new int[10]; AI.Tier5Chance = new int[10];
        // The opponent chooses its favourites from these short lists.
        AI.AllRaces = new[] { "Human", "Elf", "Orc" };
        AI.AllClasses = new[] { "Knight", "Hunter", "Warrior" };
        AI.AllDemons = new[] { "Imp" };
        for (int i = 0; i < AI.FieldChess.Length; i++) AI.FieldChess[i] = 666;
        for (int i = 0; i < AI.ExtraChess.Length; i++) AI.ExtraChess[i] = 666;

        Field.Data = Data;
        Field.Bonuses = bonuses;
        Field.PartsOnMerge = Make<ParticleSystem>("MergeParts");
        Field.Miss = Prefab("Miss");
        var rows = new Transform[7][];
        for (int r = 0; r < 7; r++)
        {
            rows[r] = new Transform[6];
            for (int c = 0; c < 6; c++)
            {
                rows[r][c] = Make<Transform>("Cell" + r + c);
                // Column c is at x = c. Rows 0-5 are at z = r, and row 6 (the bench) is at z -2.
                // For example, row 6, column 2 is at (2,0,-2).
                rows[r][c].position = new Vector3(c, 0, r == 6 ? -2 : r);
            }
        }
        (Field.Grids1, Field.Grids2, Field.Grids3, Field.Grids4, Field.Grids5, Field.Grids6, Field.GridsExtra) = (rows[0], rows[1], rows[2], rows[3], rows[4], rows[5], rows[6]);

        GameObject number = Prefab("Number", typeof(RectTransform), typeof(ShowSomeDamage), typeof(TMPro.TextMeshPro));
        GameObject bolt = Prefab("Bolt", typeof(MeshRenderer));
        // Every piece fires this one Bolt prefab. Its damage number uses the Number prefab, which
        // the fight also uses to show damage.
        Fill(bolt.AddComponent<ChessProjectile>(), 1).CritNum = number;
        GameObject toHero = Prefab("ToHero", typeof(MeshRenderer));
        Fill(toHero.AddComponent<ProjectileToHero>(), 1);
        (Fight.Gameplay, Fight.EnemyAI, Fight.Data, Fight.Rounds) = (Gameplay, AI, Data, Rounds);
        (Fight.ProjectileToHero, Fight.DamageShower) = (toHero, number);
        (Fight.TargetHero, Fight.TargetSkeleton) = (Make<Transform>("Hero"), Make<Transform>("Skeleton"));
        // Friendly and enemy prefabs are separate copies, so PrefabOf can change one side only, as
        // the armour test does.
        Creator.ChessPrefabs = Catalogue.Select(p => Piece(p.Name, bolt)).ToArray();
        Creator.EnemyPrefabs = Catalogue.Select(p => Piece(p.Name, bolt)).ToArray();

        // BtnIndex chooses the pack slot to buy. Tests set it before each press.
        Buy = Make<BtnBuyChess>("Buy", Make<RectTransform>("Offer", null, ui: true), ui: true);
        (Buy.Gameplay, Buy.MainPop) = (Gameplay, MainPop);
        Refresh = Fill(Make<RefreshBtn>("Refresh", null, ui: true), 1, known);
        BuyExp = Fill(Make<AddExp>("AddExp", null, ui: true), 1, known);
        StartBtn = Make<StartGameBtn>("Start", null, ui: true);
        (StartBtn.WelcomePop, StartBtn.GUI) = (GUI.WelcomePop, GUI);
        SettingsBtn = Fill(Make<GameSettingsBtn>("SettingsBtn"), 1, known);

        Arrow = Make<ArrowController>("Arrow");
        Add<SpriteRenderer>(Arrow);
        Arrow.Body = Make<SpriteRenderer>("Body", Arrow).transform;
        Arrow.Circ = Make<SpriteRenderer>("Circ", Arrow).transform;
        Arrow.MainCam = cam;
        Arrow.SellGrid = Make<Transform>("SellGrid");
        // The sell spot lies off the 6x6 board, at (8,0,-2). Dragging a piece onto it sells the
        // piece.
        Arrow.SellGrid.position = new Vector3(8, 0, -2);
        Fill(Arrow, 1, known).SourceChess = null;
    }

    GameObject Prefab(string name, params System.Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.parent = prefabs.transform;
        return go;
    }

    /// <summary>A piece prefab: tier 1 stats 100 Hp, 10 damage, a hit a second; its HP bar hidden.</summary>
    GameObject Piece(string name, GameObject bolt)
    {
        GameObject go = Prefab(name, typeof(ChessBase));
        var logic = go.AddComponent<ChessLogic>();
        (logic.Hp, logic.Damage, logic.AttackTime, logic.Projectile) = (100, 10, 1f, bolt);
        // The bar sits under a holder scaled to zero. The fight test checks that the holder
        // returns to scale one.
        var holder = Make<Transform>("Bar", go.transform);
        holder.localScale = Vector3.zero;
        logic.MyHp = Fill(Add<HpScript>(Make<Image>("Hp", holder, ui: true)), 1);
        return go;
    }

    protected ChessLogic PrefabOf(string name, bool enemy)
    {
        // Looks a prefab up by name. First throws if no prefab has that name.
        return (enemy ? Creator.EnemyPrefabs : Creator.ChessPrefabs).First(p => p.name == name).GetComponent<ChessLogic>();
    }

    protected Vector3 Cell(int r, int c) { return Field.Grids[r, c].position; }

    /// <summary>Puts a friendly piece on a cell as a merge or a new round does, then runs the
    /// board's checks as a move does.</summary>
    protected ChessLogic Place(int id, int r, int c, int tier = 1)
    {
        // The tier and friend flag are set before the piece is created. CheckSlots then recomputes
        // the bonuses, which the knight and card tests depend on.
        Field.Tiers[r, c] = tier;
        Field.Friends[r, c] = true;
        Field.CreateFriendsByCoordinates(id, r, c);
        Field.CheckSlots();
        return Field.Chess[r, c].GetComponent<ChessLogic>();
    }

    protected ChessLogic Foe(int id, int r, int c, int tier = 1)
    {
        // Creates an enemy piece without running CheckSlots. Tests call it themselves when bonuses
        // matter.
        Field.CreateEnemyByIndex(id, r, c, tier);
        return Field.Chess[r, c].GetComponent<ChessLogic>();
    }

    /// <summary>Presses on one point, drags to another for a frame and lets go.</summary>
    protected static void Drag(Vector3 from, Vector3 to)
    {
        Physics.Aim(from);
        Input.SetMouseButton(0, true);
        // A 0.02 second step after each of press, move and release lets the arrow see them in
        // separate frames. A drag that starts and ends on the same cell opens the piece's card.
        EngineHost.Step(0.02f);
        Physics.Aim(to);
        EngineHost.Step(0.02f);
        Input.SetMouseButton(0, false);
        EngineHost.Step(0.02f);
    }
}

public class ChessTests : ChessScene
{
    [Fact]
    public void RoundPaysIncomeAndPackThenTheFightLeadsToTheNext()
    {
        Build();
        Frames(0.1f);
        // Start hides the welcome popup (y 9999). After 3 seconds round 1 has begun with 11 gold.
        StartBtn.UpState();
        Assert.Equal(9999, GUI.WelcomePop.anchoredPosition.y);
        Frames(3f);
        Assert.Equal((1, 11), (Rounds.CurrentRound, Gameplay.Gold));
        Assert.All(Gameplay.ChessPack, id => Assert.InRange(id, 0, 2));
        Assert.Equal(Data.Name[Gameplay.ChessPack[0]], MainPop.Name1.text);
        Assert.Equal("Round 1", Banner.ThisText.text);
        Assert.Equal(0, GUI.FightBtn.GetComponent<RectTransform>().anchoredPosition.y);
        SettingsBtn.UpState();
        Assert.Equal((Vector2.zero, false), (GUI.SettingsPop.anchoredPosition, GUI.AllowControls));
        GUI.CloseSettings();
        Assert.Equal(9999, GUI.SettingsPop.anchoredPosition.x);

        // The fight: the opponent's one piece stands alone, hurts the hero by 1, the next round pays.
        Banner.BeginningOfFight();
        Frames(4f);
        Assert.Equal((2, 99, 24), (Rounds.CurrentRound, Gameplay.Hp, Gameplay.Gold));
        NoErrors();
    }

    [Fact]
    public void ShopBuysWhenGoldSufficesRerollsAndSellsExperience()
    {
        Build();
        Frames(3f);
        // Buying a Paladin (id 7, cost 4) takes gold from 11 to 7. It puts the piece on bench cell
        // (6,0), takes the pool for id 7 from 10 to 9 and hides offer slot 0.
        Gameplay.ChessPack[0] = 7;
        Buy.UpState();
        ChessLogic bought = Field.Chess[6, 0].GetComponent<ChessLogic>();
        Assert.Equal((7, 7, 1, false, "Dwarf"), (Gameplay.Gold, bought.ChessID, bought.Tier, bought.Enemy, bought.Race));
        Assert.Equal((9, 9999f), (Gameplay.ChessPool[7], MainPop.SlotsWrappers[0].anchoredPosition.y));
        BuyExp.UpState();
        BuyExp.UpState();
        Assert.Equal((2, 5, 3), (Gameplay.Gold, Gameplay.Exp, Gameplay.Level));
        Gameplay.ChessPack[1] = 8;
        Buy.BtnIndex = 1;
        // A Drake costs 5 but only 2 gold is left, so the purchase is refused and bench cell (6,1)
        // stays empty.
        Buy.UpState();
        Assert.Equal(2, Gameplay.Gold);
        Assert.Null(Field.Chess[6, 1]);
        // A reroll spends the last 2 gold and turns all five offer slots back on.
        Refresh.UpState();
        Assert.Equal(0, Gameplay.Gold);
        Assert.All(Gameplay.EnabledSlots, Assert.True);
        GUI.OpenMain();
        Assert.Equal(Vector2.zero, GUI.MainPop.anchoredPosition);
        Assert.Equal(Data.Name[Gameplay.ChessPack[4]], MainPop.Name5.text);
        NoErrors();
    }

    [Fact]
    public void PackFormsAtLevelZeroAndExperiencePassesTheTopThreshold()
    {
        Build();
        Frames(0.1f);
        Gameplay.Gold = 2;
        Refresh.UpState();
        Assert.All(Gameplay.ChessPack, id => Assert.InRange(id, 0, 2));
        (Gameplay.Gold, AI.Gold) = (100, 100);
        // Thirteen purchases on each side, which the asserts show end at 52 experience and level
        // 10 for both.
        for (int i = 0; i < 13; i++)
        {
            BuyExp.UpState();
            AI.TimeToLevelUp();
        }
        Frames(0.1f);
        Assert.Equal((52, 10, "Level 10"), (Gameplay.Exp, Gameplay.Level, Gameplay.T_Level.text));
        Assert.Equal((52, 10), (AI.Exp, AI.Level));
        NoErrors();
    }

    [Fact]
    public void ArrowMergesThreeOpensTheCardMovesAndSells()
    {
        Build();
        Frames(3f);
        for (int i = 0; i < 3; i++)
        {
            Gameplay.ChessPack[i] = 0;
            Buy.BtnIndex = i;
            // Three Footmen at cost 1 each take gold from 11 to 8. They go to bench cells (6,0),
            // (6,1) and (6,2).
            Buy.UpState();
        }
        // The third Footman dragged to row 0 completes a merge. One tier 2 piece with 200 Hp stays
        // at (0,0) and the other two are removed.
        for (int i = 0; i < 3; i++) Drag(Cell(6, i), Cell(0, i));
        ChessLogic merged = Field.Chess[0, 0].GetComponent<ChessLogic>();
        Assert.Equal((2, 200, 8), (merged.Tier, merged.Hp, Gameplay.Gold));
        Assert.True(Field.Chess[0, 1] == null && Field.Chess[0, 2] == null && Field.Chess[6, 0] == null);

        Drag(Cell(0, 0), Cell(0, 0));
        Assert.Equal((Vector2.zero, "Tier  2"), (GUI.ChessPop.anchoredPosition, Card.T_Tier.text));
        GUI.CloseAll();
        Drag(Cell(0, 0), Cell(2, 4));
        Assert.Same(merged.gameObject, Field.Chess[2, 4]);
        Assert.Equal(new Vector2(2, 4), merged.Coordinates);
        // Selling the tier 2 Footman takes gold from 8 to 11 and clears its cell and friend flag.
        Drag(Cell(2, 4), Arrow.SellGrid.position);
        Assert.Equal(11, Gameplay.Gold);
        Assert.True(merged == null && Field.Chess[2, 4] == null);
        Assert.False(Field.Friends[2, 4]);
        NoErrors();
    }

    [Fact]
    public void CardShowsEachBonusOnTheFieldItIsCountedOn()
    {
        Build();
        Frames(0.1f);
        Place(0, 0, 0);
        Place(3, 0, 1);
        ChessLogic witch = Place(5, 0, 2);
        Place(6, 0, 3);
        ChessLogic slayer = Place(4, 1, 0);
        GUI.OpenChess(slayer);
        // The Slayer's card shows two effect icons and then EmptySprite. The Witch's card shows
        // one icon and then EmptySprite.
        Assert.Equal(new[] { Data.Races_pics[7], Data.Classses_pics[1], Card.EmptySprite }, Card.ArrayOfEffectPics.Take(3).Select(i => i.sprite));
        GUI.OpenChess(witch);
        Assert.Equal(new[] { Data.Classses_pics[7], Card.EmptySprite }, Card.ArrayOfEffectPics.Take(2).Select(i => i.sprite));
        NoErrors();
    }

    [Fact]
    public void OpponentLevelsBuysItsFavouriteAndFieldsItOnItsHalf()
    {
        Build();
        Frames(0.1f);
        (AI.FavoriteRace, AI.SecondaryRace, AI.FavoriteClass, AI.SecondaryClass, AI.FavoriteDemon, AI.FavoriteRandom) = ("Elf", "-", "-", "-", "-", "-");
        for (int round = 1; round <= 4; round++) AI.PreRound(round);
        ChessLogic[] fielded = Enumerable.Range(0, 36).Where(k => Field.Enemies[k / 6, k % 6])
            .Select(k => Field.Chess[k / 6, k % 6].GetComponent<ChessLogic>()).ToArray();
        Assert.Equal(3, AI.Level);
        Assert.InRange(fielded.Length, 1, AI.Level);
        // The opponent fields its pieces only on rows 4 and above, and fields at most as many
        // pieces as its level.
        Assert.All(fielded, p => Assert.True(p.Enemy && p.ChessID == 1 && p.Coordinates.x >= 4));
        Assert.True(Gameplay.ChessPool[1] < 10);
        // Only the Archer's pool count has gone down; every other id still has 10.
        Assert.Equal(Gameplay.ChessPool.Sum(), 10 * Gameplay.ChessPool.Length - (10 - Gameplay.ChessPool[1]));

        GUI.OpenPlayers();
        Assert.Equal((Vector2.zero, "Player224"), (GUI.PlayersPop.anchoredPosition, PlayersList.T_Name[4].text));
        NoErrors();
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void HeroAtZeroHpEndsTheMatchWithItsPopup(bool playerWins)
    {
        // Five sweets are left before the match. Win or lose, two remain afterwards, and only a
        // win adds 3 to "Sweets".
        PlayerPrefs.SetInt("SweetsLeft", 5);
        Build();
        // Hp is set to zero before any frame runs, so the first round ends the match instead of
        // showing "Round 1".
        if (playerWins) AI.Hp = 0; else Gameplay.Hp = 0;
        Frames(2f);
        Assert.Equal(playerWins, GUI.WinPop.anchoredPosition == Vector2.zero);
        Assert.Equal(!playerWins, GUI.LoosePop.anchoredPosition == Vector2.zero);
        Assert.NotEqual("Round 1", Banner.ThisText.text);
        if (playerWins) GUI.Winner(); else GUI.ExitToMainMenu();
        Assert.Equal((playerWins ? 3 : 0, 2), (PlayerPrefs.GetInt("Sweets"), PlayerPrefs.GetInt("SweetsLeft")));
        // Both buttons leave the chess scene for the "Menu" scene.
        Assert.Equal("Menu", ActiveScene);
    }
}
