/*
 * Shows one item's sprite and title, looked up by index in a SpritesAndTitles component on the
 * same object, and copies both indices into its two DropItem targets so they act on the same item.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class BackpackDetails : MonoBehaviour
{
    public Image ItemImg;
    public int Index;
    public int Index2;
    public TextMeshProUGUI Title;

    public DropItem Drop1;
    public DropItem Drop2;

    // Use this for initialization
    void Start()
    {

    }

    public void Refresh(int i,int j)
    {
        Index = i;
        Index2 = j;
        ItemImg.sprite = gameObject.GetComponent<SpritesAndTitles>().ItemSprites[Index];
        Title.text = gameObject.GetComponent<SpritesAndTitles>().ItemTitles[Index];
        Drop1.Index = Index;
        Drop2.Index = Index;
        Drop1.Index2 = Index2;
        Drop2.Index2 = Index2;
    }
}
