/*
 * Runs a timed gathering loop for one resource place. While IsWorking is set, a countdown fills
 * the craft button's progress shader. When it reaches zero, one tool use is spent and a roll
 * against the place's percentage in TimerControl.PlacesTimers decides whether drops from
 * ArrayOfProduction go into the shared InventoryData arrays. ResLootControl shows the result.
 * FormList then re-reads the tool placed in InventoryData.ResourcePlaces, restarts work if the
 * tool still has uses, and redraws the backpack; it relies on SprAndTitles, which Start caches.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class ResourceControl : MonoBehaviour
{
    public TextMeshProUGUI ToolText;
    public TextMeshProUGUI SucsessField;
    public int ToolIndex;
    public int PlaceIndex;
    public Image ToolPic;
    public Image Title;
    public Image CraftBtnBg;
    public InventoryData InvData;

    public RectTransform SuccessWrapper;

    public Sprite GrassTitle;
    public Sprite StoneTitle;
    public Sprite WoodTitle;
    public Sprite HandTool;

    public ToolSlotDrag ToolSlot;

    /// <summary>
    /// The first index is the tool item id, so ToolIndex must stay below 30. The middle index is a
    /// drop slot from 0 to 2. Entries left unset stay 0/0, meaning no drop.
    /// </summary>
    public int[,,] ArrayOfProduction = new int[30, 3, 2];// 30 полей с добычей, 3 поля на каждый тип предметов, и два вида данных по этим предметам: Айди и Кол-во выпадений

    public int[] GrassTools = new int[5];
    public int[] WoodTools = new int[5];
    public int[] StoneTools = new int[5];

    /// <summary>
    /// Seconds left in the current cycle, counting down from TimerProductionOriginal, which is also
    /// the divisor for the progress value.
    /// </summary>
    public float TimerProduction;
    public float TimerProductionOriginal;
    public bool IsWorking;

    public InventoryScreen Backpack;

    SpritesAndTitles SprAndTitles;
    
    public ResLootControl ResLoot;
    public AudioUiController AudioUiCtrl;

    private string unfocusedTime = DateTime.Now.ToString();

    // Start is called before the first frame update
    void Start()
    {
        TimerProduction = TimerProductionOriginal;
        SprAndTitles = InvData.GetComponent<SpritesAndTitles>();

        //------------ ТРАВА -------------

        ArrayOfProduction[12, 0, 0] = 1;
        ArrayOfProduction[12, 0, 1] = 3;

        ArrayOfProduction[12, 1, 0] = 18;
        ArrayOfProduction[12, 1, 1] = 1;

        ArrayOfProduction[15, 0, 0] = 1;
        ArrayOfProduction[15, 0, 1] = 7;

        ArrayOfProduction[15, 1, 0] = 17;
        ArrayOfProduction[15, 1, 1] = 1;

        ArrayOfProduction[15, 2, 0] = 18;
        ArrayOfProduction[15, 2, 1] = 1;

        //------------ ДЕРЕВО -------------

        ArrayOfProduction[10, 0, 0] = 2;
        ArrayOfProduction[10, 0, 1] = 3;

        ArrayOfProduction[13, 0, 0] = 2;
        ArrayOfProduction[13, 0, 1] = 10;

        ArrayOfProduction[11, 0, 0] = 3;
        ArrayOfProduction[11, 0, 1] = 2;

        ArrayOfProduction[11, 1, 0] = 4;
        ArrayOfProduction[11, 1, 1] = 1;

        //------------ КАМЕНЬ -------------

        ArrayOfProduction[14, 0, 0] = 3;
        ArrayOfProduction[14, 0, 1] = 6;

        ArrayOfProduction[14, 1, 0] = 4;
        ArrayOfProduction[14, 1, 1] = 5;

        CraftBtnBg.material.SetFloat("_Prograess", 0f);
    }

    public void ResetToolTimer()
    {
        TimerProduction = TimerProductionOriginal;
    }

    // Update is called once per frame
    void Update()
    {
        //Text
        if (InvData.GetComponent<TimerControl>().PlacesTimers[0, PlaceIndex] != 100f)
        {
            // The percentage is printed with two hand-built decimals: hundredths of 10 or more
            // print as they are, and smaller ones get a leading 0. So 87.5 gives 87 and 50,
            // printing "87.50%", while 42.0 gives 42 and 0, printing "42.00%".
            if (Mathf.Floor((InvData.GetComponent<TimerControl>().PlacesTimers[0, PlaceIndex] - Mathf.Floor(InvData.GetComponent<TimerControl>().PlacesTimers[0, PlaceIndex])) * 100f) > 9f)
            {
                SucsessField.text = Mathf.Floor(InvData.GetComponent<TimerControl>().PlacesTimers[0, PlaceIndex]).ToString() + "." + Mathf.Floor((InvData.GetComponent<TimerControl>().PlacesTimers[0, PlaceIndex] - Mathf.Floor(InvData.GetComponent<TimerControl>().PlacesTimers[0, PlaceIndex])) * 100f).ToString() + "%";
            } else
            {
                SucsessField.text = Mathf.Floor(InvData.GetComponent<TimerControl>().PlacesTimers[0, PlaceIndex]).ToString() + ".0" + Mathf.Floor((InvData.GetComponent<TimerControl>().PlacesTimers[0, PlaceIndex] - Mathf.Floor(InvData.GetComponent<TimerControl>().PlacesTimers[0, PlaceIndex])) * 100f).ToString() + "%";
            }
            
        } else
        {
            SucsessField.text = "100%";
        }

        //Progress bar
        if (IsWorking)
        {
            TimerProduction -= Time.deltaTime;
            // Fill fraction of the cycle: with an original of 5 s and 2 s left, 1 - 2/5 = 0.6.
            float prog = 1 - (TimerProduction / TimerProductionOriginal);
            CraftBtnBg.material.SetFloat("_Prograess", prog);

            if (TimerProduction <= 0f)
            {
                // The timer is reset first, so the next cycle starts full whether or not work
                // continues.
                ResetToolTimer();

                // A placed tool loses one use per cycle, and work stops when its uses reach 0.
                // With no tool (id 0), gathering stops after this single cycle.
                if (InvData.ResourcePlaces[PlaceIndex, 0] != 0)
                {
                    InvData.ResourcePlacesNums[PlaceIndex, 0] -= 1;

                    if (InvData.ResourcePlacesNums[PlaceIndex, 0] == 0)
                    {
                        IsWorking = false;
                    } else
                    {
                        IsWorking = true;
                    }
                }
                else IsWorking = false;

                AudioUiCtrl.Stop();
                // PlacesTimers holds a percentage, so 75 becomes a 0.75 chance to beat a random
                // number between 0 and 1.
                float BonusSucsess = InvData.GetComponent<TimerControl>().PlacesTimers[0, PlaceIndex]/100f;
                if (BonusSucsess > UnityEngine.Random.Range(0f, 1f))
                {
                    AddResource(0);
                    AddResource(1);
                    AddResource(2);
              
                    if (ToolIndex != 0)
                    {
                        // A tool shows its three drop slots. Bare hands show item PlaceIndex + 1,
                        // the same id that AddResource adds.
                        ResLoot.ShowLoot(ArrayOfProduction[ToolIndex, 0, 0], ArrayOfProduction[ToolIndex, 1, 0], ArrayOfProduction[ToolIndex, 2, 0]);
                    } else
                    {
                        ResLoot.ShowLoot(PlaceIndex + 1, 0, 0);
                    }
                    
                    // Each success lowers the place's chance by one point.
                    InvData.GetComponent<TimerControl>().PlacesTimers[0, PlaceIndex]--;
                } else
                {
                    // All-zero ids make ResLootControl show its fail icon.
                    ResLoot.ShowLoot(0, 0, 0);
                    AudioUiCtrl.ResourceFailPlay();
                }

                // FormList re-derives IsWorking, ToolIndex and the tool display from the inventory
                // after the use was spent.
                FormList();
            }
            
        } else
        {
            // While idle, the countdown is held at full and the fill is cleared, so a later start
            // always runs a complete cycle.
            TimerProduction = TimerProductionOriginal;
            CraftBtnBg.material.SetFloat("_Prograess", 0f);
        }
        
    }

    /// <summary>
    /// Adds slot k of the tool's drop table to the first inventory cell that already holds that
    /// item, or, if none does, to the first empty cell. If neither exists, the drop is lost. With
    /// bare hands, only k == 0 adds anything, one item at a time.
    /// </summary>
    void AddResource(int k)
    {
        if (ToolIndex == 0)
        {
            if (k == 0)
            {
                bool HasSameItem = Array.IndexOf(InvData.ArrayOfInventory, PlaceIndex + 1) >= 0;
                for (int i = 0; i < InvData.ArrayOfInventory.Length; i++)
                {
                    if ((InvData.ArrayOfInventory[i] == 0 && !HasSameItem) || InvData.ArrayOfInventory[i] == PlaceIndex+1)
                    {
                        InvData.ArrayOfInventory[i] = PlaceIndex + 1;
                        InvData.ArrayOfInventoryNums[i]++;
                        break;
                    }
                }
            }
                
        } else
        {
            // For an unused drop slot the id is 0, so this finds an empty cell, and the loop
            // writes id 0 with amount 0 into it, leaving the inventory unchanged.
            bool HasSameItem = Array.IndexOf(InvData.ArrayOfInventory, ArrayOfProduction[ToolIndex, k, 0]) >= 0;
            for (int i = 0; i < InvData.ArrayOfInventory.Length; i++)
            {
                if ((InvData.ArrayOfInventory[i] == 0 && !HasSameItem) || InvData.ArrayOfInventory[i] == ArrayOfProduction[ToolIndex, k, 0])
                {
                    InvData.ArrayOfInventory[i] = ArrayOfProduction[ToolIndex, k, 0];
                    InvData.ArrayOfInventoryNums[i] += ArrayOfProduction[ToolIndex, k, 1];
                    break;
                }

            }
        }
             
    }

    /// <summary>
    /// Returns true only when ToolToCheck appears in the list for this place: 0 uses GrassTools, 1
    /// uses WoodTools and 2 uses StoneTools. Any other PlaceIndex returns false.
    /// </summary>
    public bool CheckTool(int ToolToCheck)
    {
        bool IsSuitable = false;
        //Проверка на трава
        if (PlaceIndex == 0)
        {
            for (int i = 0; i < GrassTools.Length; i++)
            {
                if (ToolToCheck == GrassTools[i])
                {
                    IsSuitable = true;
                    break;
                }
            }
        }

        if (PlaceIndex == 1)
        {
            for (int i = 0; i < WoodTools.Length; i++)
            {
                if (ToolToCheck == WoodTools[i])
                {
                    IsSuitable = true;
                    break;
                }
            }
        }

        if (PlaceIndex == 2)
        {
            for (int i = 0; i < StoneTools.Length; i++)
            {
                if (ToolToCheck == StoneTools[i])
                {
                    IsSuitable = true;
                    break;
                }
            }
        }

        return IsSuitable;
    }

    //Показать рабочий инструмент
    public void FormList()
    {
        // Other PlaceIndex values leave the title as it is.
        if (PlaceIndex == 0) Title.sprite = GrassTitle;
        if (PlaceIndex == 1) Title.sprite = WoodTitle;
        if (PlaceIndex == 2) Title.sprite = StoneTitle;

        // The tool id picks its sprite. When the tool has no uses left, the else branch replaces
        // it with the hand picture and clears the place's slot.
        ToolPic.sprite = SprAndTitles.ItemSprites[InvData.ResourcePlaces[PlaceIndex, 0]];
        if (InvData.ResourcePlacesNums[PlaceIndex, 0] != 0)
        {
            ToolText.text = InvData.ResourcePlacesNums[PlaceIndex, 0].ToString();
            // Non-zero uses are what restart the gathering loop after each cycle in Update.
            IsWorking = true;
        } else
        {
            ToolPic.sprite = HandTool;
            InvData.ResourcePlaces[PlaceIndex, 0] = 0;
            ToolIndex = 0;
            ToolText.text = "";
        }
        // Read back after the else branch, so an emptied slot yields 0, and ToolSlot and the
        // backpack redraw with bare hands.
        ToolIndex = InvData.ResourcePlaces[PlaceIndex, 0];
        ToolSlot.Index = ToolIndex;
        Backpack.FormList();
    }

    
}
