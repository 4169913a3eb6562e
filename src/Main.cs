using UnityEngine;

/// <summary>
/// The game's one Main: the player's coins, kept in PlayerPrefs, and 2D sounds from Resources.
/// </summary>
public class Main : MonoBehaviour
{
	private static Main sington;

	public static Main Sington()
	{
		// Made on the first call, as UITweenCtrl.SingTon does.
		if(sington==null){
			GameObject go = new GameObject();
			go.name = "Main";
			sington = go.AddComponent<Main>();
		}
		return sington;
	}

	public void ChangeCoin(int n)
	{
		PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin", 0) + n);
	}

	public void Play2DSound(string name, float volume, float pitch, float delay, float pan)
	{
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.clip = (AudioClip)Resources.Load(name);
		source.volume = volume;
		source.pitch = pitch;
		source.pan = pan;
		source.PlayDelayed(delay);
	}
}
