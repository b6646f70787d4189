/*
 * Wraps this object's UISlider, starting it at 0.2 and letting callers set any fill.
 */
using UnityEngine;

public class ProgressBarScript : MonoBehaviour {

    private UISlider slider;

    void Awake() {
        slider = GetComponent<UISlider>();
    }
	// Use this for initialization
    void Start()
    {
        SliderUpdate(0.2f);
    }

    public void SliderUpdate(float x) {
        slider.sliderValue = x;
    }
}
