using UnityEngine;

/// <summary>
/// Plays the game's clips: one-shot sounds on the sound source, looping music on the music source.
/// The clips are set on the scene's SoundManager; stateSounds holds one clip a
/// GameManager.SoundState, in that enum's order.
/// </summary>
public class SoundManager : SingeltonBase<SoundManager> {

	public AudioClip[] npcSounds;
	public AudioClip[] breakableSounds;
	public AudioClip[] otherSounds;
	public AudioClip[] stateSounds;

	public AudioSource soundSource;
	public AudioSource musicSource;

	void Awake() {
		if (soundSource == null) {
			soundSource = gameObject.AddComponent<AudioSource>();
		}
		if (musicSource == null) {
			musicSource = gameObject.AddComponent<AudioSource>();
		}
	}

	public void playNPCSound(int index) {
		PlayOnce(npcSounds, index);
	}

	public void playBreakableSound(int index) {
		PlayOnce(breakableSounds, index);
	}

	public void playOtherSound(int index) {
		PlayOnce(otherSounds, index);
	}

	// The clip of a state, once (GameManager.ChangeState).
	public void playStateSound(GameManager.SoundState state) {
		PlayOnce(stateSounds, (int)state);
	}

	// The clip of a state, looped as music.
	public void setGameLevelSounds(GameManager.SoundState state) {
		AudioClip clip = GetClip(stateSounds, (int)state);
		if (clip == null) {
			return;
		}
		musicSource.clip = clip;
		musicSource.loop = true;
		musicSource.Play();
	}

	public void MuteSound() {
		soundSource.mute = true;
	}

	public void UnMuteSound() {
		soundSource.mute = false;
	}

	public void MuteMusic() {
		musicSource.mute = true;
	}

	public void UnMuteMusic() {
		musicSource.mute = false;
	}

	void PlayOnce(AudioClip[] clips, int index) {
		AudioClip clip = GetClip(clips, index);
		if (clip != null) {
			soundSource.PlayOneShot(clip);
		}
	}

	// A clip that is not set plays nothing.
	AudioClip GetClip(AudioClip[] clips, int index) {
		if (clips == null || index < 0 || index >= clips.Length) {
			return null;
		}
		return clips[index];
	}
}
