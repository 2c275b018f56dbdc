/*
 * Holds plain runtime records for a scenario: areas, boxes with the object ids placed in them,
 * timers and tasks. The types have no logic beyond ToString, which renders their fields as text.
 * Callers fill and change the public fields directly.
 */
using System.Collections.Generic;
using UnityEngine;

namespace scenario
{
	internal class AreaInfo
	{
		public string go_id;

		public string[] types;

		public int used_count;

		public override string ToString()
		{
			return string.Format("{0}: {1}, Count: {2}", go_id, StringUtils.FormatArray(types), used_count);
		}
	}

	internal class BoxInfo
	{
		public string name;

		public BoxBehaviour box;

		public List<string> obj_ids;

		/// <summary>
		/// Copies the box's name at construction and starts with an empty id list, so box must not
		/// be null here.
		/// </summary>
		public BoxInfo(BoxBehaviour box)
		{
			this.name = box.name;
			this.box = box;
			this.obj_ids = new List<string>();
		}

		public override string ToString()
		{
			string arg = string.Join(", ", this.obj_ids.ToArray());
			// Reads the live box name rather than the name field stored at construction.
			return string.Format("{0}, objs: {1}", this.box.name, arg);
		}
	}

	public class TimerInfo
	{
		public int id;

		public int duration;

		public int state_idx;

		public bool can_add_time;

		public long time_start;

		public long time_end;

		public bool is_end;

		public int change_count;

		public long remain_time;

		public override string ToString()
		{
			// Prints eight fields; remain_time is left out.
			return string.Format("{0},{1},{2},{3},{4},{5},{6},{7}", new object[]
			{
				this.id,
				this.duration,
				this.state_idx,
				this.can_add_time,
				this.time_start,
				this.time_end,
				this.is_end,
				this.change_count
			});
		}
	}

	internal class TaskInfo
	{
		public int id;

		public TaskState state;

		public Transform pos;

		public int[] phase_ids;

		public string obj_id;

		public float finish_time;

		public override string ToString()
		{
			return string.Format("{0},{1},{2},{3}", new object[]
			{
				this.id,
				this.state,
				this.pos.name,
				StringUtils.FormatArray(this.phase_ids)
			});
		}
	}
}
