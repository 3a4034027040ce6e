/*
 * Sets one Animator trigger at start, chosen by the first true flag from mb_kite1 to mb_kite4;
 * later true flags are ignored, and if all are false none fires.
 */
using UnityEngine;

public class KiteAnimationSelect : MonoBehaviour {
	
	private Animator anim_kiteControl;

	public bool mb_kite1,mb_kite2,mb_kite3,mb_kite4;

	// Use this for initialization
	void Start () {
	
		anim_kiteControl = this.gameObject.GetComponent<Animator>();

		if(mb_kite1 == true)
		{
			anim_kiteControl.SetTrigger("Kite1");
		}
		else if(mb_kite2 == true)
		{
			anim_kiteControl.SetTrigger("Kite2");
		}
		else if(mb_kite3 == true)
		{
			anim_kiteControl.SetTrigger("Kite3");
		}
		else if(mb_kite4 == true)
		{	
			anim_kiteControl.SetTrigger("Kite4");
		}
	}
}
