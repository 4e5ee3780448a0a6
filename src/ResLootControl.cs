/*
 * Pops up to three looted item icons, or a fail icon when nothing dropped, as a staggered elastic
 * animation with a sound for each shown item, then shrinks them all away. ShowLoot is the entry
 * point. Only the first tween (Loot1 or Fail) calls OkayBack when it completes, and OkayBack hides
 * all four icons together after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class ResLootControl : MonoBehaviour
{

    public RectTransform Loot1;
    public RectTransform Loot2;
    public RectTransform Loot3;
    public RectTransform Fail;

    public SpritesAndTitles Data;
    public AudioUiController AudioUiCtrl;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// One, Two and Three are item ids used as indices into Data.ItemSprites, and 0 means no item
    /// in that slot. When One is 0, Fail is shown instead of Loot1.
    /// </summary>
    public void ShowLoot(int One, int Two, int Three)
    {
        // The panel shifts left as more icons appear, and the last matching case wins: only One
        // gives x 72, a non-zero Two gives 44, and a non-zero Three gives 6 even when Two is 0.
        GetComponent<RectTransform>().localPosition = new Vector3(72f, -405f, 0f);

        if (Two != 0)
        {
            GetComponent<RectTransform>().localPosition = new Vector3(44f, -405f, 0f);
        }

        if (Three != 0)
        {
            GetComponent<RectTransform>().localPosition = new Vector3(6f, -405f, 0f);
        }

        if (One != 0)
        {
            StartCoroutine(PlaySoundItem(0f));
            Loot1.DOScale(new Vector3(1f, 1f, 1f), 1f).OnComplete(OkayBack).SetEase(Ease.OutElastic);
        } else
        {
            Fail.DOScale(new Vector3(1f, 1f, 1f), 1f).OnComplete(OkayBack).SetEase(Ease.OutElastic);
        }

        

        Loot1.GetComponent<Image>().sprite = Data.ItemSprites[One];
        Loot2.GetComponent<Image>().sprite = Data.ItemSprites[Two];
        Loot3.GetComponent<Image>().sprite = Data.ItemSprites[Three];

        // Later icons pop in 0.3 s and 0.6 s after the first, each with its own delayed sound.
        if (Two != 0)
        {
            StartCoroutine(PlaySoundItem(0.3f));
            Loot2.DOScale(new Vector3(1f, 1f, 1f), 1f).SetDelay(0.3f).SetEase(Ease.OutElastic);
        }

        if (Three != 0)
        {
            StartCoroutine(PlaySoundItem(0.6f));
            Loot3.DOScale(new Vector3(1f, 1f, 1f), 1f).SetDelay(0.6f).SetEase(Ease.OutElastic);
        }
            
    }

    void OkayBack()
    {
        Loot1.DOScale(new Vector3(0f, 0f, 0f), 0.2f).SetDelay(0.5F);
        Loot2.DOScale(new Vector3(0f, 0f, 0f), 0.2f).SetDelay(0.5F); 
        Loot3.DOScale(new Vector3(0f, 0f, 0f), 0.2f).SetDelay(0.5F);
        Fail.DOScale(new Vector3(0f, 0f, 0f), 0.2f).SetDelay(0.5F);
    }

    IEnumerator PlaySoundItem(float Seconds)
    {
        yield return new WaitForSeconds(Seconds);
        Debug.Log("asd play");
        AudioUiCtrl.ItemPlay();
    }
}
