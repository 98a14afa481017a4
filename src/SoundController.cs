using UnityEngine;

/// <summary>
/// Plays the game's sounds, each from its own AudioSource.
/// </summary>
public class SoundController : MonoBehaviour
{
	public AudioSource buttonClickSource;
	public AudioSource bikerSoundSource;
	public AudioSource bikeEngineSource;

	public void PlayButtonClick()
	{
		buttonClickSource.Play();
	}

	public void ref_BikerSound(bool play)
	{
		if (play)
		{
			bikerSoundSource.Play();
		}
		else
		{
			bikerSoundSource.Stop();
		}
	}

	public void bikeEngine()
	{
		bikeEngineSource.Play();
	}
}
