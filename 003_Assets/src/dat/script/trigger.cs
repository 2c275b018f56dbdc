/*
 * Holds a parsed trigger script as a tree: a TriggerBlock owns EventBlocks, each with event lines
 * and ConditionBlocks, and each ConditionBlock may own an ActionBlock of command lines. The Dump
 * methods walk this tree top-down and add four spaces of indent per level. GetInitState decides
 * once whether a trigger needs a state, deferring to its linked template block if there is one.
 * Commands are matched by the lower-cased names of enum values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace scenario
{
	internal class TriggerBlock
	{
		// info: #create_trigger / #create_template / #create_element 那一行, 参数 id, template_id
		public TriggerBlock(TriggerBase info)
		{
			this.info = info;
			this.type = EnumUtils.Parse<TriggerCommand>(info.cmd, TriggerCommand.Trigger);
			this.id = info.GetArg(null, "id", false);
			this.tmp_id = info.GetArg(null, "template_id", false);
			this.evt_list = new List<EventBlock>();
			// -2 marks the initial state as not yet computed; a state_idx of -1 keeps Dump from
			// printing a stage line.
			this._init_state = -2;
			this.state_idx = -1;
		}

		public void Dump(StringBuilder sb, string prefix, TriggerRunner runner)
		{
			sb.AppendFormat("{0}#create_{1} : {2}\n", prefix, type, id);
			if(state_idx >= 0) sb.AppendFormat("[stage{0}]\n", state_idx);

			switch(type) {
			case TriggerCommand.Trigger: break;
			// _params must be set before a Template block is dumped, since string.Join throws on a
			// null array.
			case TriggerCommand.Template: sb.AppendFormat("#template_execute : {0}\n", string.Join(",", _params)); break;
			case TriggerCommand.Element: sb.AppendFormat("#element_execute : {0}, {1}\n", tmp_id, info.DumpArgs(null, false)); break;
			default: sb.Append("\n"); break;
			}
			prefix += "    ";

			foreach(EventBlock evt in evt_list) evt.Dump(sb, prefix, runner);
		}

		public int GetInitState()
		{
			// The result is cached, so tmp_block must be linked before the first call. For
			// example, an element whose template has a statechange event gets 0 even with no
			// events of its own.
			if(_init_state == -2) {
				if(tmp_block != null) _init_state = tmp_block.GetInitState();
				else if(NeedState()) _init_state = 0;
				else _init_state = -1;
			}
			return(_init_state);
		}

		private bool NeedState()
		{
			// Both sides are compared in lower case: the script's cmd is lower-cased in HasEvent
			// and HasCond, so "StateChange" and "statechange" match alike.
			string evt = EventCommand.StateChange.ToString().ToLower();
			string cond = CondCommand.State.ToString().ToLower();

			foreach(EventBlock item in evt_list) {
				if(item.HasEvent(evt) == true) return(true);
				if(item.HasCond(cond) == true) return(true);
			}
			return(false);
		}

		public bool HasEvent(EventCommand evt)
		{
			string cmd = evt.ToString().ToLower();
			return(evt_list.Find(x => x.HasEvent(cmd)) != null);
		}

		public TriggerBase info;
		public List<EventBlock> evt_list;
		public TriggerCommand type;
		public string id;
		private int _init_state;
		public TriggerBlock tmp_block;
		public int state_idx;
		public string[] _params;
		public string tmp_id;
	}
	
	internal class EventBlock
	{
		public EventBlock()
		{
			evt_list = new List<TriggerBase>();
			cond_list = new List<ConditionBlock>();
		}

		public void Dump(StringBuilder sb, string prefix, TriggerRunner runner)
		{
			sb.AppendFormat("{0}#event\n", prefix);
			foreach(TriggerBase a in evt_list) sb.AppendFormat("{0}{1}\n", prefix, a.DumpArgs(runner, true));
			prefix += "    ";
			foreach(ConditionBlock a in cond_list) a.Dump(sb, prefix, runner);
		}

		public bool HasEvent(string cmd_low)
		{
			return(evt_list.Find(x => x.cmd.ToLower() == cmd_low) != null);
		}

		public bool HasCond(string cond_low)
		{
			return(cond_list.Find(x => x.HasCond(cond_low)) != null);
		}

		public List<TriggerBase> evt_list;
		public List<ConditionBlock> cond_list;
	}

	internal class ConditionBlock
	{
		public ConditionBlock()
		{
			cond_list = new List<TriggerBase>();
		}

		public bool HasCond(string cond_low)
		{
			return(cond_list.Find(x => x.cmd.ToLower() == cond_low) != null);
		}

		public void Dump(StringBuilder sb, string prefix, TriggerRunner runner)
		{
			sb.AppendFormat("{0}#condition\n", prefix);
			foreach(TriggerBase a in cond_list) sb.AppendFormat("{0}{1}\n", prefix, a.DumpArgs(runner, true));
			// A condition with no action prints only its header and condition lines.
			if(act_block == null) return;
			prefix += "    ";
			act_block.Dump(sb, prefix, runner);
		}

		public List<TriggerBase> cond_list;
		public ActionBlock act_block;
	}

	internal class ActionBlock
	{
		public ActionBlock(ConditionBlock cond_block)
		{
			this.cond_block = cond_block;
			this.cmd_list = new List<TriggerBase>();
			this.dep_res_ids = new List<string>();
		}

		public void Dump(StringBuilder sb, string prefix, TriggerRunner runner)
		{
			sb.AppendFormat("{0}#cmd_list\n", prefix);
			if(cmd_list == null) return;

			foreach(TriggerBase a in cmd_list) sb.AppendFormat("{0}    {1}\n", prefix, a.DumpArgs(runner, true));
		}

		public ConditionBlock cond_block;
		public List<TriggerBase> cmd_list;
		public List<string> dep_res_ids;
	}
}
