// SKELETON: declarations only, to be written.
using UnityEngine;

public class ChessData : MonoBehaviour
{
    public Sprite[] Abilities;
    public string[] Class1;
    public string[] ClassText;
    public Sprite[] Classses_pics;
    public Sprite[] ConcreteClass;
    public Sprite[] ConcreteRace;
    public int[] Cost;
    public string[] Name;
    public string[] Race1;
    public string[] RaceText;
    public Sprite[] Races_pics;
    public bool[] Ranged;
    public Sprite[] Sprite;
}
