/*
 * Command handlers and condition checks for a trigger script runner. If_RemoveUnusedCmds uses
 * If_FindNextCmd to step between branch markers at the same nesting depth and If_CheckCond to pick
 * a branch. Other handlers play sounds and music and add or remove small-map effects and markers.
 * Event matching goes from an EventBlock to each wanted event and then to CheckValue for each
 * parameter, while condition blocks need every condition to pass. Script errors are reported
 * through SetError.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace scenario {
	partial class TriggerRunner {

		#region cmd
		/// <summary>
		/// Replaces the whole block, from start through its matching EndIf, with the commands of
		/// the first branch whose header passes If_CheckCond. If no branch passes, the block is
		/// just removed. Returns false when a branch has no closing marker.
		/// </summary>
		bool If_RemoveUnusedCmds(List<TriggerBase> cmd_list, int start) {
			var idx = start;
			List<TriggerBase> true_part = null;
			while (true) {
				var cmd = cmd_list[idx];
				// 无效区间并非if-elseif-end嵌套，直接删除
				if (cmd.ActionCommand == ActionCommand.EndIf) {
					var end_idx = idx + 1;
					// Example: start=2 and EndIf at 7 removes indices 2 to 7, six commands, then
					// the saved branch is inserted at index 2.
					cmd_list.RemoveRange(start, end_idx - start);
					if (true_part != null) {
						cmd_list.InsertRange(start, true_part);
					}
					return true;
				}

				var next_cmd_idx = If_FindNextCmd(cmd_list, idx + 1);
				if (next_cmd_idx < 0) {
					SetError("trigger script error: bad elseif/else/endif @ " + idx);
					return false;
				}

				// if后的条件为真，把真条件里的命令段临时保存起来
				if(true_part == null && If_CheckCond(cmd)) {
					true_part = ListUtils.Slice(cmd_list, idx + 1, next_cmd_idx);
				}

				idx = next_cmd_idx;
			}
		}

		// 找到当前cmd_list[start]命令所属的下一个elseif/else/endif命令
		int If_FindNextCmd(List<TriggerBase> cmd_list, int start) {
			var if_depth = 0;
			// Nested If raises the depth and nested EndIf lowers it, so only markers at depth 0
			// belong to the current block. Example: for [If B, EndIf, Else] the depth goes 1, then
			// 0, and the Else index is returned. Returns -1 if the list runs out.
			for (var idx = start; idx < cmd_list.Count; ++idx) {
				switch (cmd_list[idx].ActionCommand) {
					case ActionCommand.If:
						++if_depth;
						break;
					case ActionCommand.EndIf:
						if (if_depth == 0) {
							return idx;
						} else {
							--if_depth;
						}
						break;
					case ActionCommand.Else:
					case ActionCommand.ElseIf:
						if (if_depth == 0) {
							return idx;
						}

						break;
				}
			}
			return -1;
		}


		void SoundPlay(TriggerBase act) {
			var id = act.GetInt(this, "id", 0);
			// An id of 0 means no sound.
			if (id == 0) {
				return;
			}

			var pos = act.GetPos(this, false);
			// Without a position the sound plays as a UI sound; otherwise it plays at that
			// position.
			if (!pos.HasValue) {
				SoundManager.PlayUISound(id, false, false);
				return;
			}

			SoundManager.PlaySound(1, pos.Value, id, false);
		}

		void BGMPlay(TriggerBase act) {
			var id = act.GetInt(this, "id", 0);
			if (id == 0) {
				return;
			}

			SoundManager.PlayBackground(id, true);
		}

		void BGMStop(TriggerBase act) {
			SoundManager.PlayBackground(0, false);
		}

		void SmallMapEffect(TriggerBase act) {
			var id = act.GetString(this, "id", null);
			// When neither a pos nor a name argument is given, the command removes the entry with
			// this id instead of adding one.
			var remove = !act.HasArg("pos") && !act.HasArg("name");

			if (!remove) {
				var type = act.GetString(this, "type", null);
				var pos = act.GetPos(this, true);
				if (pos == null) {
					return;
				}

				PluginMM.mainui.small_map.PlayEffect(id, type, pos.Value);
			} else {
				PluginMM.mainui.small_map.StopEffect(id);
			}
		}

		void SmallMapObj(TriggerBase act) {
			var id = act.GetString(this, "id", null);
			var remove = !act.HasArg("pos") && !act.HasArg("name");

			if (remove) {
				PluginMM.small_map.model.RemoveLocalItem(id);
				return;
			}

			var sort = act.GetInt(this, "sort", 0);
			var pos = act.GetPos(this, true);
			if (pos == null) {
				return;
			}

			var item = new PackSmallMap.SmallMapItem();
			item.x = pos.Value.x;
			// The map's y coordinate takes the world z, so height is dropped.
			item.y = pos.Value.z;
			item.sort_id = sort;
			item.zhenying_id = 0;
			item.aoi_id = 0;
			item.state = 0;

			PluginMM.small_map.model.AddNamedLocalItem(id, item);
		}

		void SmallMapAddBoss(TriggerBase act) {
			PluginMM.small_map.AddLocalBossItem();
		}
		#endregion

		#region cond
		// 是否有事件 evt_block发生了cur_event
		bool CheckEvent(EventBlock evt_block, TriggerBase cur_event) {
			var res = false;
			var idx = 0;
			// True if any wanted event matches; an empty list gives false.
			while (idx < evt_block.evt_list.Count) {
				var want_evt = evt_block.evt_list[idx];
				if (CheckEvent(want_evt, cur_event)) {
					res = true;
					break;
				}

				++idx;
			}

			return res;
		}

		bool CheckEvent(TriggerBase want_evt, TriggerBase cur_evt) {
			if (want_evt.cmd != cur_evt.cmd) {
				return false;
			}

			var param_infos = want_evt.GetParams();
			var pi_idx = 0;
			while (pi_idx < param_infos.Length) {
				var pi = param_infos[pi_idx];
				// Each parameter of the wanted event must exist on the current event under the
				// same name; a missing one fails the match.
				var want_arg = cur_evt.GetString(this, pi.name, null);
				if (want_arg == null) {
					return false;
				}

				if (!CheckValue(pi.value, want_arg)) {
					return false;
				}

				++pi_idx;
			}

			return true;
		}

		bool CheckValue(string want_arg, string cur_value) {
			if (want_arg == cur_value) {
				return true;
			}

			var res = false;
			// A '|' splits the value into alternatives, each passed through ParseValue; a '|' at
			// index 0 does not trigger the split. Example: "1|3" against "3" is true.
			if (want_arg.IndexOf('|') > 0) {
				var args = want_arg.Split('|');
				var args_idx = 0;
				while (args_idx < args.Length) {
					var v = args[args_idx];
					if (ParseValue(v) == cur_value) {
						res = true;
						break;
					}
					++args_idx;
				}
			} else {
				res = ParseValue(want_arg) == cur_value;
			}

			return res;
		}

		// 检查块block上是否全都满足条件
		bool CheckCond(ConditionBlock cond_block, bool check_cond) {
			// Passing false skips all checks. Otherwise every condition must hold, and an empty
			// list gives true.
			if (!check_cond) {
				return true;
			}

			var res = true;
			var idx = 0;
			while (idx < cond_block.cond_list.Count) {
				var cond = cond_block.cond_list[idx];
				if (!CheckCond(cond)) {
					res = false;
					break;
				}

				++idx;
			}

			return res;
		}

		bool CheckCond(TriggerBase cond) {
			var res = false;
			switch (cond.CondCommand) {
				case CondCommand.State:
				{
					int state = GetState();
					var want_arg = cond.arg1;
					// The state is compared as a decimal string, so arg1 may list alternatives
					// with '|'.
					var cur_value = state.ToString();
					res = CheckValue(want_arg, cur_value);
				}
					break;

				case CondCommand.HasTask:
				{
					var task_id = cond.GetInt(this, "id", 0);
					var status = PluginMM.task.model.GetTaskStatus(task_id);
					var want_status = cond.GetInt(this, "status", 0);
					res = want_status == status;
				}
					break;

				case CondCommand.IsAllDead:
				{
					// With group_id, every group must pass IsPhaseDead(group_id, 5). With objid,
					// the result is true only if no listed object is found. With neither, an error
					// is set and the result stays false, as it does for any unhandled condition.
					if (cond.HasArg("group_id")) {
						var want_group_ids = cond.GetIntArr(this, "group_id", false);
						res = true;
						var idx = 0;
						while (idx < want_group_ids.Length) {
							var group_id = want_group_ids[idx];
							if (!PluginMM.obj.IsPhaseDead(group_id, 5)) {
								res = false;
								break;
							}

							++idx;
						}
					} else if (cond.HasArg("objid")) {
						var objids = cond.GetStringArr(this, "objid", true, false);
						res = true;
						var idx = 0;
						while (idx < objids.Length) {
							var objid = objids[idx];
							var obj = PluginMM.obj.FindObjByObjId(objid, true);
							if (obj != null) {
								res = false;
								break;
							}

							++idx;
						}
					} else {
						SetError("bad group_id arg for if is_dead");
					}
				}
					break;
			}

			return res;
		}
		#endregion
	}
}
