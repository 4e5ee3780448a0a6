/*
 * Parks this bar at local x 640 and shows Item2 only in the Beach scene. Each frame it copies the
 * local y of Top onto Rounder2 and of Bot onto Rounder1, keeping their x and z.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LeftBarControl : MonoBehaviour
{
    public RectTransform Rounder1;
    public RectTransform Rounder2;
    public RectTransform Item2;
    public float BorderLeft;
    public float BorderRight;
    public RectTransform Top;
    public RectTransform Bot;
    void Start()
    {
        BorderRight = 640;
        // BorderLeft sits 125 units left of BorderRight, which gives 515.
        BorderLeft = BorderRight-125;
        if (SceneManager.GetActiveScene().name == "Beach")
        {
            Item2.gameObject.SetActive(true);
        }
        GetComponent<RectTransform>().localPosition = new Vector3(BorderRight, 0, 0);
    }

    void Update()
    {
        Rounder2.localPosition = new Vector3(Rounder2.localPosition.x, Top.localPosition.y, Rounder2.localPosition.z);
        Rounder1.localPosition = new Vector3(Rounder1.localPosition.x, Bot.localPosition.y, Rounder1.localPosition.z);
    }
}
