using UnityEngine;

/// <summary>
/// Holds what the scenes share: the sounds, the coin store and the level chosen to ride. It is
/// kept across scene loads.
/// </summary>
public class GameController : Singleton<GameController>
{
	public SoundController soundController;
	public StoreManager storeManager;
	public int SelectedLevel;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
