/*
 * Shows one level button's state from saved progress. Half a second after start, it locks the
 * button if its world's saved unlock count is below LevelNo. At one second, it shows that level's
 * saved stars. LevelManager sets LevelNo at 0.2 seconds, so it comes before both checks when the
 * two start together.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDetails : MonoBehaviour {

    public int LevelNo;
    public int WorldNo;

    public GameObject Text_LevelNo;
    public GameObject[] CountStars;

    public int StarCount;
    public Sprite LockTex;

    public bool Is_BonusLevel;

    public Image BonusBag;
    public Sprite BonusBagOpen;

    // Use this for initialization
    void Awake()
    {

    }

    void Start ()
    {
        
        Invoke("CheckLock",0.5f);
        Invoke("CheckStar",1f);

    }
	
    // Update is called once per frame
    void Update ()
    {

    }

    /// <summary>
    /// Only WorldNo 1 to 5 are checked, and a missing key reads as 0, which locks even level 1.
    /// Example: an unlock count of 4 locks level 5 with LockTex, an empty label and a disabled
    /// Button. Nothing here unlocks a button again.
    /// </summary>
    public void CheckLock()
    {
        if(WorldNo == 1)
        {
            if (PlayerPrefs.GetInt(MyGamePrefs.UnLckd_WL1Levels) < LevelNo)
            {
                GetComponent<Image>().sprite = LockTex;
                Text_LevelNo.GetComponent<Text>().text = string.Empty;
                GetComponent<Button>().enabled = false;
            }

            // In world 1 only, a bonus level shows its open bag once the next level is unlocked,
            // so bonus level 10 needs a count of 11 or more.
            if(Is_BonusLevel && PlayerPrefs.GetInt(MyGamePrefs.UnLckd_WL1Levels) >= LevelNo+1)
            {
                BonusBag.sprite = BonusBagOpen;
            }
        }

        if (WorldNo == 2)
        {
            if (PlayerPrefs.GetInt(MyGamePrefs.UnLckd_WL2Levels) < LevelNo)
            {
                GetComponent<Image>().sprite = LockTex;
                Text_LevelNo.GetComponent<Text>().text = string.Empty;
                GetComponent<Button>().enabled = false;
            }
        }

        if (WorldNo == 3)
        {
            if (PlayerPrefs.GetInt(MyGamePrefs.UnLckd_WL3Levels) < LevelNo)
            {
                GetComponent<Image>().sprite = LockTex;
                Text_LevelNo.GetComponent<Text>().text = string.Empty;
                GetComponent<Button>().enabled = false;
            }
        }

        if (WorldNo == 4)
        {
            if (PlayerPrefs.GetInt(MyGamePrefs.UnLckd_WL4Levels) < LevelNo)
            {
                GetComponent<Image>().sprite = LockTex;
                Text_LevelNo.GetComponent<Text>().text = string.Empty;
                GetComponent<Button>().enabled = false;
            }
        }

        if (WorldNo == 5)
        {
            if (PlayerPrefs.GetInt(MyGamePrefs.UnLckd_WL5Levels) < LevelNo)
            {
                GetComponent<Image>().sprite = LockTex;
                Text_LevelNo.GetComponent<Text>().text = string.Empty;
                GetComponent<Button>().enabled = false;
            }
        }        

    }

    public void CheckStar()
    {
        // The key index ignores WorldNo, so level 3 reads "LevelStar3"; a LevelNo above 150 throws
        // IndexOutOfRangeException.
        StarCount = PlayerPrefs.GetInt(MyGamePrefs.LevelStars[LevelNo - 1]);

        // Star i shows when i is below StarCount: 0 hides all, 2 shows the first two, and 3 or
        // more shows all three.
        for (int ind = 0; ind < 3; ind++)
        {
            if(ind < StarCount)
            {
                CountStars[ind].gameObject.SetActive(true);
            }

            else
            {
                CountStars[ind].gameObject.SetActive(false);
            }
        }
      }

}
