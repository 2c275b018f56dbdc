/*
 * Tracks the player's current lover title and intimacy from server replies and decides whether the
 * title entry gets a red-dot flag. OnAppInit registers handlers for the info and activation
 * replies and subscribes to lover info updates. Both replies store title_id and cur_exp, recompute
 * the flag through updateredflag, then raise OnTitleUpdate. SendGetInfo and SendActive send empty
 * requests, and their answers come back later through those registered callbacks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using entity;

public class LovertitleModel : Model
{
	public const int LOVER_TITLE_PAGEID = 7;

	/// <summary>
	/// Backing delegate for OnTitleUpdate; null while nothing is subscribed.
	/// </summary>
	private Action onTitleUpdate;

	public int title_id;

	public int cur_exp;

	public LovertitleControl control;

	public bool have_canActive_title;

	public event Action OnTitleUpdate
	{
		add
		{
			Action action2;
			Action action = this.onTitleUpdate;
			// Retries until no other thread swapped the delegate between the read and the
			// CompareExchange, so concurrent subscribers are not lost.
			do
			{
				action2 = action;
				Action value2 = (Action)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange<Action>(ref this.onTitleUpdate, value2, action2);
			}
			while (action != action2);
		}
		remove
		{
			Action action2;
			Action action = this.onTitleUpdate;
			do
			{
				action2 = action;
				Action value2 = (Action)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange<Action>(ref this.onTitleUpdate, value2, action2);
			}
			while (action != action2);
		}
	}

	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_LOVER_TITLE_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvGetInfo), typeof(PackLoverTitle.B2C_LOVER_TITLE_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_LOVER_TITLE_ACTIVE, new OpcodeMap.NetPackProbufCallback(this.RecvActive), typeof(PackLoverTitle.B2C_LOVER_TITLE_ACTIVE));
		PluginMM.lovers.model.LoversInfoUpEvent += this.updateredflag;
	}

	/// <summary>
	/// Clears the flag first, so an unmarried player or an empty title page always ends with the
	/// red dot removed.
	/// </summary>
	private void updateredflag()
	{
		this.have_canActive_title = false;
		bool flag = !PluginMM.lovers.model.IsMarried();
		if (flag)
		{
			Log.LogInfo("Lover title: not married", new object[0]);
		}
		else
		{
			Log.LogInfo("Lover title: checking titles", new object[0]);
			// Page 7 is the same value as LOVER_TITLE_PAGEID; the last entry's id is taken as the
			// highest lover title.
			List<TitleBase> titleByPage = PluginMM.title.model.GetTitleByPage(7);
			if (titleByPage.Count > 0)
			{
				int id = titleByPage[titleByPage.Count - 1].id;
				// The next title is taken as title_id + 1; e.g. title_id 3, last id 5 and cur_exp
				// 500 against TitleBaseMap[4].function_value1 of 400 sets the flag.
				if (this.title_id != 0)
				{
					if (this.title_id < id && this.cur_exp >= DB.TitleBaseMap[this.title_id + 1].function_value1)
					{
						this.have_canActive_title = true;
					}
				}
				else if (this.cur_exp >= titleByPage[0].function_value1)
				{
					this.have_canActive_title = true;
				}
			}
		}
		if (this.have_canActive_title)
		{
			mygui2.UILogic.AddFlag("attribute and title_lover", mygui2.FlagType.RedDot, null, false, -15f, -15f);
		}
		else
		{
			mygui2.UILogic.RemoveFlag("attribute and title_lover");
		}
	}

	public void SendGetInfo()
	{
		PackLoverTitle.C2B_LOVER_TITLE_INFO message = new PackLoverTitle.C2B_LOVER_TITLE_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_LOVER_TITLE_INFO, message);
	}

	private void RecvGetInfo(object obj)
	{
		PackLoverTitle.B2C_LOVER_TITLE_INFO b2C_LOVER_TITLE_INFO = obj as PackLoverTitle.B2C_LOVER_TITLE_INFO;
		this.title_id = (int)b2C_LOVER_TITLE_INFO.title_id;
		this.cur_exp = (int)b2C_LOVER_TITLE_INFO.intimacy;
		this.updateredflag();
		// The event is raised only when something is subscribed.
		bool flag = this.onTitleUpdate == null;
		if (flag)
		{
			return;
		}
		this.onTitleUpdate();
	}

	public void SendActive()
	{
		PackLoverTitle.C2B_LOVER_TITLE_ACTIVE message = new PackLoverTitle.C2B_LOVER_TITLE_ACTIVE();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_LOVER_TITLE_ACTIVE, message);
	}

	private void RecvActive(object obj)
	{
		PackLoverTitle.B2C_LOVER_TITLE_ACTIVE b2C_LOVER_TITLE_ACTIVE = obj as PackLoverTitle.B2C_LOVER_TITLE_ACTIVE;
		this.title_id = (int)b2C_LOVER_TITLE_ACTIVE.title_id;
		this.cur_exp = (int)b2C_LOVER_TITLE_ACTIVE.intimacy;
		this.updateredflag();
		bool flag = this.onTitleUpdate == null;
		if (!flag)
		{
			this.onTitleUpdate();
		}
	}
}
