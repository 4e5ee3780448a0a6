/*
 * Fills an info panel for a resource place: given a tool index, it shows the place title, the
 * tool's sprite, its name and approximate time, and the loot icons with their amount ranges.
 * ResourceType chooses the case. Only "Grass" fills tool and loot details, "Wood" and "Stone" set
 * just the title, and any other value changes nothing but ToolIndex.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ResourcePlaceController : MonoBehaviour
{
    public string ResourceType;
    public int ToolIndex;
    public int SecondsToAutoOff;

    public int[] Loot;
    public int[] LootCount;
    /// <summary>
    /// Seconds per tool, indexed like ToolsSprites and ToolNames. All three need an entry for every
    /// index passed to Refresh.
    /// </summary>
    public int[] ToolTimers;

    public Image ToolImage, LootImage1, LootImage2, LootImage3, TitleImage;
    public TextMeshProUGUI ToolNameField, TimeField, LootCountField1, LootCountField2, LootCountField3;

    public Sprite[] TitleSprites;
    public Sprite[] ToolsSprites;
    public Sprite[] LootSprites;
    public Sprite EmptySprite;

    public string[] ToolNames;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Refresh(int Index)
    {
       
        // Stored before the switch, so it updates even for types that draw nothing else.
        ToolIndex = Index;

        switch (ResourceType)
        {
            case "Grass":
                TitleImage.sprite = TitleSprites[0];
                

                ToolImage.sprite = ToolsSprites[ToolIndex];



                ToolNameField.text = ToolNames[ToolIndex];
                TimeField.text = "~ " + ToolTimers[ToolIndex].ToString() + "s";

                // Loot rows for tools 0, 1 and 2 use fixed ranges written here, not Loot or
                // LootCount, and unused rows get EmptySprite and empty text. For any other index,
                // the previous loot rows stay.
                if (ToolIndex == 0)
                {
                    LootImage1.sprite = LootSprites[0];
                    LootImage2.sprite = EmptySprite;
                    LootImage3.sprite = EmptySprite;

                    LootCountField1.text = 1 + " - " + 2;
                    LootCountField2.text = "";
                    LootCountField3.text = "";
                }

                if (ToolIndex == 1)
                {
                    LootImage1.sprite = LootSprites[0];
                    LootImage2.sprite = LootSprites[1];
                    LootImage3.sprite = EmptySprite;

                    LootCountField1.text = 5 + " - " + 7;
                    LootCountField2.text = 1.ToString();
                    LootCountField3.text = "";
                }

                if (ToolIndex == 2)
                {
                    LootImage1.sprite = LootSprites[0];
                    LootImage2.sprite = LootSprites[1];
                    LootImage3.sprite = LootSprites[2];

                    LootCountField1.text = 60 + " - " + 75;
                    LootCountField2.text = 10 + " - " + 15;
                    LootCountField3.text = 1 + " - " + 2;
                }

                break;

            case "Wood":
                TitleImage.sprite = TitleSprites[1];
                break;

            case "Stone":
                TitleImage.sprite = TitleSprites[2];
                break;
        }
    }
}
