/*
 * Drives the round cycle: a fight phase with a 60 second countdown, then a delayed FinallyNewRound
 * that pays gold, prepares both sides and checks for a winner. Tweens that change nothing on this
 * transform serve as timers that call FirstRound and FinallyNewRound later. ReadyForNext lets only
 * one pending NewRound run until FinallyNewRound sets it again.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChessRounds : MonoBehaviour
{
    public int CurrentRound;
    public float FightTimer;
    public bool FightProcessing;
    public ChessEnemyAI Enemy;
    public MainPopVidget MainPop;
    public ChessGameplay Gameplay;
    public ChessGUI GUI;
    public RectTransform Extra;
    public ShowBegins Show;
    public GamplayField GameField;
    public FieldData FieldDat;
    public TextMeshProUGUI TimerT;
    bool ReadyForNext;
    // Start is called before the first frame update
    void Start()
    {
        CurrentRound= 0;
        FightProcessing = false;
        // A 0.01 second scale tween is used only to call FirstRound on completion.
        transform.DOScale(new Vector3(1,1,1), 0.01f).OnComplete(FirstRound);
    }

    // Update is called once per frame
    void Update()
    {
        // Space forces a new round at any time, but NewRound ignores it unless ReadyForNext is
        // set.
        if(Input.GetKeyDown(KeyCode.Space))
        {
            NewRound();
        }
        if(FightProcessing)
        {
            FightTimer -= Time.deltaTime;
            // When the 60 seconds set by FightPhazeStart run out, the fight ends and a new round
            // is requested.
            if(FightTimer <= 0)
            {
                FightProcessing= false;
                NewRound();
            }
            TimerT.text = Mathf.FloorToInt(FightTimer).ToString();
        }
    }

    public void FightPhazeStart()
    {
        GameField.PreRoundCopy();
        GUI.CloseAll();
        GUI.HideControls();
        GUI.AllowControls = false;
        FightProcessing = true;
        FightTimer = 60;
        TimerT.GetComponent<RectTransform>().anchoredPosition = new Vector2(86, -120);
        GameField.CheckIfFightOver();
    }

    public void FinallyNewRound()
    {
        ReadyForNext = true;
        TimerT.GetComponent<RectTransform>().anchoredPosition = new Vector2(-900, 0);
        Extra.anchoredPosition = new Vector2(50, 60);
        CurrentRound++;
        Enemy.PreRound(CurrentRound);
        FieldDat.PlayerPreRound();
        GUI.AllowControls = true;
        // Interest is one gold per ten held, at most five. Example: 98 gold in round 5 gains 5
        // interest and 5 round income to reach 108, is capped to 100, then gets 10, ending at 110.
        Gameplay.Gold += Mathf.Min(Mathf.FloorToInt(Gameplay.Gold/10),5);
        if (CurrentRound == 1) { Gameplay.Gold+= 1; }
        if (CurrentRound == 2) { Gameplay.Gold += 2; }
        if (CurrentRound == 3) { Gameplay.Gold += 3; }
        if (CurrentRound >= 4) { Gameplay.Gold += 5; }
        if (Gameplay.Gold >= 100) Gameplay.Gold = 100;
        Gameplay.Gold += 10;
        Gameplay.AddExp(1);
        Gameplay.FormPack();
        MainPop.FormVidget();
        bool PlayerAlive = false;
        bool EnemyAlive = false;
        // A hero whose health has run out to 0 or below has lost.
        if(Gameplay.Hp > 0)
        {
            PlayerAlive= true;
        }
        else
        {
            GUI.ShowLooser();
        }

        if (Enemy.Hp > 0)
        {
            EnemyAlive = true;
        }
        else
        {
            GUI.ShowWinner();
        }

        // The next round is shown only while both sides have health left.
        if (EnemyAlive && PlayerAlive)
        {
            Show.BeginningOfRound();
        }
    }

    public void NewRound()
    {
        if(ReadyForNext)
        {
            ReadyForNext = false;
            // A forced round also ends the fight's timer, so it cannot start another round later.
            FightProcessing = false;
            // Moving to the current x changes nothing; the tween only delays FinallyNewRound by
            // two seconds.
            transform.DOLocalMoveX(transform.localPosition.x, 2).OnComplete(FinallyNewRound);
        }
    }

    public void FirstRound()
    {
        // Same no-motion tween, delaying the first round by 1.5 seconds.
        transform.DOLocalMoveX(transform.localPosition.x, 1.5f).OnComplete(FinallyNewRound);
    }
}
