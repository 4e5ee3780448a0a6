/*
 * Keeps the board state for a grid of seven rows by six columns: piece objects, their ids, their
 * tiers, and whether each cell holds an ally or an enemy. Pieces are built through ChessCreator,
 * and their ChessLogic fields are set here. New allies go to the first free cell of row 6, which
 * every scan over rows 0 to 5 leaves out. CheckSlots gathers the allies of rows 0 to 5 into
 * FriendsParams, and MergeChess walks that list, fusing matching copies into one piece of a higher
 * tier. After every merge CheckSlots runs again, so the list is rebuilt and scanned from the start
 * until no merge happens.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FieldData : MonoBehaviour
{
	public int Slots;
	/// <summary>
	/// Indexed as [row, column]. Start fills rows 0 to 5 from Grids1 to Grids6 and row 6 from
	/// GridsExtra, and their positions are where pieces spawn.
	/// </summary>
	public Transform[,] Grids = new Transform[7,6];
	public GameObject[,] Chess = new GameObject[7,6];
	/// <summary>
	/// Tiers and ArrayOfChess hold 666 in a cell with no piece; CheckEmptySlots and the merge
	/// checks test for that value.
	/// </summary>
	public int[,] Tiers = new int[7,6];
	public bool[,] Enemies = new bool[7,6];
	public bool[,] Friends = new bool[7,6];
	public ChessData Data;
	public BonusesController Bonuses;
	/// <summary>
	/// Each entry is (row, column, piece id, tier) for one ally. CheckSlots replaces this array
	/// with a new one of twenty entries and fills it from index 0, so only the first Slots entries
	/// hold allies.
	/// </summary>
	public Vector4[] FriendsParams = new Vector4[10];
	public ParticleSystem PartsOnMerge;
	/// <summary>
	/// Piece id per cell, used as an index into the ChessData names; RecoverFriends rebuilds allies
	/// from it.
	/// </summary>
	public int[,] ArrayOfChess = new int[7,6];
	public GameObject Miss;
	public Transform[] Grids1,Grids2,Grids3,Grids4,Grids5,Grids6,GridsExtra;
    // Start is called before the first frame update
    void Start()
    {
    	// Every cell starts empty: id and tier are set to the 666 marker and both side flags are
    	// cleared.
    	for(int i = 0; i<7;i++){
    		for(int j = 0; j<6; j++){
    			ArrayOfChess[i,j] = 666;
    			Tiers[i,j] = 666;
    			Enemies[i,j] = false;
    			Friends[i,j] = false;
    		}
    	}
    	// Each of the seven Inspector arrays needs at least six transforms, one per column.
    	for(int i = 0;i<6;i++){
    		Grids[0,i] = Grids1[i];
    		Grids[1,i] = Grids2[i];
    		Grids[2,i] = Grids3[i];
    		Grids[3,i] = Grids4[i];
    		Grids[4,i] = Grids5[i];
    		Grids[5,i] = Grids6[i];
    		Grids[6,i] = GridsExtra[i];
    	}
    }

    /// <summary>
    /// Places a new tier 1 ally in the first column of row 6 whose Chess entry is null. If all six
    /// are taken, _EmptyIndex stays 666 and nothing is created. The name is looked up by
    /// _TotalIndex in ChessData on this object, and _TotalIndex is also stored as the piece id.
    /// </summary>
    public void CreateChessByIndex(int _TotalIndex){
    	string _Name = this.GetComponent<ChessData>().Name[_TotalIndex];
    	int _EmptyIndex = 666;
    	for(int i = 0; i<6;i++){
    		if(Chess[6,i] == null){
    			_EmptyIndex = i;
    			break;
    		}
    	}
    	if(_EmptyIndex!=666){
    		Chess[6,_EmptyIndex] = this.GetComponent<ChessCreator>().CreateChess(_Name,1,Grids[6,_EmptyIndex].position);
    		Tiers[6,_EmptyIndex] = 1;
    		Chess[6,_EmptyIndex].GetComponent<ChessLogic>().Coordinates 	= new Vector2(6,_EmptyIndex);
    		Chess[6,_EmptyIndex].GetComponent<ChessLogic>().Enemy 				= false;
    		Chess[6,_EmptyIndex].GetComponent<ChessLogic>().Tier 				= 1;
    		Chess[6,_EmptyIndex].GetComponent<ChessLogic>().ChessID 			= _TotalIndex;
    		Chess[6,_EmptyIndex].GetComponent<ChessLogic>().FieldDat 			= this;
    		Chess[6,_EmptyIndex].GetComponent<ChessLogic>().MissBlock		= Miss;
    		Chess[6,_EmptyIndex].GetComponent<ChessLogic>().InitilizeStats();
    		ArrayOfChess[6,_EmptyIndex] = _TotalIndex;

    		// CheckSlots, DestroyFriends and RecoverFriends only loop over rows 0 to 5, so this
    		// flag alone does not bring a row 6 piece into merges.
    		Friends[6,_EmptyIndex] = true;

    	}
    }
    /// <summary>
    /// Returns true when at least one column of row 6 still has the 666 id marker; it reads
    /// ArrayOfChess, whereas CreateChessByIndex reads Chess.
    /// </summary>
    public bool CheckEmptySlots(){
    	bool _Check = false;
    	for(int i = 0; i<6; i++){
    		if(ArrayOfChess[6,i]==666){
    			_Check = true;
    			break;
    		}
    	}
    	return _Check;
    }

    /// <summary>
    /// Rebuilds FriendsParams and Slots from the ally flags of rows 0 to 5 in row-major order. It
    /// then calls Bonuses.CheckStuff, merges, and calls Bonuses.CheckStuff again.
    /// </summary>
    public void CheckSlots(){
    	Slots = 0;
    	FriendsParams = new Vector4[20];
    	int _ParamIndex = 0;
    	for(int i = 0; i < 6; i++){
    		for(int j = 0; j < 6; j++){
    			if(Friends[i,j]){
    				FriendsParams[_ParamIndex] = new Vector4(i,j,ArrayOfChess[i,j],Tiers[i,j]);
    				Slots++;
    				_ParamIndex++;
    			}
    		}
    	}
    	Bonuses.CheckStuff();
    	MergeChess();
    	Bonuses.CheckStuff();
    	
    }

    /// <summary>
    /// For each listed ally, a three-copy merge is tried first. Then, if the piece now at that
    /// entry's cell is a Druid with DruidBonus1 or DruidBonus2, a two-copy merge of tier 1 or tier
    /// 2 copies is tried.
    /// </summary>
    void MergeChess(){
    	for(int i = 0 ; i<Slots;i++){
    		CheckIfThree(i);
    		Vector2 _Pos = new Vector2(FriendsParams[i].x,FriendsParams[i].y);
    		if(Chess[(int)_Pos.x,(int)_Pos.y].GetComponent<ChessLogic>().DruidBonus1 && Chess[(int)_Pos.x,(int)_Pos.y].GetComponent<ChessLogic>().Class =="Druid")
    		CheckIfTwoTierOne(i);

    		if(Chess[(int)_Pos.x,(int)_Pos.y].GetComponent<ChessLogic>().DruidBonus2 && Chess[(int)_Pos.x,(int)_Pos.y].GetComponent<ChessLogic>().Class =="Druid")
    		CheckIfTwoTierTwo(i);
    	}
    }

    /// <summary>
    /// Same scan as CheckIfThree, but it needs only two entries with the same id, both at tier 1.
    /// The scan starts at _index, so the first match is always _index itself. That entry keeps its
    /// cell and becomes tier 2, while the second match is marked 666 and its cell cleared. Both old
    /// objects are destroyed and a fresh one is built at the kept cell.
    /// </summary>
    void CheckIfTwoTierOne(int _index){
    	int _Quantity = 0;
    	int[] _DestroyedIndexes = new int[2];
    	_DestroyedIndexes[0] = 666;
    	_DestroyedIndexes[1] = 666;
    	if(FriendsParams[_index].z!=666){
    		for(int j = _index; j <= Slots; j++){
    			if(FriendsParams[j].z!=666){
    				if(FriendsParams[_index].z==FriendsParams[j].z){
    					if(FriendsParams[_index].w==1 && 1==FriendsParams[j].w){
			    			_DestroyedIndexes[_Quantity] = j;
			    			_Quantity++;
			    			if(_Quantity==2){
			    				FriendsParams[_DestroyedIndexes[0]].w++;
			    				FriendsParams[_DestroyedIndexes[1]].w = 666;
			    				FriendsParams[_DestroyedIndexes[1]].z = 666;
			    				Friends[(int)FriendsParams[_DestroyedIndexes[1]].x,(int)FriendsParams[_DestroyedIndexes[1]].y]    = false;
			    				ArrayOfChess[(int)FriendsParams[_DestroyedIndexes[1]].x,(int)FriendsParams[_DestroyedIndexes[1]].y] = 666;
			    				Destroy(Chess[(int)FriendsParams[_DestroyedIndexes[1]].x,(int)FriendsParams[_DestroyedIndexes[1]].y]);
			    				Destroy(Chess[(int)FriendsParams[_DestroyedIndexes[0]].x,(int)FriendsParams[_DestroyedIndexes[0]].y]);
			    				Chess[(int)FriendsParams[_DestroyedIndexes[0]].x,(int)FriendsParams[_DestroyedIndexes[0]].y] = null;
			    				Chess[(int)FriendsParams[_DestroyedIndexes[1]].x,(int)FriendsParams[_DestroyedIndexes[1]].y] = null;
			    				Tiers[(int)FriendsParams[_DestroyedIndexes[0]].x,(int)FriendsParams[_DestroyedIndexes[0]].y] = (int)FriendsParams[_DestroyedIndexes[0]].w;
			    				CreateFriendsByCoordinates((int)FriendsParams[_DestroyedIndexes[0]].z,(int)FriendsParams[_DestroyedIndexes[0]].x,(int)FriendsParams[_DestroyedIndexes[0]].y);
			    				PartsOnMerge.transform.position = Chess[(int)FriendsParams[_DestroyedIndexes[0]].x,(int)FriendsParams[_DestroyedIndexes[0]].y].transform.position;
			    				PartsOnMerge.Play();
			    				CheckSlots();
			    				break;
			    			}
			    		}
    				}
    			}
    		}
    	}
    }
   /// <summary>
   /// Works like CheckIfTwoTierOne, but both copies must be tier 2 and the kept one becomes tier 3.
   /// </summary>
   void CheckIfTwoTierTwo(int _index){
    	int _Quantity = 0;
    	int[] _DestroyedIndexes = new int[2];
    	_DestroyedIndexes[0] = 666;
    	_DestroyedIndexes[1] = 666;
    	if(FriendsParams[_index].z!=666){
    		for(int j = _index; j <= Slots; j++){
    			if(FriendsParams[j].z!=666){
    				if(FriendsParams[_index].z==FriendsParams[j].z){
    					if(FriendsParams[_index].w==2 && 2==FriendsParams[j].w){
			    			_DestroyedIndexes[_Quantity] = j;
			    			_Quantity++;
			    			if(_Quantity==2){
			    				FriendsParams[_DestroyedIndexes[0]].w++;
			    				FriendsParams[_DestroyedIndexes[1]].w = 666;
			    				FriendsParams[_DestroyedIndexes[1]].z = 666;
			    				Friends[(int)FriendsParams[_DestroyedIndexes[1]].x,(int)FriendsParams[_DestroyedIndexes[1]].y]    = false;
			    				ArrayOfChess[(int)FriendsParams[_DestroyedIndexes[1]].x,(int)FriendsParams[_DestroyedIndexes[1]].y] = 666;
			    				Destroy(Chess[(int)FriendsParams[_DestroyedIndexes[1]].x,(int)FriendsParams[_DestroyedIndexes[1]].y]);
			    				Destroy(Chess[(int)FriendsParams[_DestroyedIndexes[0]].x,(int)FriendsParams[_DestroyedIndexes[0]].y]);
			    				Chess[(int)FriendsParams[_DestroyedIndexes[0]].x,(int)FriendsParams[_DestroyedIndexes[0]].y] = null;
			    				Chess[(int)FriendsParams[_DestroyedIndexes[1]].x,(int)FriendsParams[_DestroyedIndexes[1]].y] = null;
			    				Tiers[(int)FriendsParams[_DestroyedIndexes[0]].x,(int)FriendsParams[_DestroyedIndexes[0]].y] = (int)FriendsParams[_DestroyedIndexes[0]].w;
			    				CreateFriendsByCoordinates((int)FriendsParams[_DestroyedIndexes[0]].z,(int)FriendsParams[_DestroyedIndexes[0]].x,(int)FriendsParams[_DestroyedIndexes[0]].y);
			    				PartsOnMerge.transform.position = Chess[(int)FriendsParams[_DestroyedIndexes[0]].x,(int)FriendsParams[_DestroyedIndexes[0]].y].transform.position;
			    				PartsOnMerge.Play();
			    				CheckSlots();
			    				break;
			    			}
			    		}
    				}
    			}
    		}
    	}
    }
    /// <summary>
    /// Looks for three entries, starting at _index, with the same id and tier; _index matches
    /// itself, so it is always the kept one. Example: entries 0, 2 and 5 all hold id 4 at tier 1.
    /// Entry 0 becomes tier 2. Entries 2 and 5 get 666 for id and tier and lose their ally flag and
    /// id. All three objects are destroyed, and one tier 2 piece is built at entry 0's cell.
    /// </summary>
    void CheckIfThree(int _index){
    	int _Quantity = 0;
    	int[] _DestroyedIndexes = new int[3];
    	_DestroyedIndexes[0] = 666;
    	_DestroyedIndexes[1] = 666;
    	_DestroyedIndexes[2] = 666;
    	if(FriendsParams[_index].z!=666){
    		for(int j = _index; j <= Slots; j++){
    			if(FriendsParams[j].z!=666){
    				if(FriendsParams[_index].z==FriendsParams[j].z){
    					if(FriendsParams[_index].w==FriendsParams[j].w){
			    			_DestroyedIndexes[_Quantity] = j;
			    			_Quantity++;
			    			if(_Quantity==3){
			    				FriendsParams[_DestroyedIndexes[0]].w++;
			    				FriendsParams[_DestroyedIndexes[1]].w = 666;
			    				FriendsParams[_DestroyedIndexes[2]].w = 666;
			    				FriendsParams[_DestroyedIndexes[1]].z = 666;
			    				FriendsParams[_DestroyedIndexes[2]].z = 666;
			    				Friends[(int)FriendsParams[_DestroyedIndexes[1]].x,(int)FriendsParams[_DestroyedIndexes[1]].y]    = false;
			    				Friends[(int)FriendsParams[_DestroyedIndexes[2]].x,(int)FriendsParams[_DestroyedIndexes[2]].y]    = false;
			    				ArrayOfChess[(int)FriendsParams[_DestroyedIndexes[1]].x,(int)FriendsParams[_DestroyedIndexes[1]].y] = 666;
			    				ArrayOfChess[(int)FriendsParams[_DestroyedIndexes[2]].x,(int)FriendsParams[_DestroyedIndexes[2]].y] = 666;
			    				Destroy(Chess[(int)FriendsParams[_DestroyedIndexes[1]].x,(int)FriendsParams[_DestroyedIndexes[1]].y]);
			    				Destroy(Chess[(int)FriendsParams[_DestroyedIndexes[2]].x,(int)FriendsParams[_DestroyedIndexes[2]].y]);
			    				Destroy(Chess[(int)FriendsParams[_DestroyedIndexes[0]].x,(int)FriendsParams[_DestroyedIndexes[0]].y]);
			    				Chess[(int)FriendsParams[_DestroyedIndexes[0]].x,(int)FriendsParams[_DestroyedIndexes[0]].y] = null;
			    				Chess[(int)FriendsParams[_DestroyedIndexes[1]].x,(int)FriendsParams[_DestroyedIndexes[1]].y] = null;
			    				Chess[(int)FriendsParams[_DestroyedIndexes[2]].x,(int)FriendsParams[_DestroyedIndexes[2]].y] = null;
			    				// Tiers must be written before CreateFriendsByCoordinates runs,
			    				// because that method reads the new tier from it.
			    				Tiers[(int)FriendsParams[_DestroyedIndexes[0]].x,(int)FriendsParams[_DestroyedIndexes[0]].y] = (int)FriendsParams[_DestroyedIndexes[0]].w;
			    				CreateFriendsByCoordinates((int)FriendsParams[_DestroyedIndexes[0]].z,(int)FriendsParams[_DestroyedIndexes[0]].x,(int)FriendsParams[_DestroyedIndexes[0]].y);
			    				PartsOnMerge.transform.position = Chess[(int)FriendsParams[_DestroyedIndexes[0]].x,(int)FriendsParams[_DestroyedIndexes[0]].y].transform.position;
			    				PartsOnMerge.Play();
			    				// The rescan rebuilds FriendsParams and merges again, so a fresh
			    				// tier 2 piece can fuse with two others into tier 3 in the same
			    				// call; the break then leaves this scan.
			    				CheckSlots();
			    				break;
			    			}
			    		}
    				}
    			}
    		}
    	}
    }

    /// <summary>
    /// Builds an ally at a given cell with the tier already stored in Tiers and records its id. It
    /// does not set the Friends flag, so callers keep that flag themselves.
    /// </summary>
    public void CreateFriendsByCoordinates(int _TotalIndex,int _x, int _y){
    	string _Name = this.GetComponent<ChessData>().Name[_TotalIndex];
    	Chess[_x,_y] = this.GetComponent<ChessCreator>().CreateChess(_Name,Tiers[_x,_y],Grids[_x,_y].position);
    	Chess[_x,_y].GetComponent<ChessLogic>().Coordinates 	= new Vector2(_x,_y);
    	Chess[_x,_y].GetComponent<ChessLogic>().MissBlock				= Miss;
    	Chess[_x,_y].GetComponent<ChessLogic>().Enemy 				= false;
    	Chess[_x,_y].GetComponent<ChessLogic>().Tier 				= Tiers[_x,_y];
    	Chess[_x,_y].GetComponent<ChessLogic>().ChessID 			= _TotalIndex;
    	Chess[_x,_y].GetComponent<ChessLogic>().FieldDat 			= this;
    	Chess[_x,_y].GetComponent<ChessLogic>().InitilizeStats();
    	ArrayOfChess[_x,_y] = _TotalIndex;
    }
    /// <summary>
    /// Builds an enemy at the given cell with the given tier, marks the cell in Enemies, and stores
    /// its id and tier; the Friends flag is left as it is.
    /// </summary>
    public void CreateEnemyByIndex(int _TotalIndex, int _x, int _y,int _Tier){
    	string _Name = this.GetComponent<ChessData>().Name[_TotalIndex];
    	Chess[_x,_y] = this.GetComponent<ChessCreator>().CreateEnemy(_Name,_Tier,Grids[_x,_y].position);
    	Tiers[_x,_y] = _Tier;
    	Chess[_x,_y].GetComponent<ChessLogic>().Coordinates 	= new Vector2(_x,_y);
    	Chess[_x,_y].GetComponent<ChessLogic>().Enemy 				= true;
    	Chess[_x,_y].GetComponent<ChessLogic>().ChessID 			= _TotalIndex;
    	Chess[_x,_y].GetComponent<ChessLogic>().FieldDat 			= this;
    	Chess[_x,_y].GetComponent<ChessLogic>().Tier = _Tier;
    	Chess[_x,_y].GetComponent<ChessLogic>().MissBlock				= Miss;
    	Chess[_x,_y].GetComponent<ChessLogic>().InitilizeStats();
    	Enemies[_x,_y] = true;
    	ArrayOfChess[_x,_y] = _TotalIndex;
    }

    /// <summary>
    /// Replaces every ally object in rows 0 to 5 with a fresh one rebuilt from its stored id and
    /// tier, then runs CheckSlots so merges and bonuses are applied again.
    /// </summary>
    public void PlayerPreRound(){
    	DestroyFriends();
    	RecoverFriends();
    	CheckSlots();
    }
    public void RecoverFriends(){
    	for(int i = 0; i<6;i++){
    		for(int j = 0; j<6; j++){
    			if(Friends[i,j]){
    				CreateFriendsByCoordinates(ArrayOfChess[i,j],i,j);
    			}
    		}
    	}
    }
    /// <summary>
    /// Only the objects are destroyed; Chess entries, flags, ids and tiers stay, which is what
    /// RecoverFriends needs to rebuild them.
    /// </summary>
    public void DestroyFriends(){
    	for(int i = 0; i<6;i++){
    		for(int j = 0; j<6; j++){
    			if(Friends[i,j]){
    				Destroy(Chess[i,j]);
    			}
    		}
    	}
    }
    /// <summary>
    /// Clears the enemy flag and Chess entry of each enemy cell in rows 0 to 5; the id and tier
    /// entries of those cells are left unchanged.
    /// </summary>
    public void DeleteAllEnemies(){
    	for(int i = 0; i<6;i++){
    		for(int j = 0; j<6; j++){
    			if(Enemies[i,j]){
    				Destroy(Chess[i,j]);
    				Enemies[i,j] = false;
    				Chess[i,j] = null;
    			}
    		}
    	}
    }
}
