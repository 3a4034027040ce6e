using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Drives the bow's draw and release from a UI slider and the animator. LaunchArrow spawns the
/// arrow.
/// </summary>
public class BowAnimation : MonoBehaviour {
    public GameObject bowMesh;
    public GameObject arrow;
    public GameObject bowTaretObject;
    public Animator _selfAnim;
    public static BowAnimation _instance;
    public Slider _slider;
	// Use this for initialization
	void Start () {
        _selfAnim = GetComponent<Animator>();
        // The static instance points to the most recently started bow.
        _instance = this;
	}
	
	// Update is called once per frame
	void Update () {

    }
    void OnPullingStart()
    {
        bowMesh.gameObject.SetActive(true);

       
    }

    void MoveBack()
    {
        iTween.MoveTo(bowMesh, iTween.Hash("z", 0.2f, "time", 1f, "easetype", iTween.EaseType.linear , "islocal", true));
    }

    void LaunchArrow()
    {
        // The arrow starts at the bow mesh and takes the aim object's rotation, and BowArrowController
        // launches it with the pull. The mesh is then hidden and reset for the next draw.
        GetComponent<BowArrowController>().OnArrowLaunched(Instantiate(arrow, bowMesh.transform.position,bowTaretObject.transform.rotation), _slider.value);//get arrow
        bowMesh.gameObject.SetActive(false);
        bowMesh.transform.localPosition = Vector3.zero;
    }
    public void OnButtonDown()
    {
        if (_selfAnim == null)
            return;
        _selfAnim.SetBool("Pulled", true);
    }

    public void OnButtonUp()
    {
        if (_selfAnim == null)
            return;
        // A release above 0.8 on the slider fires if an arrow is left or a free-arrow pass runs.
        // Anything else cancels and resets the draw.
        if (_slider.value > 0.8f && (StaticVariables._iTotalArrowsInLevel > 0 || PlayerPrefs.GetInt(StaticVariables._ArrowFreeTimeAva) != 0))
        {
            Debug.Log("ButtonUp");
            _selfAnim.SetTrigger("LaunchAnim");
            
            // The draw resets 0.52 s after the launch trigger.
            Invoke("After", 0.52f);
            
        }
        else
        {
            _selfAnim.SetBool("Pulled", false); 
            _slider.value = 0;
            _selfAnim.SetFloat("PullValue", _slider.value);
            bowMesh.transform.localPosition = new Vector3(_slider.value * 0.2f, 0, 0);
        }
    }

    public void OnSliderPull()
    {
        _selfAnim.SetFloat("PullValue", _slider.value);
        // The mesh moves back along local z by up to 0.2 at full draw, so a slider value of 0.5
        // gives 0.1.
        bowMesh.transform.localPosition = new Vector3(0,0, _slider.value * 0.2f);
    }

    void After()
    {
        _selfAnim.SetBool("Pulled", false);
        _slider.value = 0;
        _selfAnim.SetFloat("PullValue", _slider.value);
        // With the slider at 0 this returns the mesh to the bow's origin.
        bowMesh.transform.localPosition = new Vector3(_slider.value * 0.2f, 0, 0);
    }
}
