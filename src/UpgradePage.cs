/*
 * Drives a three-tab upgrade screen and records bow and arrow choices in PlayerPrefs. Start stores
 * the instance in the static myScript field, marks the first bow key "true", adds "false" for any
 * other bow key that is missing, and highlights the bows tab. TabSwitching shows one tab's canvas
 * and dims the other tab images to half alpha; on the bows or arrows tab it also resets the list
 * to show only its first entry. The two Set_Selected methods save a 1-based choice and then show
 * only the matching item and its details panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradePage : MonoBehaviour
{

	public static UpgradePage myScript;
	
	public Image Tab_Bows;
	public Image Tab_Arrows;
	public Image Tab_ArrowsPacks;

	public GameObject[] TabCanvas;

	public GameObject BowsObj;
	public GameObject ArrowsObj;

	public GameObject[] Bows;
	public GameObject[] Arrows;

	public GameObject[] BowDetails;
	public GameObject[] ArrowDetails;

	public string[] UnlockedBows;
	public string[] UnlockedArrows;

	// Use this for initialization
	void Start ()
	{

		myScript = this;

		PlayerPrefs.SetString (MyGamePrefs.UnLckBows [0], "true");

		// The loop starts at 1 because index 0 was just forced to "true". Keys that already exist
		// are left alone, so earlier unlocks survive a restart.
		for(int i =1;i< MyGamePrefs.UnLckBows.Length;i++)
		{
			if(!PlayerPrefs.HasKey (MyGamePrefs.UnLckBows [i]))
			{
				PlayerPrefs.SetString (MyGamePrefs.UnLckBows [i], "false");
			}
		}

			Tab_Bows.color = new Color(1f,1f,1f,1f);
			Tab_Arrows.color = new Color(1f,1f,1f,0.5f);
			Tab_ArrowsPacks.color = new Color(1f,1f,1f,0.5f);

		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
			
	}

	/// <summary>
	/// Value 1, 2 or 3 selects the bows, arrows or packs tab. Any other value changes nothing.
	/// </summary>
	public void TabSwitching(int Value)

	{
		if (Value == 1) {
			Tab_Bows.color = new Color (1f, 1f, 1f, 1f);
			Tab_Arrows.color = new Color (1f, 1f, 1f, 0.5f);
			Tab_ArrowsPacks.color = new Color (1f, 1f, 1f, 0.5f);
			TabCanvas [0].SetActive (true);
			TabCanvas [1].SetActive (false);
			TabCanvas [2].SetActive (false);

			BowsObj.SetActive (true);
			ArrowsObj.SetActive (false);

			// The loop count is fixed at 20, so Bows and BowDetails need at least 20 entries or
			// SetActive throws IndexOutOfRangeException.
			for (int i = 0; i < 20; i++) {
				if (i == 0) {
					Bows [i].SetActive (true);
					BowDetails [i].SetActive (true);

				} else {
					Bows [i].SetActive (false);
					BowDetails [i].SetActive (false);

				}
			}
		}

		else if (Value == 2) {

			Tab_Bows.color = new Color (1f, 1f, 1f, 0.5f);
			Tab_Arrows.color = new Color (1f, 1f, 1f, 1f);
			Tab_ArrowsPacks.color = new Color (1f, 1f, 1f, 0.5f);
			TabCanvas [1].SetActive (true);
			TabCanvas [0].SetActive (false);
			TabCanvas [2].SetActive (false);

			BowsObj.SetActive (false);
			ArrowsObj.SetActive (true);

			for (int i = 0; i < 20; i++) {
				if (i == 0) {
					Arrows [i].SetActive (true);
					ArrowDetails [i].SetActive (true);

				} else {
					Arrows [i].SetActive (false);
					ArrowDetails [i].SetActive (false);

				}
			}
		}
		else if (Value == 3) {
			// The packs tab hides both BowsObj and ArrowsObj and has no per-item list to reset.
			Tab_Bows.color = new Color (1f, 1f, 1f, 0.5f);
			Tab_Arrows.color = new Color (1f, 1f, 1f, 0.5f);
			Tab_ArrowsPacks.color = new Color (1f, 1f, 1f, 1f);
			TabCanvas [2].SetActive (true);
			TabCanvas [0].SetActive (false);
			TabCanvas [1].SetActive (false);

			BowsObj.SetActive (false);
			ArrowsObj.SetActive (false);
		}
	}

	/// <summary>
	/// BowNO is 1-based. For example, 3 stores 3 and shows Bows[2] with BowDetails[2]. Passing 0 or
	/// anything above 20 stores the value but hides every bow.
	/// </summary>
	public void Set_SelectedBow(int BowNO)
	{


		PlayerPrefs.SetInt (MyGamePrefs.SelectedBow, BowNO);
			Bow_Switching(BowNO);



	}

	public void Set_SelectedArrow(int ArrowNo)
	{
		PlayerPrefs.SetInt (MyGamePrefs.SelectedArrow, ArrowNo);
		Arrow_Switching(ArrowNo);

	}
	/// <summary>
	/// The loop turns on exactly one index (CountBow minus 1) and turns off every other one, so no
	/// earlier selection stays visible.
	/// </summary>
	void Bow_Switching(int CountBow)
	{
		for (int i = 0; i < 20; i++) {
			if (i == CountBow - 1) {
				Bows [i].SetActive (true);
				BowDetails [i].SetActive (true);

			} else {
				Bows [i].SetActive (false);
				BowDetails [i].SetActive (false);

			}
		}
	}


	void Arrow_Switching(int CountArrow)
	{
		for (int i = 0; i < 20; i++) {
			if (i == CountArrow - 1) {
				Arrows [i].SetActive (true);
				ArrowDetails [i].SetActive (true);

			} else {
				Arrows [i].SetActive (false);
				ArrowDetails [i].SetActive (false);

			}
		}
	}

}
