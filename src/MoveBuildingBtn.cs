/*
 * Press handlers for a place or cancel button that sits directly under a MoveBuildingControl:
 * pressing shrinks it, and releasing sets its scale to 0.9 and, by the Place flag, places the
 * building or closes the panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class MoveBuildingBtn : MonoBehaviour
{

    public bool Place;


    void Start()
    {
        
    }
    public void DownState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(0.85f,0.85f,1f);
    }

    public void UpState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 1f);

        if (Place)                    //всё просто, если Place == true то строим
        {
            transform.parent.GetComponent<MoveBuildingControl>().PlaceBuilding();
        }
        else                          //если нет, то отмена
        {
            transform.parent.GetComponent<MoveBuildingControl>().Close();
        }
    }


  
}
