/*
 * Shop slot button: pressing shrinks its parent to 85% of its starting scale. Releasing restores
 * the scale and buys the unit in slot BtnIndex, if the board has a free slot and CheckGold passes.
 */
using UnityEngine;

public class BtnBuyChess : MonoBehaviour
{
    private float StartScale;
    public ChessGameplay Gameplay;
    public MainPopVidget MainPop;

    public int BtnIndex;

    void Start()
    {
        StartScale = transform.parent.GetComponent<RectTransform>().localScale.x;
    }

    public void DownState ()
    {
        transform.parent.GetComponent<RectTransform>().localScale = new Vector3(StartScale * 0.85f, StartScale * 0.85f, 1f);
    }

    public void UpState()
    {
        transform.parent.GetComponent<RectTransform>().localScale = new Vector3(StartScale * 1f, StartScale * 1f, 1f);

        if (Gameplay.Field.CheckEmptySlots() == true)
        {
            if (Gameplay.CheckGold(BtnIndex))
            {
                // Gold is taken, the unit is created, its pool count is lowered and the slot is
                // disabled, all before MainPop rebuilds, so the refreshed widget shows the
                // purchase.
                Gameplay.MinusGold(BtnIndex);
                Gameplay.GetComponent<FieldData>().CreateChessByIndex(Gameplay.ChessPack[BtnIndex]);

                Gameplay.ChessPool[Gameplay.ChessPack[BtnIndex]]--;

                Gameplay.EnabledSlots[BtnIndex] = false;

                MainPop.FormVidget();
            }
        }
    }
}
