using System;
using UnityEngine;

/// <summary>
/// 锁定视角的镜头: 以 angle_x / angle_y 和 distance 跟随 target (高度加 offset_y), 平滑移动和转向
/// </summary>
public class LockViewCameraController : MonoBehaviour
{
	public Transform target;
	public float distance = 10f;
	public float angle_x = 30f;
	public float angle_y = 0f;
	public float offset_y = 0f;
	public float move_speed = 20f;
	public float look_at_speed = 10f;

	public event Action LateUpdateEvent;

	bool _no_anim = true;

	public void StartMove(Transform t, bool play_anim)
	{
		target = t;
		enabled = true;
		if (!play_anim)
			SetNoAnim();
	}

	public void StopMove()
	{
		enabled = false;
	}

	// 下一帧直接到位, 不做平滑
	public void SetNoAnim()
	{
		_no_anim = true;
	}

	void LateUpdate()
	{
		if (target == null)
			return;

		Vector3 look_pos = target.position + new Vector3(0f, offset_y, 0f);
		Quaternion rot = Quaternion.Euler(angle_x, angle_y, 0f);
		Vector3 dst_pos = look_pos - rot * Vector3.forward * distance;
		// 镜头看着 target (offset_y 只抬高镜头): CameraParams 的 offset_y 8 / angle_x 8 / fov 20 下目标才在画面中
		if (target.position != dst_pos)
			rot = Quaternion.LookRotation(target.position - dst_pos);

		if (_no_anim)
		{
			transform.position = dst_pos;
			transform.rotation = rot;
			_no_anim = false;
		}
		else
		{
			float dt = Time.deltaTime;
			transform.position = Vector3.Lerp(transform.position, dst_pos, Mathf.Clamp01(move_speed * dt));
			transform.rotation = Quaternion.Slerp(transform.rotation, rot, Mathf.Clamp01(look_at_speed * dt));
		}

		if (LateUpdateEvent != null)
			LateUpdateEvent();
	}
}
