/*
 * Acts as a three-tab switcher for the boost, earn-coin and store panels. Each click handler shows
 * its own panel and hides the other two. It also sets its own button background to the pressed
 * sprite and resets the other two to their normal sprites, so exactly one tab looks pressed. Start
 * caches the first UISlicedSprite under each button, and every handler depends on Start having run
 * first. Sprite names are used exactly as they appear in the atlas strings.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    public GameObject boostGridPanel;
    public GameObject storeGridPanel;
    public GameObject earncoinGridPanel;
    
    public GameObject boostButton;
    public GameObject earncoinButton;
    public GameObject storeButton;

    private UISlicedSprite boostButtonBackground_Sprite;
    private UISlicedSprite earncoinButtonBackground_Sprite;
    private UISlicedSprite storeButtonBackground_Sprite;
    // Use this for initialization
    void Start() {
        boostButtonBackground_Sprite = boostButton.GetComponentInChildren<UISlicedSprite> ();
        earncoinButtonBackground_Sprite = earncoinButton.GetComponentInChildren<UISlicedSprite> ();
        storeButtonBackground_Sprite = storeButton.GetComponentInChildren<UISlicedSprite> ();
    }
    
    // Update is called once per frame
    void Update() {
    
    }
    
    void performBoostButtonOnClick() {

        boostButtonBackground_Sprite.spriteName = "boosts_pressed";
        earncoinButtonBackground_Sprite.spriteName = "earn_coin";
        storeButtonBackground_Sprite.spriteName = "store";

        boostGridPanel.SetActive(true);
        earncoinGridPanel.SetActive(false);
        storeGridPanel.SetActive(false);        
    }
    
    void performEarnCoinButtonOnClick() {
        
        earncoinButtonBackground_Sprite.spriteName = "earn_coinpressed";
        boostButtonBackground_Sprite.spriteName = "boosta_normal";
        storeButtonBackground_Sprite.spriteName = "store";
        
        boostGridPanel.SetActive(false);
        earncoinGridPanel.SetActive(true);
        storeGridPanel.SetActive(false);        
        
    }
    
    void performStoreButtonOnClick() {
        
        earncoinButtonBackground_Sprite.spriteName = "earn_coin";
        boostButtonBackground_Sprite.spriteName = "boosta_normal";
        storeButtonBackground_Sprite.spriteName = "store_pressed";
        
        boostGridPanel.SetActive(false);
        earncoinGridPanel.SetActive(false);
        storeGridPanel.SetActive(true);        
        
    }
    
    void OnButtonClick1() {
        
    }
    
    void OnButtonClick2() {
    }
}
