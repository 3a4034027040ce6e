/*
 * Lets a child object take its parent EnemyAI out of Idle: the state becomes Digging while
 * AnimationControl is asked to play Idle.
 */
using UnityEngine;

public class CharacterAnimationControllerScript : MonoBehaviour
{
	EnemyAI _parentScript;


	// Use this for initialization
	void Start ()
	{
		_parentScript = transform.GetComponentInParent<EnemyAI>();
	}

	public void ChangeIdleAnimation()
	{
		if(_parentScript != null && _parentScript.mEnemyState == Animals.eCHARACTERSTATE.Idle) 
		{
			_parentScript.mEnemyState = Animals.eCHARACTERSTATE.Digging;
			
			_parentScript.AnimationControl(Animals.eCHARACTERSTATE.Idle);
		}
	}
}
