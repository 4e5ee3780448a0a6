/*
 * Plain data record for one item: type, rarity, descriptions, tool and jewelry kinds, durability,
 * quantity, three min/max ranges with chances, sprite and fuel, refined and cookable flags.
 */
using UnityEngine;

public class ItemClass
{
    public string Type;
    public string Rarity;

    public string Description1;
    public string Description2;

    public string TypeOfTool;
    public string TypeOfJuelry;

    public float DurabilityCurrent;
    public float DurabilityMax;

    public int Quantity;
    public int SimpleMin;
    public int SimpleMax;
    public int GoodChance;
    public int GoodMin;
    public int GoodMax;
    public int PerfectChance;
    public int PerfectMax;
    public int PerfectMin;

    public Sprite ItemSprite;

    public bool IsFuel;
    public bool IsRefined;
    public bool IsCookable;

    void Start()
    {

    }
}
