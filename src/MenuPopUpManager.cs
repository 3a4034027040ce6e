/*
 * Opens the menu's pop-ups through each one's PopUpManager; the world-purchase pop-up first sets
 * its message to name the locked theme. Awake stores the latest instance in myScript.
 */
using UnityEngine;

public class MenuPopUpManager : MonoBehaviour
{

    public static MenuPopUpManager myScript;

    public GameObject PopUp_Rate;

    public GameObject PopUp_ArrowLimit;

    public GameObject PopUp_WorldPurchase;

    public UnityEngine.UI.Text Text_WorldLock;

    // Use this for initialization

    void Awake()
    {
        myScript = this;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void PopUP_Rate_In()
    {
        PopUp_Rate.GetComponent<PopUpManager>().PopUp_In();
    }

    public void PopUP_ArrowLimit_In()
    {
        PopUp_ArrowLimit.GetComponent<PopUpManager>().PopUp_In();
    }

    public void PopUP_WorldPurchase_In(int WorldCount)
    {

        // Worlds 1 to 4 each get a message naming their theme, and any other number, including 0,
        // gets a generic line. The text is set before PopUp_In so it is already there when the
        // pop-up opens.
        switch (WorldCount)
        {
            case 1:
                Text_WorldLock.text = "You Don't have enough Stars to Unlock ''Forest Mania''\nWould you like to Purchase?";
                break;
            case 2:
                Text_WorldLock.text = "You Don't have enough Stars to Unlock ''Zombie Land''\nWould you like to Purchase?";
                break;
            case 3:
                Text_WorldLock.text = "You Don't have enough Stars to Unlock ''Sports Champion''\nWould you like to Purchase?";
                break;
            case 4:
                Text_WorldLock.text = "You Don't have enough Stars to Unlock ''Modern Archer''\nWould you like to Purchase?";
                break;
            default:
                Text_WorldLock.text = "You Don't have enough Stars to Unlock this theme\nWould you like to Purchase?";
                break;
        }

        PopUp_WorldPurchase.GetComponent<PopUpManager>().PopUp_In();
    }
}
