using UnityEngine;

/// <summary>
/// Sits on the bow beside BowAnimation. It launches each arrow the bow spawns, takes one arrow for
/// the shot, and hears back from the arrow when it strikes something.
/// </summary>
public class BowArrowController : MonoBehaviour {

	/// <summary>
	/// The pull on the slider is the arrow's speed factor. Every shot counts toward the stars;
	/// the level's and the saved arrows only go down while no free-arrow pass runs.
	/// </summary>
	public void OnArrowLaunched(GameObject _arrow, float _pullValue)
	{
		_arrow.GetComponent<Arrow>().OnPullBowFinished(_pullValue, gameObject);

		StaticVariables._iArrowUsedInLevel++;
		if (PlayerPrefs.GetInt(StaticVariables._ArrowFreeTimeAva) == 0)
		{
			StaticVariables._iTotalArrowsInLevel--;
			PlayerPrefs.SetInt(StaticVariables._sTotalArrows, PlayerPrefs.GetInt(StaticVariables._sTotalArrows) - 1);
		}

		if (UIHandler.Instance)
		{	UIHandler.Instance.OnTargetHitChangeValues();}
	}

	/// <summary>
	/// Called by the arrow on each contact, a hit or a miss. The out-of-arrows check waits until
	/// GameManager's own check after a hit (2 s) has run, so a last hit still completes the level,
	/// and like that check it is skipped while a pop-up is up.
	/// </summary>
	public void OnArrowCollisionCallback()
	{
		Invoke("CheckForArrowsLeft", 2.5f);
	}

	void CheckForArrowsLeft()
	{
		if (GameManager._manager._GameState == eGAMESTATE.PopUp)
		{return;}

		if (StaticVariables._iTotalArrowsInLevel <= 0 && PlayerPrefs.GetInt(StaticVariables._ArrowFreeTimeAva) == 0)
		{
			if (StaticVariables._iTotalTargetsInLevel > StaticVariables._iTotalTargetsHitInLevel)
			{
				UIHandler.Instance.ShowNoArrowPopup();
			}
		}
	}
}
