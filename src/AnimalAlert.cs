/*
 * Watches the distance between this object and the object named "Main Camera", and alerts the
 * animals grouped under it. When the camera comes within 2 units, each AnimalAnimControl in
 * chickenControl is told to flee from it. When the camera leaves that range, each is told to stop.
 * Start first collects the children named CHICKEN or BOAR, then their AnimalAnimControl
 * components. mb_alert makes the calls fire only when the camera crosses the 2-unit boundary, not
 * on every frame.
 */
using UnityEngine;

public class AnimalAlert : MonoBehaviour {

    public GameObject[] chickenChild;
    public AnimalAnimControl[] chickenControl;

    GameObject mg_player;

    /// <summary>
    /// Records which side of the 2-unit radius the camera was on last frame, so the flee and stop
    /// calls go out once per crossing.
    /// </summary>
    bool mb_alert;

	// Use this for initialization
	void Start () {
        mg_player = GameObject.Find("Main Camera");
        // Sized to all children, but only the matching ones are stored, packed from index 0. For
        // example, 5 children with 3 matching fill indices 0 to 2 and leave 3 and 4 null.
        chickenChild = new GameObject[this.transform.childCount];
        GetChildrenGameObject();
    }
	
	// Update is called once per frame
	void Update () {

        // Distance is in world units, measured from this group object rather than from each
        // animal.
        if(Vector3.Distance(this.transform.position, mg_player.transform.position) < 2)
        {
            if (mb_alert)
                return;

            mb_alert = true;
            for (int i = 0; i < chickenControl.Length; i++)
            {
                chickenControl[i].EscapeThePlayer(mg_player.transform);
            }
        }
        else
        {
            if (!mb_alert)
                return;

            mb_alert = false;
            for (int i = 0; i < chickenControl.Length; i++)
            {
                chickenControl[i].StopTheRun();
            }
        }

    }

    public void GetChildrenGameObject()
    {
        // With no children there is nothing to scan, so the component lookup is skipped as well.
        if (chickenChild.Length <= 0)
            return;

        int i = 0;
        foreach (Transform childTransform in transform)
        {
            if (childTransform.name == "CHICKEN" || childTransform.name == "BOAR")
            {
                chickenChild[i] = childTransform.gameObject;
                i++;
            }


        }
        // Has to run after the name scan, because it reads the slots that the scan filled.
        GetChildrenSCript();
    }

    public void GetChildrenSCript()
    {
        // chickenControl is filled at the same indices as chickenChild, up to its first empty slot.
        for (int i = 0; i < chickenChild.Length && chickenChild[i] != null; i++)
        {
            chickenControl[i] = chickenChild[i].GetComponent<AnimalAnimControl>();
        }
    }
}
