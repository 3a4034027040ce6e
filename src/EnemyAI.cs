/*
 * Drives one animal enemy each frame. It ray-casts forward and to both sides to find walls and the
 * player, then attacks, chases, wanders between patrol points or steers round obstacles; when
 * _defeatMe is set it flees and respawns instead. Movement and turning share _followSpeed and
 * _lookSpeed, and every clip change goes through AnimationControl, which the hit and death
 * handlers lock through b_IsHitAnimation and the Death state. Hits arrive from AttackCollider
 * collisions or triggers, and OnDeathChangeProperties ends everything by disabling this component
 * and its colliders.
 */
using UnityEngine;
using System.Collections;

public class EnemyAI : Animals{
	
	public eENEMY_TYPE mEnemyType;
	public eCHARACTER_PROPERTY mCharacterType;
	public eCHARACTERSTATE mEnemyState = eCHARACTERSTATE.Digging;

	public GameObject _player;
	float _distFromPlayer;
	float _anglePlayer;
	public float _lookSpeed;
	public float _followSpeed;
	float mf_OriginalFollowSpeed;
	float OldFollowSpeed;
	public float _disToCheckForMovement = 40f;
	Vector3 _relativePosi;
	public bool _defeatMe;
	public bool _rightObs;
	public bool _leftObs;
	public bool _frontObs;

	public bool _attackAble;

	Vector3 _spawnPosition;
	Vector3 _playerSide;

	[SerializeField] bool mb_IsWillAttackPlayer;
	bool isStunned;

	public AnimationClip[] IdleAniamtion;
	public AnimationClip RunningAnimation;
	public AnimationClip WalkingAnimation;
	public AnimationClip DeathAnimation;
	public AnimationClip AttackAnimation;
	public AnimationClip GetHitAnimation;
	public Animation mAnimation;

	public float AttackStartDelayTime;
	Transform _playerMovePoint;
	Vector3 m_OriginalPos;
	Vector3 m_walkMovePos;
	public GameObject[] _playerMovePointArray;
	float timerForIdleTime;
	int mi_CharacterMovementID = -1;
	bool isWalkBackToStartPos;
	bool isAttacking;
	bool b_IsHitAnimation;
	bool b_ISGetHit;
	bool b_ISDead;
	GameObject g_Level;

	void Start() {
		// The inspector speed is kept as the base that later speeds derive from; the live speed
		// stays 0 until a movement branch sets it.
		mf_OriginalFollowSpeed = _followSpeed;
		m_OriginalPos = this.transform.position;
		_spawnPosition = this.transform.position;
		_followSpeed = 0f;
		_defeatMe = false;
		_attackAble = false;
		_player = GameObject.FindGameObjectWithTag ("Player");

		// mEnemyState starts as Digging, so this Idle request is not dropped as a repeat.
		AnimationControl (eCHARACTERSTATE.Idle);
	}
	void Update (){

		if (mEnemyState == eCHARACTERSTATE.Death || b_ISDead || StaticVariables.mGameState != e_GAME_UI_STATE.GamePlay) {
			
			return;
		}

		_distFromPlayer = (_player.transform.position - transform.position).magnitude;
		RaycastHit _hitObj;
		Vector3 _rayOrigin = transform.position + Vector3.up / 4f ;
		float rayCastDis = 3f;

		if (mEnemyType == eENEMY_TYPE.Elephant) {
			rayCastDis = 7f;
		}

		if (!_defeatMe){
				
			_relativePosi = _player.transform.position - transform.position;
			Quaternion _rotation = Quaternion.LookRotation(_relativePosi);
			// The mask keeps every layer except 30, so objects on that layer never block the
			// forward ray.
			LayerMask layer = ~(1 << 30);

			if (Physics.Raycast (_rayOrigin, transform.forward, out _hitObj, rayCastDis, (int)layer)) {
				if (_hitObj.transform.tag == "Wall") {
					_frontObs = true;
				} 
				else if (_hitObj.transform.tag == "Player") {
					if (mb_IsWillAttackPlayer) {

						_attackAble = true;
						_frontObs = false;
						// Slerp by deltaTime times _lookSpeed turns a share of the remaining angle
						// each frame; at 0.02 s and a _lookSpeed of 5 that share is a tenth.
						transform.rotation = Quaternion.Slerp (transform.rotation, _rotation, Time.deltaTime * _lookSpeed);
					
						AnimationControl(eCHARACTERSTATE.Attack);

					if (UIHandler.Instance) {
						
						SoundManager.Instance.AnimalSound (mEnemyType);
						// This runs on every frame in which the forward ray touches a player this
						// animal will attack, so health loss and the sound repeat for as long as
						// contact lasts.
						UIHandler.Instance.decreaseHealthOnAnimalHit ();
						
					}
				
					} else {
						
						_frontObs = true;
					}
				}else if (_hitObj.transform.tag != "Ground" && _hitObj.transform.tag != "Untagged") {
					
					PlayerMovement ();
					
				}else{
					_frontObs = true;
				}
			} else{

				PlayerMovement ();
			}

			// Side rays set their flag only on a Wall hit and clear it only when nothing is hit,
			// so a non-wall hit keeps the previous value.
			if (Physics.Raycast (_rayOrigin, -transform.right, out _hitObj, 2f)) {
				if (_hitObj.transform.tag == "Wall") {
					_leftObs = true;
				}
			} else {
				_leftObs = false;
			}
			
			if (Physics.Raycast (_rayOrigin, transform.right, out _hitObj, 2f)) {
				if (_hitObj.transform.tag == "Wall") {
					_rightObs = true;
				}
			} else {
				_rightObs = false;
			}

			CheckCollision();
		}else{
			Defeat();
		}
	}

	void UpdateEnemyYRotationToDefault(){

		transform.eulerAngles = new Vector3 (0f,transform.eulerAngles.y,0f);

	}
	/// <summary>
	/// For 2 seconds the animal stops and stops attacking; the first speed seen is kept in
	/// OldFollowSpeed and given back after.
	/// </summary>
	void OnFishHitsWithTrigger(){
		if (isStunned) {
			return;
		}
		if(OldFollowSpeed == 0)
			OldFollowSpeed = _followSpeed;
		isStunned = true;
		_followSpeed = 0f;
		mb_IsWillAttackPlayer = false;

		// Invoke finds enableDefaultMode by its name string, so the string must match that method
		// for the speed to come back.
		Invoke ("enableDefaultMode", 2f);

	}

	void enableDefaultMode(){

		isStunned = false;
		// Attack willingness is not restored here; the chase branch of PlayerMovement sets it back
		// to true.
		_followSpeed = OldFollowSpeed;

	}

	void MovePlayerTowardsPoint() {
		
		
		// -1 is the unset value, so the first call always picks a plan.
		if (mi_CharacterMovementID == -1) {
			SelectMovementID ();
		}
		if (mi_CharacterMovementID == 0) {

			timerForIdleTime -= Time.deltaTime;
			if (timerForIdleTime <= 0) {
				
				SelectMovementID ();
			}
		} else {
			
			if (_playerMovePoint == null && !isWalkBackToStartPos) {
				// Needs at least one entry in _playerMovePointArray.
				int _rand = UnityEngine.Random.Range (0, _playerMovePointArray.Length);
				
				_playerMovePoint = _playerMovePointArray [_rand].transform;
				m_walkMovePos = _playerMovePoint.position;
			} else if (isWalkBackToStartPos) {
				m_walkMovePos = m_OriginalPos;
			}
			Vector3 _toWalkTarget = -transform.position + m_walkMovePos;
			Quaternion _walkRotation = Quaternion.LookRotation (_toWalkTarget);
			// Walking uses an eighth of the base speed; a base of 4 gives 0.5 units per second.
			_followSpeed = mf_OriginalFollowSpeed / 8f;
			transform.Translate (Vector3.forward * Time.deltaTime * _followSpeed);
			transform.rotation = Quaternion.Slerp (transform.rotation, _walkRotation, Time.deltaTime * _lookSpeed);
			// _distFromPlayer is reused here for the distance to the walk target; Update
			// recomputes it from the player next frame.
			_distFromPlayer = (m_walkMovePos - transform.position).magnitude;
			if (_distFromPlayer < 1f) {
				_playerMovePoint = null;
				// Arriving within 1 unit flips the return flag, so walks alternate between a
				// random patrol point and the spawn position.
				isWalkBackToStartPos = !isWalkBackToStartPos;
				SelectMovementID ();
			}
		}
	}

	void SelectMovementID(){

		// The int overload of Range excludes 3, giving 0, 1 or 2: one chance in three of idling
		// for 3 seconds, otherwise a walk.
		mi_CharacterMovementID = UnityEngine.Random.Range (0, 3);
		if (mi_CharacterMovementID == 0) {
			timerForIdleTime = 3f;
			AnimationControl (eCHARACTERSTATE.Idle);
		} else {

			AnimationControl (eCHARACTERSTATE.Walking_Front);

		}

	}

	void PlayerMovement(){
		if(mCharacterType == eCHARACTER_PROPERTY.Idle || isStunned){
			return;
		}
		// Wandering is used for WalkAway animals, outside the FPS view, or while an attack delay
		// remains; the delay only counts down when the view is FPS and the animal is not WalkAway.
		if (mCharacterType == eCHARACTER_PROPERTY.WalkAway || !StaticVariables._bISCharacterInFPS || AttackStartDelayTime > 0) {
			if (!StaticVariables._bISCharacterInFPS || mCharacterType == eCHARACTER_PROPERTY.WalkAway) {

			} else if(AttackStartDelayTime > 0){
				AttackStartDelayTime -= Time.deltaTime;
			}
			MovePlayerTowardsPoint();

		} else {
			if (!mb_IsWillAttackPlayer) {
				mb_IsWillAttackPlayer = true;
			}
			_relativePosi = -transform.position + _player.transform.position;
			Quaternion _rotation = Quaternion.LookRotation (_relativePosi);
			_frontObs = false;

			// Within _disToCheckForMovement (40 by default) the animal runs when closer than half
			// of that, 20, unless it is Walk_Attack, and walks otherwise; beyond it the animal
			// turns Idle.
			if (_distFromPlayer <= _disToCheckForMovement && !_frontObs) {
				if (_distFromPlayer < _disToCheckForMovement / 2f && mCharacterType != eCHARACTER_PROPERTY.Walk_Attack && mCharacterType != eCHARACTER_PROPERTY.WalkAway) {
					AnimationControl (eCHARACTERSTATE.Running);
				} else {
					AnimationControl (eCHARACTERSTATE.Walking_Front);
				}


				if (!mb_IsWillAttackPlayer) {
					_relativePosi = transform.position - _player.transform.position ;
					Quaternion _awayRotation = Quaternion.LookRotation (_relativePosi);

					transform.rotation = Quaternion.Slerp (transform.rotation, _awayRotation, Time.deltaTime * _lookSpeed);
					transform.Translate (-Vector3.forward * Time.deltaTime * _followSpeed);

				} else {
					RaycastHit _hitObj;
					Vector3 _rayOrigin = transform.position + Vector3.up / 8f ;

					// Forward movement stops within 0.75 units of the player, while the walk or
					// run clip chosen above keeps playing.
					if (_distFromPlayer > 0.75f) {

						isAttacking = true;
						transform.Translate (Vector3.forward * Time.deltaTime * _followSpeed);
						transform.rotation = Quaternion.Slerp (transform.rotation, _rotation, Time.deltaTime * _lookSpeed);
					}
				}

				// Speed set here applies from the next frame's Translate; a base of 8 gives 1 unit
				// per second, cut to 0.75 once the player is within 3 units.
				if (_distFromPlayer < 3f && _followSpeed > 0.75f) {

					_followSpeed = 0.75f;

				} else if (_distFromPlayer > _disToCheckForMovement / 2f) {

					_followSpeed = mf_OriginalFollowSpeed / 8f;

				} else {

					if (_followSpeed != mf_OriginalFollowSpeed) {
						_followSpeed = mf_OriginalFollowSpeed / 8f;
					}

				}

			} else {
				if (_distFromPlayer > _disToCheckForMovement) {

					AnimationControl (eCHARACTERSTATE.Idle);
				}
			}
		}
	}
	public void AnimationControl(eCHARACTERSTATE changeState){

		// Repeated states, requests during a hit clip and anything after Death are ignored;
		// BackToIdleAnimation clears b_IsHitAnimation once the hit clip's length has passed.
		if (mEnemyState == changeState || b_IsHitAnimation || mEnemyState == eCHARACTERSTATE.Death) {
			
			return;
		}
		mEnemyState = changeState;
		string _currentCLip= string.Empty;
		float _clipSpeed = 1f;
		switch(mEnemyState){

		case eCHARACTERSTATE.Idle:
			// Idle picks a random clip from IdleAniamtion and a random speed between 0.75 and
			// 1.15; the array must not be empty.
			_clipSpeed = UnityEngine.Random.Range (0.75f, 1.15f);
			int _rand = UnityEngine.Random.Range (0, IdleAniamtion.Length);
			_currentCLip = IdleAniamtion [_rand].name;
			break;

		case eCHARACTERSTATE.Walking_Front:

			_currentCLip = WalkingAnimation.name;
			break;
		case eCHARACTERSTATE.Attack:
			_currentCLip = AttackAnimation.name;
			break;
		case eCHARACTERSTATE.Death:

			_clipSpeed = 1f;

			_currentCLip = DeathAnimation.name;
			break;
		case eCHARACTERSTATE.Running:

			_currentCLip = RunningAnimation.name;
			break;

		case eCHARACTERSTATE.GetHit:

			b_IsHitAnimation = true;
			_currentCLip = GetHitAnimation.name;

			break;
		}
		if(mAnimation){
			// Clips are played by name, so each assigned clip must also exist in mAnimation.
			mAnimation.CrossFade(_currentCLip);

			mAnimation[_currentCLip].speed = _clipSpeed;
		}


	}

	void Defeat(){

		// Fleeing faces straight away from the player, and _distFromPlayer is the value computed
		// at the start of this frame's Update.
		_relativePosi = transform.position - _player.transform.position;
		Quaternion _rotation = Quaternion.LookRotation(_relativePosi);
		transform.rotation = Quaternion.Slerp (transform.rotation, _rotation, Time.deltaTime * _lookSpeed);

		transform.Translate(Vector3.forward * Time.deltaTime * _followSpeed);

		// At 25 units or more the animal snaps back to its spawn point and resumes normal
		// behaviour.
		if(_distFromPlayer >= 25f){
			transform.position = new Vector3 (_spawnPosition.x, _spawnPosition.y, _spawnPosition.z);
			_defeatMe = false;			
		}
	}
	void CheckCollision() {

		if (_frontObs && _rightObs) {
			// In local space a positive x means the player is on the right, so the animal turns
			// left, away from the player, and the other way round.
			_playerSide = transform.InverseTransformPoint (_player.transform.position);
			if (_playerSide.x > 0) {

				LeftMove ();

			} else if (_playerSide.x < 0) {
				RightMove ();
			}
		}else if (_frontObs && _leftObs) {
			_playerSide = transform.InverseTransformPoint (_player.transform.position);
			if (_playerSide.x > 0) {
				
				LeftMove ();
				
			} else if (_playerSide.x < 0) {
				RightMove ();
			}
		} else if (_frontObs) {

			_relativePosi = transform.position - _player.transform.position;
			Quaternion rotation = Quaternion.LookRotation(_relativePosi);
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * _lookSpeed);
			transform.Translate(Vector3.forward * Time.deltaTime * _followSpeed);
		}
	}

	void OnCollisionEnter(Collision _col){

		if (_col.gameObject.tag == "Player") {
		}

		if (_col.gameObject.tag == "AttackCollider") {
			
			OnHitReduceLife ();

		}
	}

	void OnTriggerEnter(Collider _col) {

		if (_col.gameObject.tag == "AttackCollider") {
			OnHitReduceLife ();
		}
	}

	void Move(){
		
		transform.Translate(Vector3.forward * Time.deltaTime * _followSpeed);
	}

	void LeftMove(){

		// The target is a quarter turn left of the current facing and moves with it, so the animal
		// keeps turning on every frame this runs.
		Quaternion rotation = Quaternion.LookRotation(-transform.right);
		transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * _lookSpeed);

	}

	void RightMove(){
		
		Quaternion rotation = Quaternion.LookRotation(transform.right);
		transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * _lookSpeed);

	}

	void disbaleGetHit(){
		b_ISGetHit = false;
	}

	void OnHitReduceLife(){

		// A 0.5-second cooldown, cleared by the named Invoke below, makes a collision and a
		// trigger from the same attack count as one hit.
		if (b_ISGetHit) {
			return;
		}
		b_ISGetHit = true;
		Invoke ("disbaleGetHit", 0.5f);
		if (mEnemyType == eENEMY_TYPE.Bear || mEnemyType == eENEMY_TYPE.Sheep || mEnemyType == eENEMY_TYPE.Dear_RunningAway) {

			// These three types move 0.1 units per second faster with each hit.
			_followSpeed += 0.1f;

		}

		AnimationControl (eCHARACTERSTATE.GetHit);

		StartCoroutine (BackToIdleAnimation ( GetHitAnimation.length));

	}
	public void OnDeathChangeProperties(){
		
		b_ISDead = true;
		// Death replaces a hit clip that is still playing.
		b_IsHitAnimation = false;
		AnimationControl (eCHARACTERSTATE.Death);

		gameObject.layer = 0;
		SoundManager.Instance.AnimalSound (mEnemyType);
		// Disabling the component stops Update, while the death clip keeps playing on mAnimation.
		GetComponent<EnemyAI> ().enabled = false;
		// A dying body takes no second arrow.
		foreach (Collider c in GetComponentsInChildren<Collider>()){
			c.enabled = false;
		}
	}
	IEnumerator BackToIdleAnimation(float delayTime){
		yield return new WaitForSeconds (delayTime);
		b_IsHitAnimation = false;
	}

}
