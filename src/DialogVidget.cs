/*
 * Runs a staged NPC conversation in which a saved integer stage picks the body text, the button
 * label and the sizes of their boxes. A few stages advance only once the player holds a required
 * item or a saved flag is set. FormVidget is called each time the panel is shown or the stage
 * changes: it plays a small scale bounce, tries the quest gates at stages 4, 9 and 12, lays out
 * the panels, fills both texts through GetTexts and writes the stage back to PlayerPrefs.
 * GoToTheNextStage increments the stage and re-enters FormVidget, while CheckIfQuest consumes or
 * converts items held in AllSlots.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DialogVidget : MonoBehaviour
{
    /// <summary>
    /// Current dialog stage, stored under the same PlayerPrefs key by Start and FormVidget. Stages
    /// 0 to 14 have texts; from 15 on, the choice panel replaces the base popup.
    /// </summary>
    public int DialogPrograess;
    /// <summary>
    /// CheckIfQuest indexes the first 12 AllSlotsItems entries directly, so the inventory must hold
    /// at least that many.
    /// </summary>
    public AllSlotsData AllSlots;
    public TextMeshProUGUI BtnText;
    public TextMeshProUGUI BodyText;
    public RectTransform BtnRect;
    public RectTransform BasePop;
    public RectTransform Card;
    public RectTransform ChoosePop;

    /// <summary>
    /// Restores the saved stage (GetInt gives 0 when the key is absent) and sets the stage-0
    /// layout: BasePop at the origin, with ChoosePop and Card at x = 9999. FormVidget moves no
    /// panels at stage 0, so this layout stays until the stage reaches 1.
    /// </summary>
    void Start()
    {
        DialogPrograess = PlayerPrefs.GetInt("DialogPrograess");
        ChoosePop.anchoredPosition = new Vector3(9999, 0, 0);
        BasePop.anchoredPosition = new Vector3(0, 0, 0);
        Card.anchoredPosition = new Vector3(9999, 0, 0);
    }

    /// <summary>
    /// Second half of the bounce, run through OnComplete in FormVidget: scales back to 1 over 0.075
    /// s.
    /// </summary>
    public void FinishBounce()
    {
        GetComponent<RectTransform>().DOScale(new Vector3(1f, 1f, 1f), 0.075f).SetEase(Ease.InSine);
    }
        
    public void FormVidget()
    {
        // With FinishBounce chained on completion, the net effect is a 1 → 1.02 → 1 pulse lasting
        // 0.15 s.
        DOTween.Kill(this, false);
        GetComponent<RectTransform>().DOScale(new Vector3(1.02f, 1.02f, 1.02f), 0.075f).SetEase(Ease.OutSine).OnComplete(FinishBounce);
          
        // Each gate runs only when the stage matches and CheckIfQuest succeeds. GoToTheNextStage
        // re-enters FormVidget, so the inner call renders the next stage, and the outer call then
        // resumes with the incremented field. Example: at stage 4 with a pipe, the stage becomes
        // 5, the 9 and 12 tests fail, and the layout, texts and save below run again for stage 5
        // with the same result.
        if (DialogPrograess == 4 && CheckIfQuest(4))
        {
            GoToTheNextStage();
        }
        if (DialogPrograess == 9 && CheckIfQuest(9))
        {
            GoToTheNextStage();
        }
        // By the time these lines run, the inner call has already rendered stage 13. The lines
        // then clear the tip, reset LastTip and set UnlockedFarLocations.
        if (DialogPrograess == 12  && CheckIfQuest(12))
        {
            GoToTheNextStage();
            BtnRect.GetComponent<DialogNextBtn>().Tip.HideTip();
            PlayerPrefs.SetInt("LastTip", 0);
            PlayerPrefs.SetString("UnlockedFarLocations", "True");
        }
        // Runs on every FormVidget call while the stage is 14, so both keys are rewritten each
        // time the panel is shown at that stage.
        if (DialogPrograess == 14)
        {
            PlayerPrefs.SetString("TutorialEnchantTable", "True");
            PlayerPrefs.SetInt("LastTip", 0);
        }

        // The layout is cumulative. From stage 1, the popup and card sit side by side, and the
        // next block overrides both from 15 on. For example, stage 20 ends with BasePop at 9999,
        // ChoosePop at 240 and Card at -200.
        if (DialogPrograess >=1 )
        {
            BasePop.anchoredPosition = new Vector3(245, 0, 0);
            Card.anchoredPosition = new Vector3(-315, 0, 0);
        }
        if (DialogPrograess >= 15)
        {
            BasePop.anchoredPosition = new Vector3(9999, 0, 0);
            ChoosePop.anchoredPosition = new Vector3(240, 0, 0);
            Card.anchoredPosition = new Vector3(-200, 0, 0);
            BtnRect.GetComponent<DialogNextBtn>().Tip.HideTip();
            PlayerPrefs.SetInt("LastTip", 0);
        }

        // Each call also resizes its own rect: BasePop for the body and BtnRect for the button.
        // For stages past 14, both texts come back empty and the rects keep their previous sizes.
        BodyText.text = GetTexts(DialogPrograess, "Body");
        BtnText.text = GetTexts(DialogPrograess, "Btn");

        // Saved on every call, including the outer call after a gate advanced, so the stored value
        // matches the field after any advance.
        PlayerPrefs.SetInt("DialogPrograess", DialogPrograess);
    }
    /// <summary>
    /// Returns true when the current gate's quest is met, with side effects on the inventory and
    /// the tip. Index is tested only by the pipe gate. The soup and skeleton gates read the
    /// DialogPrograess field, which FormVidget has already matched to Index before calling.
    /// </summary>
    public bool CheckIfQuest(int Index)
    {
        bool WeHaveIt = false;
        if (Index == 4)
        {
            // Consumes the first "Pipe" in slots 0 to 11 by marking its Type Empty, then has
            // AllSlots compact empty slots, reset its static fields and redraw. The break means
            // only one pipe is taken; if none is found, the result stays false and the stage stays
            // at 4.
            for (int i = 0; i<12; i++)
            {
                if (AllSlots.AllSlotsItems[i].Description1 == "Pipe")
                {
                    AllSlots.AllSlotsItems[i].Type = "Empty";
                    AllSlots.CleanupEmptySlots();
                    AllSlots.StaticFieldsCleanup();
                    AllSlots.Refresh();
                    WeHaveIt = true;
                    BtnRect.GetComponent<DialogNextBtn>().Tip.HideTip();
                    break;
                }
            }
        }
        if (DialogPrograess == 9)
        {
            // Converts the first soup stack into bananas in place: Description1 is renamed and
            // Quantity becomes 2q + 3, so 1 soup gives 5 bananas and 2 give 7. The slot's Type is
            // left unchanged.
            for (int i = 0; i < 12; i++)
            {
                if (AllSlots.AllSlotsItems[i].Description1 == "Soup")
                {
                    AllSlots.AllSlotsItems[i].Description1 = "Bananas";
                    AllSlots.AllSlotsItems[i].Quantity *= 2;
                    AllSlots.AllSlotsItems[i].Quantity += 3;
                    AllSlots.StaticFieldsCleanup();
                    AllSlots.CleanupEmptySlots();
                    AllSlots.Refresh();
                    BtnRect.GetComponent<DialogNextBtn>().Tip.HideTip();
                    WeHaveIt = true;
                    break;
                }
            }
        }
        // This gate checks no inventory; it passes once the CheckedSkeletonInfo preference reads
        // "True".
        if (DialogPrograess ==12 && PlayerPrefs.GetString("CheckedSkeletonInfo") == "True")
        {
            WeHaveIt = true;
            BtnRect.GetComponent<DialogNextBtn>().Tip.HideTip();
        }

        return WeHaveIt;
    }
    /// <summary>
    /// Advances one stage and re-renders; FormVidget also saves the new stage.
    /// </summary>
    public void GoToTheNextStage()
    {
        DialogPrograess++;
        FormVidget();
    }
    /// <summary>
    /// "Body" selects the body branch, and any other value selects the button branch. The parameter
    /// hides the field of the same name. Each matched stage also resizes its rect: BasePop is 650
    /// wide with a per-stage height (for example 220 at stage 12 and 500 at stage 14), and BtnRect
    /// is 158 tall with a width for its label. Unmatched stages return an empty string and leave
    /// sizes unchanged.
    /// </summary>
    public string GetTexts(int DialogPrograess, string WhatExactly)
    {
        string BodyOrBtn = "";

        if (WhatExactly == "Body")
        {
            if (DialogPrograess == 0)
            {
                BasePop.sizeDelta = new Vector3(650, 386, 0);
                BodyOrBtn = "In front of you, next to the table with a glowing sphere, stays a goblin in mage clothes.<br><br>Deep within his own thoughts, he does not notice your presence.<br>Looks like he is trying to remember something, constantly muttering intelligible sounds.";
            }
            if (DialogPrograess == 1)
            {
                BasePop.sizeDelta = new Vector3(650, 444, 0);
                BodyOrBtn = "Hello, adventurer!<br>Seems like you have have good luck.<br>There was a rather deadly storm a few days ago, and I found you incapacitated on the beach. I even thought you were dead.<br>And yet here you are, not even a single scratch.<br><br>My name is Egorr, I have travelled here under an order from the Mage Guild.";
            }
            if (DialogPrograess == 2)
            {
                BasePop.sizeDelta = new Vector3(650, 470, 0);
                BodyOrBtn = "Unfortunately, I have no time to help you. <br><br>The Guild asked me to seek the unkown magic source within these lands.<br>I've been here for quite a while, and I’ve found no clues to where it may be. I can't leave this place empty handed.<br><br>But! If you help me, maybe it will speed up my research.";
            }
            if (DialogPrograess == 3)
            {
                BasePop.sizeDelta = new Vector3(650, 420, 0);
                BodyOrBtn = "I knew you would agree. There is nothing else to do on this island anyways.<br><br>So for starters, would you mind helping me find my pipe?<br>It's a special gift from a friend. I always carry it with me. But it seems like I dropped it somewhere here on the island.";
            }
            if (DialogPrograess == 4)
            {
                BasePop.sizeDelta = new Vector3(650, 260, 0);
                BodyOrBtn = "So did you found the pipe?<br>It should be somewhere here on the island.";
            }
            if (DialogPrograess == 5)
            {
                // Building this body text also stores PortalUnlocked, so the flag is written every
                // time stage 5 is rendered.
                BasePop.sizeDelta = new Vector3(650, 470, 0);
                PlayerPrefs.SetString("PortalUnlocked", "True");
                BodyOrBtn = "Oh, thank you! That one probably belonged to some dead sailor. I just found my pipe in the pocket. But you did well and that warrants a reward!<br><br>Here, take this ring.<br>It's magical ring. Rub it slightly, and you will open a small portal.<br>This ring is not so powerful, almost a toy. But it could get you to the nearby islands. ";
            }
            if (DialogPrograess == 6)
            {
                BasePop.sizeDelta = new Vector3(650, 386, 0);
                BodyOrBtn = "You may find some usefull things on the islands.<br><br>As I have heard, Lumber Island is full of mushrooms and fine wood. And on the Eagle Rock you will find an abandoned Iron Mine.<br><br>I also have another urgent task for you.";
            }
            if (DialogPrograess == 7)
            {
                BasePop.sizeDelta = new Vector3(650, 450, 0);
                BodyOrBtn = "You see, all I have to eat on this island are bananas.<br><br>And I have developed a deep hatred towards them. Would you help me and bring a nice bowl of soup?<br><br>I could conjure some soup myself, but it's better for me to focus on the research.";
            }
            if (DialogPrograess == 8)
            {
                BasePop.sizeDelta = new Vector3(650, 355, 0);
                BodyOrBtn = "Oh, almost forgot!<br>Take these primitive tools I found here on the island. It could help you, I guess.<br><br>You will find all the necessary materials on Timber Island, nearby.";
            }
            if (DialogPrograess == 9)
            {
                BasePop.sizeDelta = new Vector3(650, 260, 0);
                BodyOrBtn = "I am quite busy at the moment.<br>Though, it would be nice if you bring me some soup.";
            }
            if (DialogPrograess == 10)
            {
                BasePop.sizeDelta = new Vector3(650, 395, 0);
                BodyOrBtn = "I can smell it already! Nice, hot, delicious soup!<br>Many thanks, my friend!<br><br>You can take these bananas, I can't look at them anymore.<br><br>Now, I finally can focus on my work properly.";
            }
            if (DialogPrograess == 11)
            {
                BasePop.sizeDelta = new Vector3(650, 475, 0);
                BodyOrBtn = "What did you just say?<br>Undead, here? Hmmm, that's unexpected.<br><br>Can you do a little more research for me?<br>I know it could be dangerous, but the skeletons are definitely related to the artifact that I am indeed looking for.<br><br>You’ve done well so far, and I believe you can handle this.";
            }
            if (DialogPrograess == 12)
            {
                BasePop.sizeDelta = new Vector3(650, 220, 0);
                BodyOrBtn = "So, did you found any skeletons?";
            }
            if (DialogPrograess == 13)
            {
                BasePop.sizeDelta = new Vector3(650, 420, 0);
                BodyOrBtn = "Alright, you are back and seems like you are not injured.<br>What can you say about these skeletons?<br><br>... I see. Seems like the power that raises them is weak here.<br><br>We need to go deeper. Give me your portal ring.";
            }
            if (DialogPrograess == 14)
            {
                BasePop.sizeDelta = new Vector3(650, 500, 0);
                BodyOrBtn = "Here is your ring, now you can travel further.<br><br>I would recommend to clear the islands nearby and prepare some heling before you go to Darkwood or even Ruins.<br>Also you can use my Enchant Table to upgrade relics if you find any. Just add some magic essence.<br><br>If you find something interesting there,<br>just bring it to me. And try not to die too soon!";
            }
        }
        else
        {
            // Button widths grow with label length, from 400 for short labels to 780 for the
            // stage-1 question.
            if (DialogPrograess == 0)
            {
                BtnRect.sizeDelta = new Vector2(500, 158);
                BodyOrBtn = "Interrupt him";
            }
            if (DialogPrograess == 1)
            {
                BtnRect.sizeDelta = new Vector2(780, 158);
                BodyOrBtn = "Can you help me get to mainland?";
            }
            if (DialogPrograess == 2)
            {
                BtnRect.sizeDelta = new Vector2(500, 158);
                BodyOrBtn = "Why not";
            }
            if (DialogPrograess == 3)
            {
                BtnRect.sizeDelta = new Vector2(600, 158);
                BodyOrBtn ="Okay, I will find it";
            }
            if (DialogPrograess == 4)
            {
                BtnRect.sizeDelta = new Vector2(400, 158);
                BodyOrBtn = "Not yet";
            }
            if (DialogPrograess == 5)
            {
                BtnRect.sizeDelta = new Vector2(400, 158);
                BodyOrBtn = "Thanks";
            }
            if (DialogPrograess == 6)
            {
                BtnRect.sizeDelta = new Vector2(500, 158);
                BodyOrBtn = "Urgent task?";
            }
            if (DialogPrograess == 7)
            {
                BtnRect.sizeDelta = new Vector2(400, 158);
                BodyOrBtn = "Sure";
            }
            if (DialogPrograess == 8)
            {
                BtnRect.sizeDelta = new Vector2(400, 158);
                BodyOrBtn = "Okay";
            }
            if (DialogPrograess == 9)
            {
                BtnRect.sizeDelta = new Vector2(400, 158);
                BodyOrBtn = "Not yet";
            }
            if (DialogPrograess == 10)
            {
                BtnRect.sizeDelta = new Vector2(700, 158);
                BodyOrBtn = "I saw some skeletons...";
            }
            if (DialogPrograess == 11)
            {
                BtnRect.sizeDelta = new Vector2(400, 158);
                BodyOrBtn = "Sure";
            }
            if (DialogPrograess == 12)
            {
                BtnRect.sizeDelta = new Vector2(400, 158);
                BodyOrBtn = "Not yet";
            }
            if (DialogPrograess == 13)
            {
                BtnRect.sizeDelta = new Vector2(400, 158);
                BodyOrBtn = "Okay";
            }
            if (DialogPrograess == 14)
            {
                BtnRect.sizeDelta = new Vector2(500, 158);
                BodyOrBtn = "See you later";
            }
        }

        return BodyOrBtn;
    }
}
