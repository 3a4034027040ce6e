using UnityEngine;

public class SideCharacters : MonoBehaviour
{

    Animator _self;

    // Use this for initialization
    void Start()
    {
        // Needs an Animator on the same object.
        _self = GetComponent<Animator>();
        ChangeIdleAnimation();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void ChangeIdleAnimation()
    {
        // The int overload excludes the upper bound, so this picks idle 0, 1 or 2.
        int _anim = Random.Range(0, 3);
        _self.SetInteger("IdleNumber", _anim);
    }
}
