/*
 * Drives one animal's Animator and movement. Unless it is resting (mb_justEat) or fleeing
 * (mb_runAway), it walks out to mt_endPoint and back toward its start position, and moves the end
 * point to a random nearby spot at each turnaround. EscapeThePlayer sets the run animation and
 * moves the animal forward fast. StopTheRun returns it to idle. The Animator bools idleAnimal,
 * walkAnimal and RunAway are set together, so only one is true at a time.
 */
using UnityEngine;

public class AnimalAnimControl : MonoBehaviour {

    Animator anim_control;
    public bool mb_justEat;
    public float mf_walkSpeed;

    public Transform mt_endPoint;
    Vector3 mv_iniPosi;
    public bool mb_walkBack;

    public bool mb_runAway;

    // Use this for initialization
    void Start () {
        anim_control = this.gameObject.GetComponent<Animator>();
        // The start position is stored in parent space; new wander targets are picked around it,
        // and the return leg heads back to it.
        mv_iniPosi = this.transform.localPosition;

        if (!mb_justEat)
        {
            anim_control.SetBool("idleAnimal", false);
            anim_control.SetBool("walkAnimal", true);
        }
        else
        {
            anim_control.SetBool("idleAnimal", true);
            anim_control.SetBool("walkAnimal", false);
        }
	}

    /// <summary>
    /// Distance from the start position to the current end point, recomputed each wandering frame,
    /// so after the end point moves it measures to the new spot.
    /// </summary>
    float _startDist;
	// Update is called once per frame
	void Update () {

        if (!mb_justEat && !mb_runAway)
        {
            _startDist = Vector3.Distance(mv_iniPosi, mt_endPoint.localPosition);
            WalkingArea();
        }

        if (mb_runAway)
        {
            // Moves along the current facing at five times walk speed; for example, a walk speed
            // of 2 gives 10 units per second.
            this.transform.Translate(Vector3.forward * Time.deltaTime * (mf_walkSpeed * 5));
        }
    }

    public void WalkingArea()
    {
        // Outbound leg: turn toward the end point and step forward until within 0.5 units of it.
        if (Vector3.Distance(this.transform.localPosition, mt_endPoint.localPosition) > .5f && !mb_walkBack)
        {
            Vector3 targetPosition = mt_endPoint.localPosition;
            // Copying the animal's own height keeps the look direction level, so the animal
            // doesn't tilt.
            targetPosition.y = this.transform.localPosition.y;
            Quaternion targetRotation = Quaternion.LookRotation(targetPosition - this.transform.localPosition);
            // Interpolating by deltaTime times 5 eases the turn over several frames instead of
            // snapping.
            this.transform.localRotation = Quaternion.Slerp(this.transform.localRotation, targetRotation, Time.deltaTime * 5);

            this.transform.Translate(Vector3.forward * Time.deltaTime * mf_walkSpeed);
        }
        else
        {
            if (!mb_walkBack)
            {
                mb_walkBack = true;
                // Integer Random.Range excludes its upper bound, so the new end point lies -10 to
                // 9 units from the start on x and z.
                mt_endPoint.localPosition = new Vector3(mv_iniPosi.x + Random.Range(-10,10),mt_endPoint.localPosition.y,
                    mv_iniPosi.z + Random.Range(-10, 10));
            }

            // Return leg: keeps walking toward the start while closer to the new end point than
            // the start is. Once that distance reaches _startDist, mb_walkBack clears and the next
            // frame heads out again.
            if (Vector3.Distance(this.transform.localPosition, mt_endPoint.localPosition) < _startDist)
            {
                Vector3 targetPosition = mv_iniPosi;
                targetPosition.y = this.transform.localPosition.y;
                Quaternion targetRotation = Quaternion.LookRotation(targetPosition - this.transform.localPosition);
                this.transform.localRotation = Quaternion.Slerp(this.transform.localRotation, targetRotation, Time.deltaTime * 5);

                this.transform.Translate(Vector3.forward * Time.deltaTime * mf_walkSpeed);
            }
            else
                mb_walkBack = false;
        }
    }

    Transform mt_playerPosi;
    public void EscapeThePlayer(Transform g_player)
    {
        mt_playerPosi = g_player;
        // Repeated calls while already running only refresh the stored transform and leave the
        // animator alone.
        if (!mb_runAway)
        {
            mb_runAway = true;
            mb_justEat = false;
            anim_control.SetBool("idleAnimal", false);
            anim_control.SetBool("walkAnimal", false);
            anim_control.SetBool("RunAway", true);
        }
    }

    public void StopTheRun()
    {
        mb_runAway = false;
        // Because Update wanders only when both flags are false, setting mb_justEat leaves the
        // animal idle after a chase instead of wandering.
        mb_justEat = true;
        anim_control.SetBool("idleAnimal", true);
        anim_control.SetBool("walkAnimal", false);
        anim_control.SetBool("RunAway", false);
    }
}
