/*
 * Lets the player drag pieces on a 7-by-6 board, drawing an arrow from the picked cell to the
 * cursor. A press records the occupied cell under the raycast hit. While the button is held, the
 * arrow follows the cursor. On release, the piece moves to an allowed empty cell, is sold at the
 * sell grid, or opens in the GUI if the pointer barely moved. Moves and sales update Field's
 * per-cell arrays together and then call Field.CheckSlots.
 */
using UnityEngine;

using UnityEngine.UI;

using DG.Tweening;
using TMPro;
public class ArrowController : MonoBehaviour {

	public Vector3 Target;
	public Vector3 Source;
    public Camera MainCam;
    public FieldData Field;

    public GameObject SourceChess;

    private SpriteRenderer Rend1;
    private SpriteRenderer Rend2;
    private SpriteRenderer Rend3;

    public Transform Body;
    public Transform Circ;

	public bool FoundChess;

    private Vector2 SourceID;

    public Transform SellGrid;

    public ChessGUI GUI;

    /// <summary>
    /// Raycast hit at press time, compared on release to tell a tap from a drag.
    /// </summary>
    private Vector3 OriginalPoint;

    public ParticleSystem PartsSell;

    // Use this for initialization
    void Start () {
        Rend1 = GetComponent<SpriteRenderer>();
        Rend2 = transform.GetChild(0).GetComponent<SpriteRenderer>();
        Rend3 = transform.GetChild(1).GetComponent<SpriteRenderer>();
        transform.position = new Vector3(9999, 0, 0);
    }

    // Update is called once per frame
    void Update () {
         if (GUI.AllowControls)
        {
            if (Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;

                Physics.Raycast (MainCam.ScreenPointToRay (Input.mousePosition), out hit);

                for (int g = 0; g < 7; g++)
                {
                    for (int h = 0; h < 6; h++)
                    {
                        // A cell counts as under the cursor when its centre lies within 0.33 units
                        // of the hit point; the break leaves only the inner h loop.
                        if (Vector3.Distance(Field.Grids[g, h].position, hit.point) < 0.33f)
                        {
                            if (Field.Chess[g, h] != null)
                            {
                                Source = Field.Grids[g, h].position;
                                SourceChess = Field.Chess[g, h];
                                SourceID = new Vector2(g, h);
                                FoundChess = true;
                                OriginalPoint = hit.point;
                                break;
                            }
                            else
                            {
                                FoundChess = false;
                                Source = new Vector3(9999, 0, 0);
                            }
                            
                        }
                    }
                }
            }


            if (Input.GetMouseButtonUp(0))
            {
                // Cells flagged in Field.Enemies can be neither moved nor sold.
                if (!Field.Enemies[(int)SourceID.x, (int)SourceID.y])
                {
                    for (int g = 0; g < 7; g++)
                    {
                        for (int h = 0; h < 6; h++)
                        {
                            // Only g values 0, 1, 2 and 6 accept a dropped piece.
                            if (g != 3 && g != 4 && g != 5)
                            {
                                if (Vector3.Distance(Field.Grids[g, h].position, transform.position) < 0.33f)
                                {
                                    if (Field.Chess[g, h] == null)
                                    {
                                        if (SourceChess != null)
                                        {
                                            Target = Field.Grids[g, h].position;
                                            Vector3 move = Target - SourceChess.transform.position;
                                            // The two blendable tweens add together: a 0.5 s slide
                                            // to the target plus a 0.3-unit rise that yoyos back
                                            // over 0.25 s each way, giving a hop.
                                            SourceChess.transform.DOBlendableMoveBy(move, 0.5f, false);
                                            SourceChess.transform.DOBlendableMoveBy(new Vector3(0, 0.3f, 0), 0.25f).SetLoops(2, LoopType.Yoyo);

                                            SourceChess.GetComponent<ChessLogic>().Coordinates = new Vector2(g, h);

                                            // Chess, Friends, Tiers and ArrayOfChess all move the
                                            // piece from source to target together; the vacated
                                            // cell gets 666, the same value the sell path writes.
                                            Field.Chess[g, h] = SourceChess;
                                            // Clearing SourceChess also stops the tap check below
                                            // from opening the panel after a successful move.
                                            SourceChess = null;

                                            Field.Chess[(int)SourceID.x, (int)SourceID.y] = null;

                                            Field.Friends[(int)SourceID.x, (int)SourceID.y] = false;
                                            Field.Friends[g, h] = true;


                                            Field.Tiers[g, h] = Field.Tiers[(int)SourceID.x, (int)SourceID.y];
                                            Field.Tiers[(int)SourceID.x, (int)SourceID.y] = 666; 
                                            
                                            Field.ArrayOfChess[g, h] = Field.ArrayOfChess[(int)SourceID.x, (int)SourceID.y];
                                            Field.ArrayOfChess[(int)SourceID.x, (int)SourceID.y] = 666;

                                            Field.CheckSlots();
                                            break;
                                        }
                                    }
                                }
                            }
                            
                        }
                    }
                }
                
                

                
                // Release tests use the arrow's last dragged position, because the block that
                // parks it off screen runs later in this same frame.
                if (Vector3.Distance(SellGrid.position, transform.position) < 0.33f && !Field.Enemies[(int)SourceID.x, (int)SourceID.y])
                {

                    Field.GetComponent<ChessGameplay>().Gold += SourceChess.GetComponent<ChessBase>().SellCost;

                    PartsSell.Play();

                    Destroy(Field.Chess[(int)SourceID.x, (int)SourceID.y]);
                    Field.Chess[(int)SourceID.x, (int)SourceID.y] = null;
                    Field.ArrayOfChess[(int)SourceID.x, (int)SourceID.y] = 666;
                    Field.Friends[(int)SourceID.x, (int)SourceID.y] = false;
                    Field.CheckSlots();

                }

                // A release within 0.07 units of the press point counts as a tap and opens the
                // piece's panel.
                if (Vector3.Distance(transform.position, OriginalPoint) < 0.07f)
                {
                    if (SourceChess != null)
                    {
                        GUI.OpenChess(SourceChess.GetComponent<ChessLogic>());
                    }
                    FoundChess = false;
                }
            }


            if (Input.GetMouseButton(0))
            {

                if (FoundChess)
                {
                    RaycastHit hit;
                    if (Physics.Raycast(MainCam.ScreenPointToRay(Input.mousePosition), out hit))
                    {
                        transform.position = new Vector3(hit.point.x, hit.point.y + 0.03f, hit.point.z);
                    }

                    // Body length shrinks linearly with drag distance: 0.2 units gives 0.2 × -3.1
                    // + 1.2 = 0.58, and past about 0.39 units the x scale turns negative.
                    Body.localScale = new Vector3(Vector3.Distance(Source, transform.position) * -3.1f + 1.2f, 0.5f, 1f);
                    transform.LookAt(Source);
                    // After facing the source, the fixed -90 x tilt and +90 z turn lay the sprite
                    // flat along the board.
                    transform.eulerAngles = new Vector3(-90, transform.eulerAngles.y, transform.eulerAngles.z + 90);
                    Circ.position = Source;
                }
                else
                {
                    transform.position = new Vector3(9999, 0, 0);

                }
            }
            else
            {
                transform.position = new Vector3(9999, 0, 0);
                FoundChess = false;
            }

            // Alpha is 0 until the arrow is 0.25 units from the source and reaches 1 at 0.5; at
            // 0.375 it is 0.375 × 4 - 1 = 0.5. The third renderer stays opaque.
            float Alpha = Vector3.Distance(Source, transform.position) * 4f - 1;
            Alpha = Mathf.Max(Alpha, 0);
            Alpha = Mathf.Min(Alpha, 1);

            Rend1.color = new Color(0, 0, 0, Alpha);
            Rend2.color = new Color(0, 0, 0, Alpha);
            Rend3.color = new Color(0, 0, 0, 1);


        }

    }

}
