/*
 * Builds and places one item tooltip for inventory slots. A caller passes a slot index to
 * FormTooltip, which moves the whole object above that slot. It then picks one of six panels by
 * the item's Type string and fills that panel's text from the slot's item record, plus values on
 * HeroAbilities for healing items and relics. Panels are hidden by pushing them to local x 9999
 * and shown by putting them at the origin, so each branch sets all six. Any left mouse press
 * pushes the tooltip away and slides Wrapper back down, and Open slides it up.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class TooltipVidget:MonoBehaviour
{
	/// <summary>
	/// Header and body text for the Resource panel, which is ItemTooltip.
	/// </summary>
	public TMPro.TextMeshProUGUI ResHeader;
	public TMPro.TextMeshProUGUI ResBody;
	
	/// <summary>
	/// Weapon panel text. The three chance fields show split percentages worked out from GoodChance
	/// and PerfectChance, and the three damage fields show the Simple, Good and Perfect min-max
	/// ranges, in that order.
	/// </summary>
	public TMPro.TextMeshProUGUI WeaponHeader;
	public TMPro.TextMeshProUGUI WeaponChance1;
	public TMPro.TextMeshProUGUI WeaponChance2;
	public TMPro.TextMeshProUGUI WeaponChance3;
	public TMPro.TextMeshProUGUI WeaponDmg1;
	public TMPro.TextMeshProUGUI WeaponDmg2;
	public TMPro.TextMeshProUGUI WeaponDmg3;
	public TMPro.TextMeshProUGUI WeaponDurability;
	
	/// <summary>
	/// Tool panel text. Its durability line is always shown as a number, unlike the weapon's.
	/// </summary>
	public TMPro.TextMeshProUGUI ToolHeader;
	public TMPro.TextMeshProUGUI ToolBody;
	public TMPro.TextMeshProUGUI ToolDurability;
	
	/// <summary>
	/// Healing panel text. The body is filled only for the four food names checked in FormTooltip.
	/// </summary>
	public TMPro.TextMeshProUGUI HealingHeader;
	public TMPro.TextMeshProUGUI HealingBody;
	public TMPro.TextMeshProUGUI HealingCooldown;
	
	/// <summary>
	/// Filled for items whose Type is "QuestItem", which use the SkillTooltip panel.
	/// </summary>
	public TMPro.TextMeshProUGUI SkillHeader;
	public TMPro.TextMeshProUGUI SkillBody;
	
	/// <summary>
	/// Relic panel text: the name plus a rank numeral, the list of non-zero stat bonuses, and a
	/// fixed footer line.
	/// </summary>
	public TMPro.TextMeshProUGUI EssenceHeader;
	public TMPro.TextMeshProUGUI EssenceBody;
	public TMPro.TextMeshProUGUI EssenceNextLevel;
	
	/// <summary>
	/// Parent that Open and Close slide up and down on local Y with DOTween.
	/// </summary>
	public RectTransform Wrapper;
	
	/// <summary>
	/// The six mutually exclusive panels. FormTooltip places exactly one at the local origin and
	/// the other five at x 9999.
	/// </summary>
	public RectTransform ItemTooltip;
	public RectTransform WeaponTooltip;
	public RectTransform ToolTooltip;
	public RectTransform EssenceTooltip;
	public RectTransform HealingTooltip;
	public RectTransform SkillTooltip;
    /// <summary>
    /// Gives two collections read with the same slot index: AllSlots for slot positions and
    /// AllSlotsItems for the item record in each slot.
    /// </summary>
    public AllSlotsData AllSlots;
    public InventoryVidget Inventory;
    /// <summary>
    /// Holds the heal amounts for food items and the per-rank stat arrays read for relics.
    /// </summary>
    public AbilitiesController HeroAbilities;

	/// <summary>
	/// Moves the tooltip far along local x at startup, so nothing shows before the first
	/// FormTooltip call.
	/// </summary>
	void Start()
	{
		GetComponent<RectTransform>().localPosition = new Vector3(9999,0,0);
	}
	/// <summary>
	/// Any left mouse press dismisses the tooltip, including a press that lands on the tooltip
	/// itself.
	/// </summary>
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// Dismissal sets the world position here, while Start sets the local position. Both
			// push the object far along x.
			GetComponent<RectTransform>().position=new Vector3(9999f,0,0);
			Close ();
		}
	}

	/// <summary>
	/// Index must be valid for both AllSlots.AllSlots and AllSlotsItems. The tooltip is placed
	/// before the fallback below changes Index. As a result, an empty slot 40, 41 or 42 keeps the
	/// tooltip over that slot but shows the content of slot 45, 46 or 47.
	/// </summary>
	public void FormTooltip(int Index)
	{
		// Copies the slot's world position onto the tooltip so that the next line can offset it in
		// local space.
		GetComponent<RectTransform>().position = new Vector3 (AllSlots.AllSlots[Index].position.x,AllSlots.AllSlots[Index].position.y,AllSlots.AllSlots[Index].position.z);
        // Raises the tooltip 90 units on local Y, in the parent's space, so it sits above the
        // hovered slot instead of on top of it.
        GetComponent<RectTransform>().localPosition = new Vector3(GetComponent<RectTransform>().localPosition.x, GetComponent<RectTransform>().localPosition.y+90, GetComponent<RectTransform>().localPosition.z);
		// Logs the item type of the slot as first requested, before any fallback remap.
		print (AllSlots.AllSlotsItems [Index].Type);
        // Each of slots 40, 41 and 42 falls back to a fixed partner five slots higher, but only
        // when the first slot is empty. If the partner is empty too, the "Empty" branch runs and
        // all panels are hidden.
        if(Index==40&&AllSlots.AllSlotsItems[Index].Type=="Empty")
        {
            Index = 45;
        }
        if (Index == 41 && AllSlots.AllSlotsItems[Index].Type == "Empty")
        {
            Index = 46;
        }
        if (Index == 42 && AllSlots.AllSlotsItems[Index].Type == "Empty")
        {
            Index = 47;
        }
		// The Type checks are separate ifs, not else-if. Only one matches because Type holds a
		// single string. A Type that matches none leaves the panels and text as the last call set
		// them.
		if (AllSlots.AllSlotsItems[Index].Type == "Weapon") 
		{
			ItemTooltip.localPosition = new Vector3 (9999,0,0);
			WeaponTooltip.localPosition = new Vector3 (0,0,0);
			SkillTooltip.localPosition = new Vector3 (9999,0,0);
			EssenceTooltip.localPosition = new Vector3 (9999,0,0);
			ToolTooltip.localPosition = new Vector3 (9999,0,0);
			HealingTooltip.localPosition = new Vector3 (9999,0,0);

			WeaponHeader.text = AllSlots.AllSlotsItems [Index].Description1;
			// GoodChance and PerfectChance act as cumulative thresholds, so the three shares are
			// GoodChance, PerfectChance minus GoodChance, and 100 minus PerfectChance. For
			// example, GoodChance 30 and PerfectChance 80 give 30%, 50% and 20%. The shares add to
			// 100 only when 0 ≤ GoodChance ≤ PerfectChance ≤ 100.
			WeaponChance1.text = AllSlots.AllSlotsItems [Index].GoodChance.ToString ()+"%";
			WeaponChance2.text = (AllSlots.AllSlotsItems [Index].PerfectChance - 
                AllSlots.AllSlotsItems [Index].GoodChance).ToString ()+"%";
			WeaponChance3.text = (100-AllSlots.AllSlotsItems [Index].PerfectChance).ToString ()+"%";
			WeaponDmg1.text = AllSlots.AllSlotsItems [Index].SimpleMin.ToString () + "-"+
				AllSlots.AllSlotsItems [Index].SimpleMax.ToString ();
			WeaponDmg2.text = AllSlots.AllSlotsItems [Index].GoodMin.ToString () + "-"+AllSlots.AllSlotsItems [Index].GoodMax.ToString ();
			WeaponDmg3.text = AllSlots.AllSlotsItems [Index].PerfectMin.ToString () + "-"+
                AllSlots.AllSlotsItems [Index].PerfectMax.ToString ();
            // A current durability of exactly 666 is shown as the word "Unbreakable" instead of a
            // number. Any other value, including 0 or negative, is printed as is.
            if (AllSlots.AllSlotsItems [Index].DurabilityCurrent == 666)
            {
                WeaponDurability.text = "Unbreakable";
            }
            else
            {
                WeaponDurability.text = "Durability:  " +
                    AllSlots.AllSlotsItems[Index].DurabilityCurrent.ToString();
            }
		}
		// Resources use the generic ItemTooltip panel: Description1 as header and Description2 as
		// body.
		if (AllSlots.AllSlotsItems [Index].Type == "Resource") 
		{
			ItemTooltip.localPosition = new Vector3 (0,0,0);
			WeaponTooltip.localPosition = new Vector3 (9999,0,0);
			SkillTooltip.localPosition = new Vector3 (9999,0,0);
			EssenceTooltip.localPosition = new Vector3 (9999,0,0);
			ToolTooltip.localPosition = new Vector3 (9999,0,0);
			HealingTooltip.localPosition = new Vector3 (9999,0,0);
			ResHeader.text = AllSlots.AllSlotsItems [Index].Description1;
			ResBody.text = AllSlots.AllSlotsItems [Index].Description2;
		}
		// Tools show both descriptions and always print durability as a number, with no 666
		// special case.
		if (AllSlots.AllSlotsItems [Index].Type == "Tool") 
		{
			ItemTooltip.localPosition = new Vector3 (9999,0,0);
			WeaponTooltip.localPosition = new Vector3 (9999,0,0);
			SkillTooltip.localPosition = new Vector3 (9999,0,0);
			EssenceTooltip.localPosition = new Vector3 (9999,0,0);
			ToolTooltip.localPosition = new Vector3 (0,0,0);
			HealingTooltip.localPosition = new Vector3 (9999,0,0);
			ToolHeader.text = AllSlots.AllSlotsItems [Index].Description1;
			ToolBody.text = AllSlots.AllSlotsItems [Index].Description2;
			ToolDurability.text = "Durability:  " +AllSlots.AllSlotsItems [Index].DurabilityCurrent.ToString();
		}
		// Quest items reuse the SkillTooltip panel and show their two descriptions.
		if (AllSlots.AllSlotsItems [Index].Type == "QuestItem") 
		{
			ItemTooltip.localPosition = new Vector3 (9999,0,0);
			WeaponTooltip.localPosition = new Vector3 (9999,0,0);
			SkillTooltip.localPosition = new Vector3 (0,0,0);
			EssenceTooltip.localPosition = new Vector3 (9999,0,0);
			ToolTooltip.localPosition = new Vector3 (9999,0,0);
			HealingTooltip.localPosition = new Vector3 (9999,0,0);
			SkillHeader.text = AllSlots.AllSlotsItems [Index].Description1;
			SkillBody.text = AllSlots.AllSlotsItems [Index].Description2;
		}
		// For healing items Description1 is both the header and the key that picks a heal value.
		if (AllSlots.AllSlotsItems [Index].Type == "Healing") 
		{
			ItemTooltip.localPosition = new Vector3 (9999,0,0);
			WeaponTooltip.localPosition = new Vector3 (9999,0,0);
			SkillTooltip.localPosition = new Vector3 (9999,0,0);
			EssenceTooltip.localPosition = new Vector3 (9999,0,0);
			ToolTooltip.localPosition = new Vector3 (9999,0,0);
			HealingTooltip.localPosition = new Vector3 (0,0,0);
			HealingHeader.text= AllSlots.AllSlotsItems [Index].Description1;
			// The food names are matched exactly, including case. A healing item with any other
			// name keeps whatever HealingBody text an earlier call left.
			if(AllSlots.AllSlotsItems [Index].Description1=="Jam")
			{
				HealingBody.text="Heals "+HeroAbilities.JamHealValue.ToString()+" hp";
			}
            if (AllSlots.AllSlotsItems[Index].Description1 == "Soup")
            {
                HealingBody.text = "Heals " + HeroAbilities.SoupHealValue.ToString() + " hp";
            }
            if (AllSlots.AllSlotsItems[Index].Description1 == "Bananas")
            {
                HealingBody.text = "Heals " + HeroAbilities.BananasHealValue.ToString() + " hp";
            }
            if (AllSlots.AllSlotsItems[Index].Description1 == "Berries")
            {
                HealingBody.text = "Heals " + HeroAbilities.BerriesHealValue.ToString() + " hp";
            }
		}
		// For relics Description1 names the relic and Description2 holds its rank as the text "1",
		// "2" or "3". Together they pick which HeroAbilities array supplies the bonuses.
		if (AllSlots.AllSlotsItems [Index].Type == "Relic") 
		{
			ItemTooltip.localPosition = new Vector3 (9999,0,0);
			WeaponTooltip.localPosition = new Vector3 (9999,0,0);
			SkillTooltip.localPosition = new Vector3 (9999,0,0);
			EssenceTooltip.localPosition = new Vector3 (0,0,0);
			ToolTooltip.localPosition = new Vector3 (9999,0,0);
			HealingTooltip.localPosition = new Vector3 (9999,0,0);
			// Any rank text other than "1", "2" or "3" leaves the numeral off the header. For
			// example, Description2 "2" turns a header of "Collar" into "Collar  II".
			string Rank = "";
			if(AllSlots.AllSlotsItems [Index].Description2=="1")
				Rank="  I";
			if(AllSlots.AllSlotsItems [Index].Description2=="2")
				Rank="  II";
			if(AllSlots.AllSlotsItems [Index].Description2=="3")
				Rank="  III";
			EssenceHeader.text = AllSlots.AllSlotsItems[Index].Description1+Rank;
			// Effect collects one line per non-zero bonus, each ending in a <br> tag that
			// TextMeshPro renders as a line break. If the name or rank matches no case below,
			// Effect stays empty and the body is blank.
			string Effect="";
			// Every relic array is read by fixed positions, so it needs at least ten entries.
			// Entries 2 to 4 are damage to Simple, Power and Tricky hits, 7 to 9 are the matching
			// protections, 5 and 6 are Power and Tricky hit chance, 0 is healing effect and 1 is
			// healing cooldown.
			if (AllSlots.AllSlotsItems [Index].Description1 == "Tambourine") 
			{
				
				// Lines are added in display order, not index order: damage, then protection, then
				// hit chance, then healing. A zero entry is skipped entirely. For example, an
				// array with entry 2 = 3 and entry 1 = 10 produces "+3 damage to Simple hits"
				// followed by "-10% healing cooldown".
				if (AllSlots.AllSlotsItems [Index].Description2 == "1") 
				{
					if (HeroAbilities.Tambourine1[2]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine1[2]+" damage to Simple hits<br>";
					if (HeroAbilities.Tambourine1[3]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine1[3]+" damage to Power hits<br>";
					if (HeroAbilities.Tambourine1[4]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine1[4]+" damage to Tricky hits<br>";
					if (HeroAbilities.Tambourine1[7]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine1[7]+" Simple protection<br>";
					if (HeroAbilities.Tambourine1[8]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine1[8]+" Power protection<br>";
					if (HeroAbilities.Tambourine1[9]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine1[9]+" Tricky protection<br>";
					if (HeroAbilities.Tambourine1[5]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine1[5]+"% Power hit chance<br>";
					if (HeroAbilities.Tambourine1[6]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine1[6]+"% Tricky hit chance<br>";
					if (HeroAbilities.Tambourine1[0]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine1[0]+"% healing effect<br>";
					// Healing cooldown is the only bonus printed with a minus sign. The stored
					// value is positive and is shown as a reduction.
					if (HeroAbilities.Tambourine1[1]!=0)
						Effect=Effect+"-"+HeroAbilities.Tambourine1[1]+"% healing cooldown<br>";
				}
				if (AllSlots.AllSlotsItems [Index].Description2 == "2") 
				{
					if (HeroAbilities.Tambourine2[2]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine2[2]+" damage to Simple hits<br>";
					if (HeroAbilities.Tambourine2[3]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine2[3]+" damage to Power hits<br>";
					if (HeroAbilities.Tambourine2[4]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine2[4]+" damage to Tricky hits<br>";
					if (HeroAbilities.Tambourine2[7]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine2[7]+" Simple protection<br>";
					if (HeroAbilities.Tambourine2[8]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine2[8]+" Power protection<br>";
					if (HeroAbilities.Tambourine2[9]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine2[9]+" Tricky protection<br>";
					if (HeroAbilities.Tambourine2[5]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine2[5]+"% Power hit chance<br>";
					if (HeroAbilities.Tambourine2[6]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine2[6]+"% Tricky hit chance<br>";
					if (HeroAbilities.Tambourine2[0]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine2[0]+"% healing effect<br>";
					if (HeroAbilities.Tambourine2[1]!=0)
						Effect=Effect+"-"+HeroAbilities.Tambourine2[1]+"% healing cooldown<br>";
				}
				if (AllSlots.AllSlotsItems [Index].Description2 == "3") 
				{
					if (HeroAbilities.Tambourine3[2]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine3[2]+" damage to Simple hits<br>";
					if (HeroAbilities.Tambourine3[3]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine3[3]+" damage to Power hits<br>";
					if (HeroAbilities.Tambourine3[4]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine3[4]+" damage to Tricky hits<br>";
					if (HeroAbilities.Tambourine3[7]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine3[7]+" Simple protection<br>";
					if (HeroAbilities.Tambourine3[8]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine3[8]+" Power protection<br>";
					if (HeroAbilities.Tambourine3[9]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine3[9]+" Tricky protection<br>";
					if (HeroAbilities.Tambourine3[5]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine3[5]+"% Power hit chance<br>";
					if (HeroAbilities.Tambourine3[6]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine3[6]+"% Tricky hit chance<br>";
					if (HeroAbilities.Tambourine3[0]!=0)
						Effect=Effect+"+"+HeroAbilities.Tambourine3[0]+"% healing effect<br>";
					if (HeroAbilities.Tambourine3[1]!=0)
						Effect=Effect+"-"+HeroAbilities.Tambourine3[1]+"% healing cooldown<br>";
				}
			}
			// Same layout and index order as the Tambourine block, read from the Collar arrays for
			// ranks 1 to 3.
			if (AllSlots.AllSlotsItems [Index].Description1 == "Collar") 
			{
				
				if (AllSlots.AllSlotsItems [Index].Description2 == "1") 
				{
					if (HeroAbilities.Collar1[2]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar1[2]+" damage to Simple hits<br>";
					if (HeroAbilities.Collar1[3]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar1[3]+" damage to Power hits<br>";
					if (HeroAbilities.Collar1[4]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar1[4]+" damage to Tricky hits<br>";
					if (HeroAbilities.Collar1[7]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar1[7]+" Simple protection<br>";
					if (HeroAbilities.Collar1[8]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar1[8]+" Power protection<br>";
					if (HeroAbilities.Collar1[9]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar1[9]+" Tricky protection<br>";
					if (HeroAbilities.Collar1[5]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar1[5]+"% Power hit chance<br>";
					if (HeroAbilities.Collar1[6]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar1[6]+"% Tricky hit chance<br>";
					if (HeroAbilities.Collar1[0]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar1[0]+"% healing effect<br>";
					if (HeroAbilities.Collar1[1]!=0)
						Effect=Effect+"-"+HeroAbilities.Collar1[1]+"% healing cooldown<br>";
				}
				if (AllSlots.AllSlotsItems [Index].Description2 == "2") 
				{
					if (HeroAbilities.Collar2[2]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar2[2]+" damage to Simple hits<br>";
					if (HeroAbilities.Collar2[3]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar2[3]+" damage to Power hits<br>";
					if (HeroAbilities.Collar2[4]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar2[4]+" damage to Tricky hits<br>";
					if (HeroAbilities.Collar2[7]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar2[7]+" Simple protection<br>";
					if (HeroAbilities.Collar2[8]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar2[8]+" Power protection<br>";
					if (HeroAbilities.Collar2[9]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar2[9]+" Tricky protection<br>";
					if (HeroAbilities.Collar2[5]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar2[5]+"% Power hit chance<br>";
					if (HeroAbilities.Collar2[6]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar2[6]+"% Tricky hit chance<br>";
					if (HeroAbilities.Collar2[0]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar2[0]+"% healing effect<br>";
					if (HeroAbilities.Collar2[1]!=0)
						Effect=Effect+"-"+HeroAbilities.Collar2[1]+"% healing cooldown<br>";
				}
				if (AllSlots.AllSlotsItems [Index].Description2 == "3") 
				{
					if (HeroAbilities.Collar3[2]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar3[2]+" damage to Simple hits<br>";
					if (HeroAbilities.Collar3[3]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar3[3]+" damage to Power hits<br>";
					if (HeroAbilities.Collar3[4]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar3[4]+" damage to Tricky hits<br>";
					if (HeroAbilities.Collar3[7]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar3[7]+" Simple protection<br>";
					if (HeroAbilities.Collar3[8]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar3[8]+" Power protection<br>";
					if (HeroAbilities.Collar3[9]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar3[9]+" Tricky protection<br>";
					if (HeroAbilities.Collar3[5]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar3[5]+"% Power hit chance<br>";
					if (HeroAbilities.Collar3[6]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar3[6]+"% Tricky hit chance<br>";
					if (HeroAbilities.Collar3[0]!=0)
						Effect=Effect+"+"+HeroAbilities.Collar3[0]+"% healing effect<br>";
					if (HeroAbilities.Collar3[1]!=0)
						Effect=Effect+"-"+HeroAbilities.Collar3[1]+"% healing cooldown<br>";
				}
			}
			// The name checked here is "Horseshoe", while the arrays read are HorseShoe1 to
			// HorseShoe3. The index order is the same as the other relics.
			if (AllSlots.AllSlotsItems [Index].Description1 == "Horseshoe") 
			{
				
				if (AllSlots.AllSlotsItems [Index].Description2 == "1") 
				{
					if (HeroAbilities.HorseShoe1[2]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe1[2]+" damage to Simple hits<br>";
					if (HeroAbilities.HorseShoe1[3]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe1[3]+" damage to Power hits<br>";
					if (HeroAbilities.HorseShoe1[4]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe1[4]+" damage to Tricky hits<br>";
					if (HeroAbilities.HorseShoe1[7]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe1[7]+" Simple protection<br>";
					if (HeroAbilities.HorseShoe1[8]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe1[8]+" Power protection<br>";
					if (HeroAbilities.HorseShoe1[9]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe1[9]+" Tricky protection<br>";
					if (HeroAbilities.HorseShoe1[5]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe1[5]+"% Power hit chance<br>";
					if (HeroAbilities.HorseShoe1[6]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe1[6]+"% Tricky hit chance<br>";
					if (HeroAbilities.HorseShoe1[0]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe1[0]+"% healing effect<br>";
					if (HeroAbilities.HorseShoe1[1]!=0)
						Effect=Effect+"-"+HeroAbilities.HorseShoe1[1]+"% healing cooldown<br>";
				}
				if (AllSlots.AllSlotsItems [Index].Description2 == "2") 
				{
					if (HeroAbilities.HorseShoe2[2]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe2[2]+" damage to Simple hits<br>";
					if (HeroAbilities.HorseShoe2[3]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe2[3]+" damage to Power hits<br>";
					if (HeroAbilities.HorseShoe2[4]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe2[4]+" damage to Tricky hits<br>";
					if (HeroAbilities.HorseShoe2[7]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe2[7]+" Simple protection<br>";
					if (HeroAbilities.HorseShoe2[8]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe2[8]+" Power protection<br>";
					if (HeroAbilities.HorseShoe2[9]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe2[9]+" Tricky protection<br>";
					if (HeroAbilities.HorseShoe2[5]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe2[5]+"% Power hit chance<br>";
					if (HeroAbilities.HorseShoe2[6]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe2[6]+"% Tricky hit chance<br>";
					if (HeroAbilities.HorseShoe2[0]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe2[0]+"% healing effect<br>";
					if (HeroAbilities.HorseShoe2[1]!=0)
						Effect=Effect+"-"+HeroAbilities.HorseShoe2[1]+"% healing cooldown<br>";
				}
				if (AllSlots.AllSlotsItems [Index].Description2 == "3") 
				{
					if (HeroAbilities.HorseShoe3[2]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe3[2]+" damage to Simple hits<br>";
					if (HeroAbilities.HorseShoe3[3]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe3[3]+" damage to Power hits<br>";
					if (HeroAbilities.HorseShoe3[4]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe3[4]+" damage to Tricky hits<br>";
					if (HeroAbilities.HorseShoe3[7]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe3[7]+" Simple protection<br>";
					if (HeroAbilities.HorseShoe3[8]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe3[8]+" Power protection<br>";
					if (HeroAbilities.HorseShoe3[9]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe3[9]+" Tricky protection<br>";
					if (HeroAbilities.HorseShoe3[5]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe3[5]+"% Power hit chance<br>";
					if (HeroAbilities.HorseShoe3[6]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe3[6]+"% Tricky hit chance<br>";
					if (HeroAbilities.HorseShoe3[0]!=0)
						Effect=Effect+"+"+HeroAbilities.HorseShoe3[0]+"% healing effect<br>";
					if (HeroAbilities.HorseShoe3[1]!=0)
						Effect=Effect+"-"+HeroAbilities.HorseShoe3[1]+"% healing cooldown<br>";
				}
			}
			// The body is written even when Effect is empty, which clears any text left from a
			// previous relic.
			EssenceBody.text = Effect;
			// Fixed footer for every relic, whatever its name or rank.
			EssenceNextLevel.text = "Works when equipped";
		}
		// An empty slot, including slot 45, 46 or 47 reached through the fallback, hides all six
		// panels. The tooltip object itself stays in place above the slot.
		if (AllSlots.AllSlotsItems [Index].Type == "Empty") 
		{
			ItemTooltip.localPosition = new Vector3 (9999,0,0);
			WeaponTooltip.localPosition = new Vector3 (9999,0,0);
			SkillTooltip.localPosition = new Vector3 (9999,0,0);
			EssenceTooltip.localPosition = new Vector3 (9999,0,0);
			ToolTooltip.localPosition = new Vector3 (9999,0,0);
			HealingTooltip.localPosition = new Vector3 (9999,0,0);
		}
	}

	/// <summary>
	/// Slides Wrapper up to local Y 30 over 0.2 seconds.
	/// </summary>
	public void Open()
	{
		Wrapper.DOLocalMoveY(30,0.2f);
	}

	/// <summary>
	/// Slides Wrapper back to local Y 0 over 0.1 seconds. Update calls this on every left mouse
	/// press, so a tween may start while an Open tween is still running.
	/// </summary>
	public void Close()
	{
		Wrapper.DOLocalMoveY(0,0.1f);
	}
}
