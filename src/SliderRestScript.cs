/*
 * Sets the Slider on this same object to 0 on both enable and disable, so it never shows an old
 * value when it reappears.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderRestScript : MonoBehaviour {

   void OnEnable()
    {
        this.gameObject.GetComponent<Slider>().value = 0f;
    }
    void OnDisable()
    {
        this.gameObject.GetComponent<Slider>().value = 0f;
    }
}
