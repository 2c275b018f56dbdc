/*
 * Holds default camera tuning values as public fields, with no behavior.
 */
using UnityEngine;

class CameraParams
{
	public float move_speed = 20;
	public float look_at_speed = 10;

	public float distance = 30f;
	public float offset_y = 8.0f;
	public float angle_x = 8;
	public float angle_y = 0;
	public float fov = 20;
}
