using UnityEngine;

/// <summary>
/// The more-games settings that ReadData reads.
/// </summary>
public class ServerManager : MonoBehaviour
{
	public string moreGamesURL;
	public bool updateMoreGames;
	public bool canInitializeMoreGames;
}
