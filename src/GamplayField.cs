/*
 * Runs the fight phase of a round. PreRoundCopy snapshots rows 0 to 5 of the FieldData on the same
 * object, collects the ChessLogic of each enemy and ally into Enemies and Friends, and switches
 * them into fight mode. CheckIfFightOver ends the fight once one side has no living piece and
 * starts a new round through ChessRounds. Half a second later, Update calls CheckAliveHeroes,
 * where each surviving piece damages the opposing hero and leaves fight mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamplayField : MonoBehaviour
{
	public ChessGameplay Gameplay;
	public ChessEnemyAI EnemyAI;
    public ChessData Data;
	public int[,] RoundChess = new int[6,6];
	public bool[,] RoundEnemy = new bool[6,6];
	public bool[,] RoundFriends = new bool[6,6];
	public GameObject[,] ArrayOfFigures = new GameObject[6,6];
	private float AfterTimer = 0.5f;
	private bool AfterTimerOn;
	public ChessLogic[] Enemies, Friends;
    public ChessRounds Rounds;
    public GameObject ProjectileToHero, DamageShower;
    public Transform TargetHero,TargetSkeleton;
    void Start()
    {
        
    }
    /// <summary>
    /// A slot counts as alive while it is non-null; Unity's equality also treats a destroyed
    /// component as null, so destroyed pieces count as gone.
    /// </summary>
    public void CheckIfFightOver(){
    	bool _HasEnemies=false;
    	bool _HasAllies=false;
    	for(int i = 0; i<Enemies.Length;i++){
    		if(Enemies[i]!=null){
    			_HasEnemies = true;
    			break;
    		}
    	}
    	for(int i = 0; i<Friends.Length;i++){
    		if(Friends[i]!=null){
    			_HasAllies = true;
    			break;
    		}
    	}
    	if(!_HasEnemies){
    		Rounds.FightProcessing=false;
			Rounds.TimerT.GetComponent<RectTransform>().anchoredPosition = new Vector2(-666,0);
			Rounds.NewRound();
			AfterTimerOn = true;
			for(int i = 0; i<Friends.Length;i++){
				if(Friends[i]!=null){
					Friends[i].FightPhaze = false;
				}
    		}
    	}
    	if(!_HasAllies){
    		Rounds.FightProcessing=false;
			Rounds.TimerT.GetComponent<RectTransform>().anchoredPosition = new Vector2(-666,0);
			Rounds.NewRound();
			AfterTimerOn = true;
			for(int i = 0; i<Enemies.Length;i++){
				if(Enemies[i]!=null){
					Enemies[i].FightPhaze = false;
				}
    		}
    	}
    }
    /// <summary>
    /// AfterTimer counts down from 0.5 seconds; CheckAliveHeroes resets it to 0.5 and turns the
    /// countdown off.
    /// </summary>
    void Update(){
    	if(AfterTimerOn){
    		AfterTimer-=Time.deltaTime;
    		if(AfterTimer<=0){
    			CheckAliveHeroes();
    		}
    	}
    }
    void CheckAliveHeroes(){
    	AfterTimer=0.5f;
    	AfterTimerOn = false;
    	for(int i = 0;i<Enemies.Length;i++){
    		if(Enemies[i]!=null){
    			// Damage per survivor starts at 1, adds 1 above tier 1, adds 1 for cost 3 or more,
    			// and adds 1 more for cost 5. Example: tier 2 at cost 5 gives 4, and tier 1 at
    			// cost 3 gives 2.
    			int _Damage = 1;
    			if(Enemies[i].Tier>1)
    				_Damage++;
    			if(Data.Cost[Enemies[i].ChessID]>=3)
    				_Damage++;
    			if(Data.Cost[Enemies[i].ChessID]==5)
    				_Damage++;
    			GameObject _Shower = Instantiate(DamageShower);
    			_Shower.GetComponent<ShowSomeDamage>().Activate(_Damage.ToString(),Color.white,TargetHero.position);
				Gameplay.Hp-=_Damage;
    			GameObject _Projectile = Instantiate(ProjectileToHero);
    			_Projectile.transform.position = Enemies[i].transform.position;
    			_Projectile.GetComponent<ProjectileToHero>().FlyAndDamage(TargetHero);
    			Enemies[i].FightPhaze = false;
    		}
    	}
    	for(int i = 0;i<Friends.Length;i++){
    		if(Friends[i]!=null){
    			int _Damage = 1;
    			if(Friends[i].Tier>1)
    				_Damage++;
    			if(Data.Cost[Friends[i].ChessID]>=3)
    				_Damage++;
    			if(Data.Cost[Friends[i].ChessID]==5)
    				_Damage++;
    			GameObject _Shower = Instantiate(DamageShower);
    			_Shower.GetComponent<ShowSomeDamage>().Activate(_Damage.ToString(),Color.white,TargetSkeleton.position);
 			   EnemyAI.Hp-=_Damage;
 			   GameObject _Projectile = Instantiate(ProjectileToHero);
    			_Projectile.transform.position = Friends[i].transform.position;
    			Friends[i].FightPhaze = false;
    			_Projectile.GetComponent<ProjectileToHero>().FlyAndDamage(TargetSkeleton);
    		}
    	}
    }

    /// <summary>
    /// Copies are taken from rows 0 to 5 only. Each list holds ten pieces, filled in row-major
    /// order.
    /// </summary>
    public void PreRoundCopy(){
    	FieldData _Field = this.GetComponent<FieldData>();
		for(int i = 0; i<6; i++){
			for(int j = 0; j<6; j++){
				RoundChess[i,j] = 666;
				RoundEnemy[i,j] = false;
				RoundFriends[i,j] = false;
				ArrayOfFigures[i,j] = null;
				ArrayOfFigures[i,j] = _Field.Chess[i,j];
				RoundChess[i,j] = _Field.ArrayOfChess[i,j];
				RoundEnemy[i,j] = _Field.Enemies[i,j];
				RoundFriends[i,j] = _Field.Friends[i,j];
			}
		}
		Enemies = new ChessLogic[10];
		Friends = new ChessLogic[10];
		int _FriendCount = 0,_EnemyCount = 0;
		for(int i = 0; i<6; i++){
			for(int j =0 ; j<6; j++){
				if(_Field.Enemies[i,j]){
					Enemies[_EnemyCount] = _Field.Chess[i,j].GetComponent<ChessLogic>();
					_EnemyCount++;
				}
				if(_Field.Friends[i,j]){
					Friends[_FriendCount] = _Field.Chess[i,j].GetComponent<ChessLogic>();
					_FriendCount++;
				}
			}
		}
		for(int i = 0; i<_EnemyCount ; i++){
			Enemies[i].FightPhaze = true;
			Enemies[i].MyHp.OkShow();
		}
		for(int i = 0; i<_FriendCount ; i++){
			Friends[i].FightPhaze = true;
			Friends[i].MyHp.OkShow();
		}
    }
}
