using UnityEngine;

/// <summary>
/// Makes the hero blink by swapping its mesh texture: eyes open for a while, closed for a moment.
/// The power-ups cancel both steps while they show a texture of their own.
/// </summary>
public class PlayerTextureChanger : MonoBehaviour {

	public Texture eyeOpenTexture;
	public Texture eyeCloseTexture;
	public float openTime = 3f;
	public float closeTime = 0.2f;

	void Start () {
		EyeBlinkOn();
	}

	public void EyeBlinkOn () {
		CencelBlinkOn();
		CencelBlinkOFF();
		BlinkOff();
	}

	void BlinkOn () {
		renderer.material.mainTexture = eyeCloseTexture;
		Invoke("BlinkOff", closeTime);
	}

	void BlinkOff () {
		renderer.material.mainTexture = eyeOpenTexture;
		Invoke("BlinkOn", openTime);
	}

	public void CencelBlinkOn () {
		CancelInvoke("BlinkOn");
	}

	public void CencelBlinkOFF () {
		CancelInvoke("BlinkOff");
	}
}
