using UnityEngine;

/// <summary>
/// The player's ride: the values that InGameGUI shows and tallies.
/// </summary>
public class player_controls : MonoBehaviour
{
	public float total_distance;
	public float show_hs;
	public float show_op_lane_dis;
	public int show_close_calls;
	public int missiles_avail;
	public float player_speed;
	public float missile_time;
	public int total_score;
	public bool flag_missile_fired;
	public int close_calls;
	public float keep_above_hs;
	public float opposit_lane_dis;
}
