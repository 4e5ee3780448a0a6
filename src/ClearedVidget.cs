/*
 * Tracks skeleton kills per island scene, stored in PlayerPrefs, and shows a counter banner on
 * each kill. The banner drops from anchored y 75 to -75 in 0.5 seconds, waits 1.5 seconds, then
 * rises back over 1 second.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class ClearedVidget : MonoBehaviour
{
    public TextMeshProUGUI SkeletonsLeft;
    public int SkeletonsKilledA;
    public int SkeletonsKilledB;
    string CurrentScene = "";
    void Start()
    {
        CurrentScene = SceneManager.GetActiveScene().name;
        GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 75, 0);
        SkeletonsKilledA = PlayerPrefs.GetInt("SkeletonsKilledA");
        SkeletonsKilledB = PlayerPrefs.GetInt("SkeletonsKilledB");
    }
    public void KilledSkeleton()
    {
        // Only scenes named IslandA and IslandB count kills; in any other scene the call does
        // nothing. The counter reads against totals of 20 and 30 respectively.
        if (CurrentScene == "IslandA")
        {
            GetComponent<RectTransform>().DOAnchorPosY(-75, 0.5f).OnComplete(Back);
            SkeletonsKilledA++;
            SkeletonsLeft.text = SkeletonsKilledA.ToString() + " / 20";
            SaveCleared();
        }
        if (CurrentScene == "IslandB")
        {
            GetComponent<RectTransform>().DOAnchorPosY(-75, 0.5f).OnComplete(Back);
            SkeletonsKilledB++;
            SkeletonsLeft.text = SkeletonsKilledB.ToString() + " / 30";
            SaveCleared();
        }
    }
    public void SaveCleared()
    {
        PlayerPrefs.SetInt("SkeletonsKilledA" ,SkeletonsKilledA);
        PlayerPrefs.SetInt("SkeletonsKilledB" ,SkeletonsKilledB);
    }
    public void Back()
    {
        GetComponent<RectTransform>().DOAnchorPosY(75, 1).SetDelay(1.5f);
    }
  
}
