/*
 * Movement and buffer helpers for an object behaviour. StartMove checks the target against the
 * scene, builds a flat array of x,y floats that begins at the current ground position (a supplied
 * path, a found path, or a straight two-point segment), and hands it with the current speed to the
 * motion component. StopMove ends only one move type, while StopMoveNow ends any motion at once.
 * Speed, state queries and future position all go through the same motion object and the object's
 * data. The buffer region answers status questions from a buffer attribute object and a map of
 * buffer id to expiry time.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using entity;


public partial class ObjBehaviour:MonoBehaviour
{
	/// <summary>
	/// Returns false if the target is not a valid scene position, if a type 1 move stays in the
	/// same integer cell, if no usable path exists, or if the appear data is not fighter data;
	/// otherwise it starts the motion.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	bool StartMove(int move_type, float x1, float y1, float[] path, float error, bool goto_target, uint extra_mask = 0)
	{
		if (!PluginMM.scene.IsValidPos(x1, y1))
		{
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(427890), x1, y1);
			return false;
		}
		float x0, y0;
		x0 = _data.pos.x;
		y0 = _data.pos.z;
		float[] lpath;
		Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(427966), move_type, x0, y0, x1, y1);
		if (move_type == 1)
		{
			// Coordinates are truncated before comparing, so a move from (10.2, 5.9) to (10.8,
			// 5.1) counts as no move and stops any current move.
			if ((int)x0 == (int)x1 && (int)y0 == (int)y1)
			{
				Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428072), x0, y0, x1, y1);
				StopMove();
				return false;
			}
			// detect input path is valid ?
			if( path != null )
			{
				// A supplied path is kept only if its first point is in the same integer cell as
				// the current position. Its start is then set to the exact position, so the motion
				// begins where the object is.
				if ((int)x0 != (int)path[0] || (int)y0 != (int)path[1])
				{
					path = null;
				}
				else
				{
					path[0] = x0;
					path[1] = y0;
				}
			}
			if( path == null ) // auto find path
			{
				path = PluginMM.scene.FindPath(x0, y0, x1, y1, error, extra_mask, true);
				// With goto_target set, a failed search falls back to a direct segment to the
				// target, except for aoi_type 5, which stops instead.
				if (path == null && goto_target)
				{
					if (Data.aoi_type == 5)
					{
						StopMove();
						return false;
					}
					lpath = new float[4];
					lpath[0] = x0;
					lpath[1] = y0;
					lpath[2] = x1;
					lpath[3] = y1;
					path = lpath;
				}
				if (path == null) {
					Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428148), x0, y0, x1, y1, MathUtils.Distance(x0, y0, x1, y1), error);
					StopMove();
					return false;
				}
			}
		}
		else {
			// Move types other than 1 ignore path, error and extra_mask and always use a straight
			// segment.
			lpath = new float[4];
			lpath[0] = x0;
			lpath[1] = y0;
			lpath[2] = x1;
			lpath[3] = y1;
			path = lpath;
		}
		// This check runs after the path is built, and failing it returns without stopping any
		// current move.
		var appear_data = _data.appear as FighterAppearData;
		if( null == appear_data )
		{
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428268));
			return false;
		}
		_motion.StartMoveByClient(move_type, path, _data.speed);
		return true;
	}

	/// <summary>
	/// Builds a straight segment from the current x/z position to the target's x/z and passes it to
	/// Chongci with a fixed first argument of 5. The target is not validated.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendChongCiMove(Vector3 target_pos) {
		float x0, y0;
		x0 = Data.pos.x;
		y0 = Data.pos.z;
		float[] path = new float[4];
		path[0] = x0;
		path[1] = y0;
		path[2] = target_pos.x;
		path[3] = target_pos.z;
		_motion.Chongci(5, path);
	}

	/// <summary>
	/// This overload passes goto_target as false, so a failed path search never falls back to a
	/// direct segment.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	bool StartMove(int move_type, float x1, float y1, float[] path, float error, uint extra_mask = 0)
	{
		return StartMove(move_type, x1, y1, path, error, false, extra_mask);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void StopMove()
	{
		Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428294));
		Assert.AssertTrue(_is_client, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428314));
		// Only move type 1 is stopped here; other move types are left running.
		if (_move_type != 1)
		{
			return;
		}
		_motion.StopMoveByClient();
	}

	/// <summary>
	/// The notices are sent before _move_type is cleared, so SendMoveTypeNotice still receives the
	/// type that is ending.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	void StopMoveNow()
	{
		Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428358));
		_motion.Terminate();
		Notice(ObjNotice.ChangePos);
		SendMoveTypeNotice(_move_type, false);
		_move_type = 0;
	}

	public bool IsMoving
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _motion.MoveType != 0;
		}
	}

	/// <summary>
	/// IsMoving is true for any nonzero motion type, while this property is true only for type 2.
	/// </summary>
	public bool IsJumping
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _motion.MoveType == 2;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public Vector2 GetFuturePos(long time_offset)
	{
		float x, y;
		_motion.GetFuturePosition(time_offset, out x, out y);
		return new Vector2(x, y);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsChangeSpeed()
	{
		return _motion.IsChangeSpeed();
	}

	/// <summary>
	/// Sets a temporary speed of speed_new, anchored at the current ground position, that expires
	/// duration ms after now; the base speed is carried along. For example, game time 5000 with
	/// duration 2000 gives su_expire 7000.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ChangeSpeed(float speed_new, int duration) {
		var appear_data = Data.appear as FighterAppearData;
		if( null == appear_data )
		{
			Log.LogError("NULL FIGHTER APPEAR DATA", this);
			return;
		}
		ObjSpeedData speed = new ObjSpeedData();
		speed.su_speed = speed_new;
		speed.su_stop_y = Data.pos.z;
		speed.su_stop_x = Data.pos.x;
		speed.su_expire = TimeUtils.GetGameTimeMs() + duration;
		speed.speed = Data.speed;
		_motion.ChangeSpeed(speed, false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public float GetSpeed()
	{
		return _data.speed;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetSpeed(int speed)
	{
		// The integer is scaled by 1/10000, so 35000 becomes 3.5.
		_data.speed = speed/10000.0F;
	}

	#region for test role random action

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Test_RoleRandomAction(float radius) {
		Assert.AssertTrue(_is_client);
		SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428456), CmdType.Move, _Test_RoleRandomAction(radius));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	IEnumerator _Test_RoleRandomAction(float radius) {
		// Loops until StartMove fails. Each target is offset from the current position by the same
		// random amount on both axes.
		for(;;) {
			float rand_radius = UnityEngine.Random.Range(2.0F, radius);
			if( !StartMove(ObjData.MOVE_TYPE_IN_SKILL_CLIENT, _data.pos.x + rand_radius, _data.pos.z + rand_radius, null, 0) ) {
				yield break;
			}
			float time_left = 2;
			while(_motion.MoveType != ObjData.MOVE_TYPE_NULL) {
				time_left -= Time.deltaTime;
				// Every 2 seconds of a move that is still running, the target is moved again
				// relative to the current position.
				if( time_left <= 0.0F ) {
					// add random position
					_motion.NaviLocalTarget(_data.pos.x + rand_radius, _data.pos.z + rand_radius);
					time_left = 2;
				}
				yield return null;
			}
		}
	}

	#endregion

	#region logic buffer

	public LocalAIBufferAttrib BufferAttrib {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return _buffer_attrib; }
	}

	/// <summary>
	/// 无敌保护.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsWudiProtect() {
		return _buffer_attrib.IsWudiProtected;
	}

	/// <summary>
	/// 符文无敌.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsFuwenWudi() {
		return _buffer_attrib.IsFuwenProtected;
	}

	public bool IsBianshen {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return _buffer_attrib.InBianshen; }
	}

	/// <summary>
	/// 沉默检测，用于检测自动施法.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsFengyin() {
		return _buffer_attrib.IsFengyin;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Fengyin(int duration, bool only_main_role = true) {
		// By default, only the main role is affected.
		if( only_main_role && !IsMainRole ) return;
		var skill_data = Data.GetSkillData();
		if( null == skill_data || null == skill_data.skills ) return;
		foreach(var skill in skill_data.skills) {
			entity.SkillBase skill_base = DB.SkillBaseMap[skill.Key];
			// Skills with sort_id 0 are skipped; every other skill is given the duration through
			// the skill time info.
			if(skill_base.sort_id == 0) continue;
			GetSkillTimeInfo().Fengyin(skill_base, duration);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool HasBuffer(int buff_id) {
		// Returns false when the map is null or does not contain the id.
		return !(null == _buffer_map || !_buffer_map.ContainsKey(buff_id));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public long GetBufferExpire(int buff_id) {
		// Returns 0 when there is no map or no entry; otherwise returns the stored expiry.
		return _buffer_map == null || !_buffer_map.ContainsKey(buff_id) ? 0 : _buffer_map[buff_id];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsMonsterTouchDie() {
		return _buffer_attrib.IsTouchDie;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ReAddBufferAttachment() {
		// Each buffer's attachment is removed when attach_res_id is nonzero. It is then added
		// again at _ori_height times the buffer's height, but only if the scene effect check
		// allows it.
		foreach( var buf_id_key in _buffer_map ) {
			var b = DB.BufferBaseMap[buf_id_key.Key];
			if( b.attach_res_id != 0 ) 
				RemoveAttachment(String.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428494), b.attach_res_id));
			bool add_symbol = true;
			if( !SceneEffect.IsNeedShowAttackEffect(this, _scene_behavior) ) add_symbol = false;
			if( add_symbol ) 
				AddAttachment(String.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428494), b.attach_res_id), b.attach_res_id.ToString(), new Vector3(0, _ori_height * b.height, 0), 1f, false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RecvAddBuffer(int buf_id)
	{
		// Ids of 0 or below are ignored. Otherwise the expiry is the current game time plus the
		// configured duration, for example 10000 + 3000 = 13000.
		if( buf_id > 0 ) {
			var b = DB.BufferBaseMap[buf_id];
			RecvAddBuffer(buf_id, TimeUtils.GetGameTimeMs() + b.duration, 0, false);
		}
	}

	#endregion
}
