using UnityEngine;

/// <summary>
/// Base of the game's one-of-a-kind managers: Instance is the one among the loaded objects.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
			}
			return instance;
		}
	}
}
