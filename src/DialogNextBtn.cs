/*
 * Advances a scripted dialog when its button is released, branching on DialogV.DialogPrograess.
 * Ordinary stages simply move on, and at stage 6 three stone tools are placed into the inventory
 * first. Stages 3, 8 and 11 move on, close all open panels and show tips 1, 2 and 3, while stages
 * 4, 9 and 12 only close panels. Pressing scales the button to 95% of the size read in Start.
 */
using UnityEngine;

public class DialogNextBtn : MonoBehaviour
{
    Vector3 StartScale;
    public DialogVidget DialogV;
    public InteractionControl Interaction;
    public TipHandler Tip;
    // Start is called before the first frame update
    void Start()
    {
        StartScale = GetComponent<RectTransform>().localScale;
    }


    public void DownState()
    {
        GetComponent<RectTransform>().localScale = StartScale*0.95f;

    }
    public void UpState()
    {
        GetComponent<RectTransform>().localScale = StartScale;
        // Stages 3, 4, 8, 9, 11 and 12 are excluded here and handled in the else branch; any other
        // stage advances normally.
        if (DialogV.DialogPrograess != 4  &&DialogV.DialogPrograess != 3 && DialogV.DialogPrograess != 9 && DialogV.DialogPrograess != 8 && DialogV.DialogPrograess != 11 && DialogV.DialogPrograess != 12)
        {
            if (DialogV.DialogPrograess == 6)
            {
                // Each loop takes the first slot whose Type is "Empty" and sets it to "Tool", so
                // the three loops fill three different slots. With fewer than three free slots,
                // the later tools are not placed.
                for (int i = 0; i < 12; i++)
                {
                    if (DialogV.AllSlots.AllSlotsItems[i].Type == "Empty")
                    {
                        DialogV.AllSlots.AllSlotsItems[i].Description1 = "Stone Hatchet";
                        DialogV.AllSlots.AllSlotsItems[i].Type = "Tool";
                        DialogV.AllSlots.AllSlotsItems[i].DurabilityCurrent = 10;
                        break;
                    }
                }
                for (int i = 0; i < 12; i++)
                {
                    if (DialogV.AllSlots.AllSlotsItems[i].Type == "Empty")
                    {
                        DialogV.AllSlots.AllSlotsItems[i].Description1 = "Stone Picaxe";
                        DialogV.AllSlots.AllSlotsItems[i].Type = "Tool";
                        DialogV.AllSlots.AllSlotsItems[i].DurabilityCurrent = 10;
                        break;
                    }
                }
                for (int i = 0; i < 12; i++)
                {
                    if (DialogV.AllSlots.AllSlotsItems[i].Type == "Empty")
                    {
                        DialogV.AllSlots.AllSlotsItems[i].Description1 = "Stone Knife";
                        DialogV.AllSlots.AllSlotsItems[i].Type = "Tool";
                        DialogV.AllSlots.AllSlotsItems[i].DurabilityCurrent = 10;
                        break;
                    }
                }
                DialogV.AllSlots.StaticFieldsCleanup();
                DialogV.AllSlots.Refresh();
            }

            DialogV.GoToTheNextStage();
            // Checked after advancing, so reaching stage 12 this way also closes the panels.
            if (DialogV.DialogPrograess == 12)
            {
                Interaction.CloseAll();
            }
        }
        else
        {
            // These are separate ifs, so once GoToTheNextStage changes DialogPrograess, the later
            // checks test the new value.
            if(DialogV.DialogPrograess==3)
            {
                DialogV.GoToTheNextStage();
                Tip.ShowTip(1);
                Interaction.CloseAll();
            }
            if (DialogV.DialogPrograess == 4)
            {
                Interaction.CloseAll();
            }
            if(DialogV.DialogPrograess==8)
            {
                DialogV.GoToTheNextStage();
                Interaction.CloseAll();
                Tip.ShowTip(2);  
            }
            if (DialogV.DialogPrograess == 9)
            {
                Interaction.CloseAll();
            }
            if(DialogV.DialogPrograess==11)
            {
                DialogV.GoToTheNextStage();
                Interaction.CloseAll();
                Tip.ShowTip(3);
            }
            if (DialogV.DialogPrograess == 12)
            {
                Interaction.CloseAll();
            }
            if(DialogV.DialogPrograess==14)
            {
                Interaction.CloseAll();
            }
        }

    }
}
