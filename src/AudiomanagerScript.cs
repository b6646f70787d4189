/*
 * Plays six clips, which are assigned from outside as Scenes.Camera does. Each public method plays
 * one clip once through the AudioSource cached in Awake, so calls that overlap layer their sounds
 * instead of cutting each other off.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sound clips through the AudioSource on the AudioManager object.
/// </summary>
public class AudiomanagerScript : MonoBehaviour {

	public AudioClip menuBtnClip;
	public AudioClip powerClip;
	public AudioClip coinClip;
	public AudioClip jumpClip;
	public AudioClip killLukaClip;
	public AudioClip breakBarrigadeClip;
	private AudioSource source;

	void Awake () {
		source = GetComponent<AudioSource>();
	}

	public void MenuBtnSoundSound () {
		source.PlayOneShot(menuBtnClip);
	}

	public void PowerSound () {
		source.PlayOneShot(powerClip);
	}

	public void CoinSound () {
		source.PlayOneShot(coinClip);
	}

	public void JumpSound () {
		source.PlayOneShot(jumpClip);
	}

	public void KillLukaSound () {
		source.PlayOneShot(killLukaClip);
	}

	public void BreakBarrigadeSound () {
		source.PlayOneShot(breakBarrigadeClip);
	}
}
