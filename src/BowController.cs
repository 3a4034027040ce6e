/*
 * Serializable data holders that Unity shows and saves in the Inspector: bow stats with prices,
 * sprite sets for bow upgrades, and arrow-type values with a per-arrow price.
 */
using UnityEngine;

[System.Serializable]
public class BowUpgrade
{
	/// <summary>
	/// Each entry holds its own sprite array, giving a list of sprite lists.
	/// </summary>
	public BowUpgradeImages[] _upgradesForBow;
	public float ini_Zoom;
	public float ini_Speed;
	public float ini_Stability;
	public float ini_Accuracy;
	
	public  float Zoom;
	public  float Speed;
	public  float Stability;
	public  float Accuracy;
	
	public int iCostOfBow;
    public int icostofUpdate1;
    public int icostofUpdate2;
    public int icostofUpdate3;
    public int icostofUpdate4;
}

[System.Serializable]
public class BowUpgradeImages 
{
    public Sprite[] _upgrades;
}

[System.Serializable]
public class ArrowUpgrade
{
	public  float Normal;
	public  float Fire;
	public  float Lazer;
	public  float Fantasy;
	
	public int CostOfArrow;		// Cost of each Arrow
}
