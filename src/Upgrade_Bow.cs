/*
 * Shows and saves four upgrades for one bow, with these stats in order: zoom, speed, stability and
 * accuracy. Each bow's state is a PlayerPrefs string of four colon-separated flags, stored under
 * BowsUpgradedValue[CountBow-1]. Awake adds "0:0:0:0" for any missing bow key, which lets Start's
 * CheckValues read a key that exists. CheckValues splits the saved string, and LoadValues animates
 * each fill bar with iTween toward its base or upgraded target and toggles the matching check box
 * and object. Set_BowsUpgradedValue rewrites one flag to 1 and then reloads everything.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_Bow : MonoBehaviour {
	
	/// <summary>
	/// CountBow is 1-based. It is used as CountBow-1, so a value of 0 would index -1 and throw.
	/// </summary>
	public int CountBow;

	/// <summary>
	/// These are the fill targets when a flag is "0". The "2" fields below are used once the flag
	/// is set.
	/// </summary>
	public float Value_Zoom;
	public float Value_Speed;
	public float Value_Stability;
	public float Value_Accuracy;

	public float Value_Zoom2;
	public float Value_Speed2;
	public float Value_Stability2;
	public float Value_Accuracy2;


	public int[] Upgrades;

	public Image Image_Zoom;
	public Image Image_Speed;
	public Image Image_Stability;
	public Image Image_Accuracy;

	public Image Image_Upgrade1;
	public Image Image_Upgrade2;
	public Image Image_Upgrade3;
	public Image Image_Upgrade4;


	public Image[] UpgradeCheckBox;

	[HideInInspector]
	public string UpgradePref;
	public string[] UpgradePrefs;

	public GameObject[] UpgradeObj;


	public void Awake()
	{
		// The loop seeds the keys of every bow, not only this one, and writes only the missing
		// keys, so saved upgrades are kept.
		for(int i =0;i< MyGamePrefs.BowsUpgradedValue.Length;i++)
		{
			if(!PlayerPrefs.HasKey (MyGamePrefs.BowsUpgradedValue [i]))
			{
				PlayerPrefs.SetString (MyGamePrefs.BowsUpgradedValue [i], "0:0:0:0");
			}
		}


	}
	void Start()
	{
		CheckValues ();
	}
	// Update is called once per frame
	void Update () {

	}
	public void CheckValues()
	{
		UpgradePref = PlayerPrefs.GetString (MyGamePrefs.BowsUpgradedValue[CountBow-1]);

		// For example, "1:0:0:1" becomes ["1","0","0","1"]. LoadValues reads indexes 0 to 3, so a
		// stored string with fewer than four parts throws.
		UpgradePrefs = UpgradePref.Split (':');

		LoadValues ();

	}
	public void LoadValues()
	{

		// Any flag other than "0" counts as upgraded. Each tween starts from the bar's current
		// fillAmount, so calling this again animates from where the bar already is. The onupdate
		// value is a method name that iTween calls with each value, so renaming ShowFillingEffect1
		// stops the bar from moving.
		if (UpgradePrefs [0] == "0") {
			iTween.ValueTo (gameObject, iTween.Hash ("from", Image_Zoom.fillAmount, "to", Value_Zoom, "time", 1f, "easetype", iTween.EaseType.linear, "onupdate", "ShowFillingEffect1", "delay", 0f));
			UpgradeCheckBox [0].gameObject.SetActive (false);
			UpgradeObj [0].SetActive(false);
		} else {
			iTween.ValueTo (gameObject, iTween.Hash ("from", Image_Zoom.fillAmount, "to", Value_Zoom2, "time", 1f, "easetype", iTween.EaseType.linear, "onupdate", "ShowFillingEffect1", "delay", 0f));
			UpgradeCheckBox [0].gameObject.SetActive (true);
			UpgradeObj [0].SetActive(true);

		}
		if (UpgradePrefs [1] == "0") {
			iTween.ValueTo (gameObject, iTween.Hash ("from", Image_Speed.fillAmount, "to", Value_Speed, "time", 1f, "easetype", iTween.EaseType.linear, "onupdate", "ShowFillingEffect2", "delay", 0f));
			UpgradeCheckBox [1].gameObject.SetActive (false);
			UpgradeObj [1].SetActive(false);

		} else {
			iTween.ValueTo (gameObject, iTween.Hash ("from", Image_Speed.fillAmount, "to", Value_Speed2, "time", 1f, "easetype", iTween.EaseType.linear, "onupdate", "ShowFillingEffect2", "delay", 0f));
			UpgradeCheckBox [1].gameObject.SetActive (true);
			UpgradeObj [1].SetActive(true);

		}
		if (UpgradePrefs [2] == "0") {
			iTween.ValueTo (gameObject, iTween.Hash ("from", Image_Stability.fillAmount, "to", Value_Stability, "time", 1f, "easetype", iTween.EaseType.linear, "onupdate", "ShowFillingEffect3", "delay", 0f));
			UpgradeCheckBox [2].gameObject.SetActive (false);
			UpgradeObj [2].SetActive(false);

		} else {
			iTween.ValueTo (gameObject, iTween.Hash ("from", Image_Stability.fillAmount, "to", Value_Stability2, "time", 1f, "easetype", iTween.EaseType.linear, "onupdate", "ShowFillingEffect3", "delay", 0f));
			UpgradeCheckBox [2].gameObject.SetActive (true);
			UpgradeObj [2].SetActive(true);

		}
		if (UpgradePrefs [3] == "0") {
			iTween.ValueTo (gameObject, iTween.Hash ("from", Image_Accuracy.fillAmount, "to", Value_Accuracy, "time", 1f, "easetype", iTween.EaseType.linear, "onupdate", "ShowFillingEffect4", "delay", 0f));
			UpgradeCheckBox [3].gameObject.SetActive (false);
			UpgradeObj [3].SetActive(false);

		} else {
			iTween.ValueTo (gameObject, iTween.Hash ("from", Image_Accuracy.fillAmount, "to", Value_Accuracy2, "time", 1f, "easetype", iTween.EaseType.linear, "onupdate", "ShowFillingEffect4", "delay", 0f));
			UpgradeCheckBox [3].gameObject.SetActive (true);
			UpgradeObj [3].SetActive(true);

		}
	}
	/// <summary>
	/// The new string is built from the cached UpgradePrefs, so CheckValues must have run first.
	/// For example, UpgradeNo 3 with "1:0:0:0" stores "1:0:1:0". CheckValues then re-reads the key
	/// and refreshes the bars. Values outside 1 to 4 do nothing.
	/// </summary>
	public void Set_BowsUpgradedValue(int UpgradeNo)
	{

		if (UpgradeNo == 1) {
			
			PlayerPrefs.SetString (MyGamePrefs.BowsUpgradedValue [CountBow-1], "1:" + UpgradePrefs [1] + ":" + UpgradePrefs [2] + ":" + UpgradePrefs [3]);
			CheckValues ();
		} 

		else if (UpgradeNo == 2) {

			PlayerPrefs.SetString (MyGamePrefs.BowsUpgradedValue [CountBow-1], "" +UpgradePrefs [0] + ":1:" + UpgradePrefs [2] + ":" + UpgradePrefs [3]);
			CheckValues ();
		}
		else if (UpgradeNo == 3) {

			PlayerPrefs.SetString (MyGamePrefs.BowsUpgradedValue [CountBow-1], "" +UpgradePrefs [0] +":"+ UpgradePrefs [1] + ":1:" + UpgradePrefs [3]);
			CheckValues ();
		}
		else if (UpgradeNo == 4) {

			PlayerPrefs.SetString (MyGamePrefs.BowsUpgradedValue [CountBow-1], "" +UpgradePrefs [0] +":"+ UpgradePrefs [1] + ":" + UpgradePrefs [2] + ":1");
			CheckValues ();
		}


	}

	public void CheckAvlCoins(int UpgradeNo)
	{

	}


	/// <summary>
	/// iTween calls this through the "onupdate" name given in LoadValues. Each of the four methods
	/// writes one bar's fillAmount.
	/// </summary>
	public void ShowFillingEffect1(float FillValue)
	{
		Image_Zoom.fillAmount = FillValue;

	}
	public void ShowFillingEffect2(float FillValue)
	{
		Image_Speed.fillAmount = FillValue;

	}
	public void ShowFillingEffect3(float FillValue)
	{
		Image_Stability.fillAmount = FillValue;

	}
	public void ShowFillingEffect4(float FillValue)
	{
		Image_Accuracy.fillAmount = FillValue;

	}


}
