/*
 * Plays a timed fade sequence through chained Invoke calls. After 1 second Image_One tweens to
 * opaque white. Then, every 2 seconds, the next image in turn (One, Two, Three, Four) fades to
 * transparent white, with each tween lasting 1 second.
 */
using UnityEngine;

public class FadeInOut : MonoBehaviour
{
    public GameObject Image_One;
    public GameObject Image_Two;
    public GameObject Image_Three;
    public GameObject Image_Four;
    // Use this for initialization
    void Start() {
        Invoke("FadeIn_First",1f);
    }
    
    // Update is called once per frame
    void Update() {
    
    }
    
    void FadeIn_First() {
        TweenColor.Begin(Image_One,1, Color.white);
        Invoke("FadeIn_Second",2f);
    }
    
   void FadeIn_Second() {
        TweenColor.Begin (Image_One, 1, new Color (1f, 1f, 1f, 0f));
        Invoke("FadeIn_Third",2f);
    }
    
   void FadeIn_Third() {
        TweenColor.Begin (Image_Two, 1, new Color (1f, 1f, 1f, 0f));
        Invoke("FadeIn_Four",2f);
    }
    
   void FadeIn_Four() {
        TweenColor.Begin (Image_Three, 1, new Color (1f, 1f, 1f, 0f));
        Invoke("FadeIn_Five",2f);
    }
    
   void FadeIn_Five() {
        TweenColor.Begin (Image_Four, 1, new Color (1f, 1f, 1f, 0f));
    }
    void FadeIn_Six() {
        TweenColor.Begin (Image_Four, 1, Color.white);
    }
}
