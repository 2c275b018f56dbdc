/*
 * Caches the rotary score snapshot and its score-return data, and keeps them current from server
 * messages. OnAppInit registers three receive handlers that replace or patch the cached objects
 * and then raise the matching event, so listeners read state that is already updated. The two info
 * requests send the cached uptime, or 0 when nothing is cached yet. OnRestart clears both caches,
 * so the next requests send 0.
 */
using PackRotaryJiFen;
using System;
using System.Collections.Generic;

public partial class RotaryScoreModel : Model
{
	public partial class RotaryScoreData
	{
		public int uptime;

		public Dictionary<int, RotaryJiFenDetail> detail_dic;

		public List<RotaryJiFenDetail> detail_list;

		public int jifen_today;

		public RotaryScoreData(M2C_ROTARY_JIFEN_INFO info)
		{
			// An absent uptime is stored as 0.
			uptime = info.uptime.GetValueOrDefault();
			jifen_today = info.jifen_today;
			// A missing detail list becomes an empty one, so later lookups and patches never meet
			// a null list.
			detail_list = info.detail ?? new List<RotaryJiFenDetail>();
			detail_dic = new Dictionary<int, RotaryJiFenDetail>();
			// If two entries share a sort_id, the later one wins in the dictionary, while the list
			// keeps both.
			foreach (RotaryJiFenDetail d in detail_list)
				detail_dic[d.sort_id] = d;
		}
	}

	public RotaryScoreControl control;

	public RotaryScoreModel.RotaryScoreData rotary_score_data;

	public M2C_ROTARY_JIFEN_RETURN score_return_data;

	public event Action RotaryScoreInfoUpEvent;

	public event Action ScoreReturnInfoUpEvent;

	public event Action<int> RotaryScoreActionEvent;

	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_ROTARY_JIFEN_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvRotaryScoreInfo), typeof(M2C_ROTARY_JIFEN_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_ROTARY_JIFEN_ACTION, new OpcodeMap.NetPackProbufCallback(this.RecvRotaryScoreAction), typeof(M2C_ROTARY_JIFEN_ACTION));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_ROTARY_JIFEN_RETURN, new OpcodeMap.NetPackProbufCallback(this.RecvScoreReturnInfo), typeof(M2C_ROTARY_JIFEN_RETURN));
	}

	public override void OnRestart()
	{
		this.rotary_score_data = null;
		this.score_return_data = null;
	}
	
	public void SendGetRotaryScoreInfo()
	{
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ROTARY_JIFEN_INFO, new C2M_ROTARY_JIFEN_INFO
		{
			uptime = new int?((this.rotary_score_data != null) ? this.rotary_score_data.uptime : 0)
		});
	}

	private void RecvRotaryScoreInfo(object obj)
	{
		M2C_ROTARY_JIFEN_INFO m2C_ROTARY_JIFEN_INFO = obj as M2C_ROTARY_JIFEN_INFO;
		// Each info message replaces the whole snapshot instead of merging into it.
		this.rotary_score_data = new RotaryScoreModel.RotaryScoreData(m2C_ROTARY_JIFEN_INFO);
		if (this.RotaryScoreInfoUpEvent != null)
		{
			this.RotaryScoreInfoUpEvent();
		}
	}
	
	public void SendRotaryScoreAction(int sort_id)
	{
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ROTARY_JIFEN_ACTION, new C2M_ROTARY_JIFEN_ACTION
		{
			sort_id = sort_id
		});
	}

	private void RecvRotaryScoreAction(object obj)
	{
		M2C_ROTARY_JIFEN_ACTION data = obj as M2C_ROTARY_JIFEN_ACTION;
		// Without a snapshot the update is dropped, but the event below still fires with the
		// sort_id.
		if (this.rotary_score_data != null)
		{
			this.rotary_score_data.detail_dic[data.sort_id] = data.detail;
			// The list entry with this sort_id is replaced in place, or the detail is appended if
			// none exists, keeping the list in step with the dictionary.
			int num = this.rotary_score_data.detail_list.FindIndex((RotaryJiFenDetail x) => x.sort_id == data.sort_id);
			if (num > -1)
			{
				this.rotary_score_data.detail_list[num] = data.detail;
			}
			else
			{
				this.rotary_score_data.detail_list.Add(data.detail);
			}
			this.rotary_score_data.jifen_today = data.jifen_today;
		}
		if (this.RotaryScoreActionEvent != null)
		{
			this.RotaryScoreActionEvent(data.sort_id);
		}
	}

	public void SendGetScoreReturnInfo()
	{
		PackRotaryJiFen.C2M_ROTARY_JIFEN_RETURN c2M_ROTARY_JIFEN_RETURN = new PackRotaryJiFen.C2M_ROTARY_JIFEN_RETURN();
		int? num;
		if (this.score_return_data != null)
		{
			num = this.score_return_data.uptime;
		}
		else
		{
			num = default(int?);
		}
		// Gives 0 both when nothing is cached and when the cached uptime is null.
		c2M_ROTARY_JIFEN_RETURN.uptime = new int?(num.HasValue ? num.GetValueOrDefault() : 0);
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ROTARY_JIFEN_RETURN, c2M_ROTARY_JIFEN_RETURN);
	}

	private void RecvScoreReturnInfo(object obj)
	{
		M2C_ROTARY_JIFEN_RETURN m2C_ROTARY_JIFEN_RETURN = obj as M2C_ROTARY_JIFEN_RETURN;
		this.score_return_data = m2C_ROTARY_JIFEN_RETURN;
		if (this.ScoreReturnInfoUpEvent != null)
		{
			this.ScoreReturnInfoUpEvent();
		}
	}
}
