using UnityEngine;

/// <summary>
/// The ride's distance check; Levels_Handling sets the distance to beat for the level.
/// </summary>
public class Find_Distance : MonoBehaviour
{
	public float Distance_To_Beat_Enim;
}
