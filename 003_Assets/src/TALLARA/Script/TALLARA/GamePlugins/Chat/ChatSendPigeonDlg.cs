/*
 * Backs a dialog for composing and sending a pigeon chat message, with an emotion picker and a
 * history of sent texts. OnShow finds the child widgets, restores the current history entry, sets
 * the input length limit and fills the time-left text. OnClick routes button ids to four kinds of
 * action: toggling or appending emotions, closing, checked sending, and moving through the
 * history. Package updates, counter changes and the local role's own messages refresh the
 * time-left text, but only while the panel is visible.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class ChatSendPigeonDlg : MyPanel2
{
	Text m_pigeon_txt;
	Text m_time_left_txt;
	GameObject m_emotion_list;
	/// <summary>
	/// Sent texts in send order; SavePigeonHistory skips a text equal to the last entry.
	/// </summary>
	private List<string> m_pigeon_history = new List<string>();
	/// <summary>
	/// Index of the history entry shown; stays -1 until the first save.
	/// </summary>
	private int m_pigeon_idx = -1;
	private int MAX_PIGEON_INPUT_LENGTH_EN = 100;
	private int MAX_PIGEON_INPUT_LENGTH_NOT_EN = 50;

	/// <summary>
	/// OnTerm removes this same handler, so the model stops calling back once the panel is
	/// terminated.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] protected override void OnInit()
	{
		PluginMM.packageControl.model.OnPackageItemUpdate += OnPackageItemUpdate;
	}

	[MethodImpl(MethodImplOptions.NoInlining)] protected override void OnTerm()
	{
		PluginMM.packageControl.model.OnPackageItemUpdate -= OnPackageItemUpdate;
	}
	[MethodImpl(MethodImplOptions.NoInlining)] protected override void OnShow()
	{
		// Widgets are looked up on every show, and UpdatePigeonTimeLeft writes to m_time_left_txt,
		// so OnShow must run before any refresh.
		m_emotion_list = base.FindChild("m_emotion_list", false, true);
		m_emotion_list.SetActive(false);
		m_pigeon_txt = base.FindChild<Text>("m_pigeon_txt", false, true);
		m_time_left_txt = base.FindChild<Text>("m_time_left_txt", false, true);
		if (m_pigeon_idx < m_pigeon_history.Count)
		{
			mygui_ext.SetText(m_pigeon_txt, ListUtils.SafeGet<string>(m_pigeon_history, m_pigeon_idx));
		}
		InputField inpute = base.FindChild("m_pigeon_inputitem/InputField", false, true).GetComponent<InputField>();
		// The limit is reapplied on each show from GetMaxPigeonInputLength.
		inpute.characterLimit = GetMaxPigeonInputLength();
		UpdatePigeonTimeLeft();
	}
	[MethodImpl(MethodImplOptions.NoInlining)] private void UpdatePrevNextArrow()
	{
		// Prev shows only when idx > 0, next only when idx < Count - 1; e.g. Count 3, idx 2 shows
		// prev and hides next.
		base.SetActive("m_prevButton", (m_pigeon_history.Count > 0 && (m_pigeon_idx > 0)));
		base.SetActive("m_nextButton", (m_pigeon_history.Count >= 0 && m_pigeon_idx < m_pigeon_history.Count - 1));
	}
	[MethodImpl(MethodImplOptions.NoInlining)] public void UpdatePigeonTimeLeft()
	{
		UpdatePrevNextArrow();
		int num = PluginMM.packageControl.model.GetEquipNumberByID(21010019, false);
		uint time = PluginMM.counter.GetRemainTime(17);
		// Remaining time and item count are passed as format arguments in that order.
		m_time_left_txt.SetTextByArgs(new object[]
		{
			time,
			num
		});
	}
	[MethodImpl(MethodImplOptions.NoInlining)] private void onPigeonMsgAdd(ChatMsg chatmsg)
	{
		if (!base.Visible)
		{
			return;
		}
		// Only messages whose sender gcid matches the local role trigger a refresh.
		if (chatmsg.sender_gcid != PluginMM.role.model.role.gcid)
		{
			return;
		}
		UpdatePigeonTimeLeft();
	}
	[MethodImpl(MethodImplOptions.NoInlining)] private void OnPackageItemUpdate()
	{
		if (!base.Visible)
		{
			return;
		}
		UpdatePigeonTimeLeft();
	}
	[MethodImpl(MethodImplOptions.NoInlining)] public void OnCountersChanged()
	{
		bool visible = base.Visible;
		if (!visible)
		{
			return;
		}
		UpdatePigeonTimeLeft();
	}
	[MethodImpl(MethodImplOptions.NoInlining)] private void SavePigeonHistory(string strTxt)
	{
		// Only the last entry is compared: with [a, b], saving b changes nothing, while saving a
		// gives [a, b, a] and idx 2.
		bool flag = this.m_pigeon_history.Count > 0 && Misc.GetLast<string>(this.m_pigeon_history) == strTxt;
		if (flag)
		{
			return;
		}
		this.m_pigeon_history.Add(strTxt);
		this.m_pigeon_idx = this.m_pigeon_history.Count - 1;
		this.UpdatePrevNextArrow();
	}
	[MethodImpl(MethodImplOptions.NoInlining)] private int GetMaxPigeonInputLength()
	{
		// Every language id other than "en" gets the shorter limit.
		bool flag = BuilderConfig.lang_id != "en";
		int result;
		if (flag)
		{
			result = this.MAX_PIGEON_INPUT_LENGTH_NOT_EN;
		}
		else
		{
			result = this.MAX_PIGEON_INPUT_LENGTH_EN;
		}
		return result;
	}
	[MethodImpl(MethodImplOptions.NoInlining)] protected override void OnClick(string id)
	{
		bool flag16 = id == "btn_emotion";
		if (flag16)
		{
			bool flag17 = ugui_ext.IsActive(this.m_emotion_list);
			this.m_emotion_list.SetActive(!flag17);
			return;
		}
		bool send_msg_emotion = id.IndexOf("emotion_") == 0;
		if (send_msg_emotion)
		{
			// An id such as "emotion_12" appends "#12" to the message text.
			int num = ConvertUtils.ToInt(id.Substring("emotion_".Length));
			if (num >= 10)
			{
				mygui_ext.SetText(this.m_pigeon_txt, mygui_ext.GetText(this.m_pigeon_txt) + string.Format("#{0}", num));
			}
			else
			{
				mygui_ext.SetText(this.m_pigeon_txt, mygui_ext.GetText(this.m_pigeon_txt) + string.Format("#{0}", num));
			}
			return;
		}
		// Any click other than on the list itself hides the emotion list.
		bool hide_emotion = id != "m_emotion_list";
		if (hide_emotion)
		{
			this.m_emotion_list.SetActive(false);
		}
		bool flag8 = id == "btn_pigeon_ok";
		if (flag8)
		{
			PluginMM.chat_sys.ClosePigeonDlg();
			return;
		}
		bool send_msg_bule = id == "btn_send_bule";
		if (send_msg_bule)
		{
			// Text is trimmed, so whitespace-only input counts as empty.
			string text = mygui_ext.GetText(this.m_pigeon_txt);
			text = text.Trim();
			bool flag = text.Length >= 1;
			if (!flag)
			{
				BaseMM.notice.ShowTip(Lang.GetString("CHAT_PIGEON_MESSAGE_EMPTY"), false, false);
				return;
			}
			uint remainTime = PluginMM.counter.GetRemainTime(17);
			int equipNumberByID = PluginMM.packageControl.model.GetEquipNumberByID(21010019, false);
			// With no remaining time and no item, gold is checked against the item's price; the
			// message then goes out directly or through the gold dialog, depending on
			// m_bShowSendByGoldDlg, and is saved to history either way.
			if (remainTime == 0u)
			{
				bool flag5 = equipNumberByID > 0;
				if (!flag5)
				{
					int goldNum = PluginMM.equipControl.model.GetEquipPrice(21010019);
					bool flag6 = goldNum <= PluginMM.role.model.role.gold;
					if (!flag6)
					{
						BaseMM.notice.ShowTip(Lang.GetString("CHAT_PIGEON_GOLD_NOT_ENOUGH"), false, false);
						return;
					}
					if (!PluginMM.chat_sys.model.m_bShowSendByGoldDlg)
					{
						PluginMM.chat_sys.model.SendPigeonMsg(text);
						this.SavePigeonHistory(text);
					}
					else
					{
						PluginMM.chat_sys.ShowChatSendPigeonByGold(text);
						this.SavePigeonHistory(text);
					}
					return;
				}
				// When the item is owned, the tip is shown and execution falls through to save and
				// send below.
				BaseMM.notice.ShowTip(Lang.GetString("CHAT_PIGEON_USE_ITEM"), false, false);
			}
			this.SavePigeonHistory(text);
			PluginMM.chat_sys.model.SendPigeonMsg(text);
			return;
		}
		bool flag11 = id == "m_nextButton";
		if (flag11)
		{
			if (this.m_pigeon_idx < this.m_pigeon_history.Count)
			{
				// Increment, then clamp to Count - 1; e.g. Count 3, idx 2 becomes 3 and is clamped
				// back to 2. Empty history gives -1, so the text is left unchanged.
				this.m_pigeon_idx++;
			}
			if (this.m_pigeon_idx >= this.m_pigeon_history.Count)
			{
				this.m_pigeon_idx = this.m_pigeon_history.Count - 1;
			}
			bool flag14 = this.m_pigeon_idx < 0 || this.m_pigeon_idx >= this.m_pigeon_history.Count;
			if (!flag14)
			{
				string strTxt2 = ListUtils.SafeGet<string>(this.m_pigeon_history, this.m_pigeon_idx);
				mygui_ext.SetText(this.m_pigeon_txt, strTxt2);
			}
			this.UpdatePrevNextArrow();
			return;
		}
		bool flag9 = id == "m_prevButton";
		if (flag9)
		{
			// Decrements only above 0, so idx stays at 0, or at -1 when nothing has been saved.
			if (this.m_pigeon_idx > 0)
			{
				this.m_pigeon_idx--;
			}
			bool flag10 = this.m_pigeon_idx < 0 || this.m_pigeon_idx >= this.m_pigeon_history.Count;
			if (!flag10)
			{
				string strTxt = ListUtils.SafeGet<string>(this.m_pigeon_history, this.m_pigeon_idx);
				mygui_ext.SetText(this.m_pigeon_txt, strTxt);
			}
			this.UpdatePrevNextArrow();
			return;
		}
	}
}
