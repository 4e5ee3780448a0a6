/*
 * Fills five cards for the pieces in ChessPack; each card gets the piece's sprite, name, race and
 * class, and cost. Slot wrappers for enabled slots are placed at y -70, and disabled ones at y
 * 9999. Piece data comes from Data, and ChessPack is read from the ChessGameplay component on
 * Data's object rather than from the Gameplay field.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class MainPopVidget : MonoBehaviour
{
	public Image Hero1,Hero2,Hero3,Hero4,Hero5;
	public ChessData Data;
	public ChessGameplay Gameplay;
	public RectTransform[] SlotsWrappers;
	public TextMeshProUGUI Name1,Name2,Name3,Name4,Name5,ExtraText1,ExtraText2,ExtraText3,ExtraText4,ExtraText5,Cost1,Cost2,Cost3,Cost4,Cost5;
    void Start()
    {
        
    }
    public void FormVidget(){
    	// Gameplay.EnabledSlots needs at least as many entries as SlotsWrappers; each wrapper
    	// keeps its x, and only y changes.
    	for(int i = 0; i<SlotsWrappers.Length;i++){
    		if(Gameplay.EnabledSlots[i])
    			SlotsWrappers[i].anchoredPosition = new Vector2(SlotsWrappers[i].anchoredPosition.x,-70);
    		else
    			SlotsWrappers[i].anchoredPosition = new Vector2(SlotsWrappers[i].anchoredPosition.x,9999);
    	}
    	Hero1.sprite = Data.Sprite[Data.GetComponent<ChessGameplay>().ChessPack[0]];
    	Hero2.sprite = Data.Sprite[Data.GetComponent<ChessGameplay>().ChessPack[1]];
    	Hero3.sprite = Data.Sprite[Data.GetComponent<ChessGameplay>().ChessPack[2]];
    	Hero4.sprite = Data.Sprite[Data.GetComponent<ChessGameplay>().ChessPack[3]];
    	Hero5.sprite = Data.Sprite[Data.GetComponent<ChessGameplay>().ChessPack[4]];
    	// Colors are picked at index cost minus 1, so costs must run from 1 to 5; for example,
    	// cost 1 gives grey and cost 5 gives orange.
    	Color[] _Colors = new Color[5];
    	_Colors[0] = new Color(0.66f,0.66f,0.66f);
    	_Colors[1] = new Color(0.18f,0.45f,0.55f);
    	_Colors[2] = new Color(0.1f,0.16f,1);
    	_Colors[3] = new Color(1,0,0.7f);
    	_Colors[4] = new Color(1,0.43f,0);
    	Name1.text = Data.Name[Data.GetComponent<ChessGameplay>().ChessPack[0]];
    	Name2.text = Data.Name[Data.GetComponent<ChessGameplay>().ChessPack[1]];
    	Name3.text = Data.Name[Data.GetComponent<ChessGameplay>().ChessPack[2]];
    	Name4.text = Data.Name[Data.GetComponent<ChessGameplay>().ChessPack[3]];
    	Name5.text = Data.Name[Data.GetComponent<ChessGameplay>().ChessPack[4]];
    	// Race and class are joined by five spaces into one line.
    	ExtraText1.text = Data.Race1[Data.GetComponent<ChessGameplay>().ChessPack[0]]+"     "+Data.Class1[Data.GetComponent<ChessGameplay>().ChessPack[0]];
    	ExtraText2.text = Data.Race1[Data.GetComponent<ChessGameplay>().ChessPack[1]]+"     "+Data.Class1[Data.GetComponent<ChessGameplay>().ChessPack[1]];
    	ExtraText3.text = Data.Race1[Data.GetComponent<ChessGameplay>().ChessPack[2]]+"     "+Data.Class1[Data.GetComponent<ChessGameplay>().ChessPack[2]];
    	ExtraText4.text = Data.Race1[Data.GetComponent<ChessGameplay>().ChessPack[3]]+"     "+Data.Class1[Data.GetComponent<ChessGameplay>().ChessPack[3]];
    	ExtraText5.text = Data.Race1[Data.GetComponent<ChessGameplay>().ChessPack[4]]+"     "+Data.Class1[Data.GetComponent<ChessGameplay>().ChessPack[4]];
    	Name1.color = _Colors[Data.Cost[Data.GetComponent<ChessGameplay>().ChessPack[0]]-1];
    	Name2.color = _Colors[Data.Cost[Data.GetComponent<ChessGameplay>().ChessPack[1]]-1];
    	Name3.color = _Colors[Data.Cost[Data.GetComponent<ChessGameplay>().ChessPack[2]]-1];
    	Name4.color = _Colors[Data.Cost[Data.GetComponent<ChessGameplay>().ChessPack[3]]-1];
    	Name5.color = _Colors[Data.Cost[Data.GetComponent<ChessGameplay>().ChessPack[4]]-1];

    	// Cost text is the number followed by a dollar sign, so 3 becomes "3$", and it gets the
    	// same color as the name.
    	Cost1.text = Data.Cost[Data.GetComponent<ChessGameplay>().ChessPack[0]].ToString()+"$";
    	Cost2.text = Data.Cost[Data.GetComponent<ChessGameplay>().ChessPack[1]].ToString()+"$";
    	Cost3.text = Data.Cost[Data.GetComponent<ChessGameplay>().ChessPack[2]].ToString()+"$";
    	Cost4.text = Data.Cost[Data.GetComponent<ChessGameplay>().ChessPack[3]].ToString()+"$";
    	Cost5.text = Data.Cost[Data.GetComponent<ChessGameplay>().ChessPack[4]].ToString()+"$";
    	Cost1.color = _Colors[Data.Cost[Data.GetComponent<ChessGameplay>().ChessPack[0]]-1];
    	Cost2.color = _Colors[Data.Cost[Data.GetComponent<ChessGameplay>().ChessPack[1]]-1];
    	Cost3.color = _Colors[Data.Cost[Data.GetComponent<ChessGameplay>().ChessPack[2]]-1];
    	Cost4.color = _Colors[Data.Cost[Data.GetComponent<ChessGameplay>().ChessPack[3]]-1];
    	Cost5.color = _Colors[Data.Cost[Data.GetComponent<ChessGameplay>().ChessPack[4]]-1];
    }
}
