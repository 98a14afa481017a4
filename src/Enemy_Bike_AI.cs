using UnityEngine;

/// <summary>
/// A rival bike; Levels_Handling sets its top speed for the level.
/// </summary>
public class Enemy_Bike_AI : MonoBehaviour
{
	public float Enim_Max_Racing_Speed;
}
