/*
 * Drives a reward panel with one toggle per day, counted from a server-supplied start time. OnInit
 * builds a preview room and subscribes updateview to the model's OnDataUpdate event, and OnTerm
 * removes that subscription. updateview marks each day from model.info.seven, picks which day to
 * select and sets the preview and progress bar. updateReward rebuilds the item list and button for
 * m_selectindex and records in m_clickstatus what OnClick should do. Toggle changes in OnChange
 * call only updateReward.
 */
using UnityEngine;
using entity;
using mygui2;

public class VoucherGiftLogic : UILogic
{
	private GuiAppearRoom m_godroom;

	private GameObject m_dayGroupGo;

	private UnityEngine.UI.List m_itemlistGO;

	private GameObject m_getbtn;

	private UnityEngine.UI.ClipSlider m_expslider;

	/// <summary>
	/// Zero-based day index; it is sent to the server plus one, so day index 2 is sent as 3.
	/// </summary>
	private int m_selectindex;

	/// <summary>
	/// Set by updateReward: 0 means the button does nothing, 1 opens the charge screen, 2 sends a
	/// claim for the selected day.
	/// </summary>
	private int m_clickstatus;

	/// <summary>
	/// Holds only the effect from the latest updateReward call, so it can be stopped before the
	/// list is rebuilt.
	/// </summary>
	private SimpleEffect itemeffect;

	protected override void OnInit()
	{
		this.m_godroom = CustomRoom.CreateRoom<GuiAppearRoom>("vip_appear_panel_neigboard");
		this.m_godroom.SetImage(base.FindChild<UnityEngine.UI.RawImage>("vip_appear_panel_neigboard/RawImage"));
		this.m_godroom.SetTouchArea(base.FindChild("Eventbox"));
		this.m_godroom.SetCameraAdjust(0.8f, 4.64f, -3.28f);
		this.m_godroom.ViewType = AppearViewType.All;
		this.m_godroom.RotateY = 0f;
		this.m_dayGroupGo = FindChild("Eventbox/DayGroup");
		m_itemlistGO = FindChild("Mask/itemlist").GetComponent<UnityEngine.UI.List>();
		m_getbtn = base.FindChild("get_btn");
		m_expslider = FindChild("Eventbox/DayGroup/center/progress/ProSlider").GetComponent<UnityEngine.UI.ClipSlider>();
		// Model updates while the panel is hidden are ignored by updateview, so OnShow refreshes
		// on each show.
		PluginMM.vouchergift.model.OnDataUpdate += this.updateview;
	}

	protected override void OnShow()
	{
		this.updateview();
	}

	private void updateview()
	{
		if (!base.Visible)
		{
			return;
		}
		VoucherGiftModel model = PluginMM.vouchergift.model;
		if (model.config == null || model.info == null)
		{
			Log.LogError("VoucherGift config or info is null");
			return;
		}
		mygui_ext.SetRawImage(base.FindChild("get_btn/RawImage"), model.config.source_id);
		System.DateTime serverTimeAsDateTime = TimeUtils.GetServerTimeAsDateTime();
		// seven_start is in seconds and is multiplied by 1000 for the millisecond-based converter.
		System.DateTime serverTimeAsDateTime_AtMs = TimeUtils.GetServerTimeAsDateTime_AtMs(model.info.seven_start * 1000L);
		int num2 = 0;
		this.m_selectindex = 0;
		int firstGetIndex = 0;
		// model.info.seven must hold at least signday entries, and the DayGroup needs children
		// named Day1 up to DaysignDay.
		for (int i = 0; i < model.signday; i++)
		{
			GameObject gameObject = mygui_ext.FindChild(this.m_dayGroupGo, "Day" + (i + 1));
			int state = model.info.seven[i];
			if (state == 0)
			{
				mygui_ext.FindChild(gameObject, "normal").SetActive(true);
				mygui_ext.FindChild(gameObject, "Text").SetActive(false);
				mygui_ext.FindChild(gameObject, "get").SetActive(false);
			}
			else if (state == 1)
			{
				mygui_ext.FindChild(gameObject, "normal").SetActive(false);
				mygui_ext.FindChild(gameObject, "Text").SetActive(true);
				mygui_ext.FindChild(gameObject, "get").SetActive(true);
				if (firstGetIndex == 0)
				{
					firstGetIndex = i;
				}
				// num2 counts the days whose state is 1 or 2, and it feeds the progress bar below.
				num2++;
			}
			else if (state == 2)
			{
				mygui_ext.FindChild(gameObject, "normal").SetActive(false);
				mygui_ext.FindChild(gameObject, "Text").SetActive(true);
				mygui_ext.FindChild(gameObject, "get").SetActive(true);
				num2++;
			}

			// The date for day i is the start date plus i days: with a start on the 10th, i = 2
			// gives the 12th, which is selected if the server date is the 12th.
			var num = serverTimeAsDateTime_AtMs.AddDays((double)i);

			if (num.Date == serverTimeAsDateTime.Date)
			{
				this.m_selectindex = i;
				Log.LogInfo("UpdateView selectindex {0}", this.m_selectindex);
			}
		}
		// If m_selectindex is still 0 (today is day 0 or no day matched) and a state-1 day was
		// found past index 0, that day is selected instead.
		if (this.m_selectindex == 0 && firstGetIndex > 0)
		{
			this.m_selectindex = firstGetIndex;
		}
		mygui_ext.FindChild(this.m_dayGroupGo, "Day" + (this.m_selectindex + 1)).GetComponent<UnityEngine.UI.Toggle>().isOn = true;
		// updateReward must run after m_selectindex is final, since it reads that index.
		this.updateReward();
		if (model.config.show_type == 1)
		{
			PetBase petBase = DB.PetBaseMap[model.config.show_id];
			this.m_godroom.SetAppearData(petBase.res_id);
		}
		else if (model.config.show_type == 2)
		{
			NvshenAppearData nvshenAppearData = new NvshenAppearData();
			nvshenAppearData.SetBaseId(model.config.show_id);
			this.m_godroom.SetAppearData(nvshenAppearData);
		}
		else if (model.config.show_type == 3)
		{
			ItemAppearData itemAppearData = new ItemAppearData();
			itemAppearData.SetBaseId(model.config.show_id);
			this.m_godroom.SetAppearData(itemAppearData);
		}
		this.m_godroom.RotateY = 0f;
		// The count is divided by a fixed 5: three marked days give 0.6.
		this.m_expslider.Value = (float)num2 / 5f;
	}

	private void updateReward()
	{
		VoucherGiftModel model = PluginMM.vouchergift.model;
		Log.LogInfo("UpdateRewards {0}", this.m_selectindex);
		m_itemlistGO.RemoveAllItems(false);
		// seven_day_reward must have an entry at m_selectindex, and config is not null-checked
		// here.
		System.Collections.Generic.List<PackVoucherGift.Reward> seven_day_reward = model.config.seven_day_reward;
		if (this.itemeffect != null)
		{
			this.itemeffect.StopNow();
		}
		var seven_reward = seven_day_reward[this.m_selectindex].equips;
		int i = 0;
		while (i < seven_reward.Count)
		{
			int equip_id = seven_reward [i].equip_id;
			int equip_num = seven_reward [i].equip_num;
			GameObject gameObject = this.m_itemlistGO.AddItem();
			equip_ext.SetEquipBoxUI(gameObject, equip_id, equip_num, 0, 2, true, false, true);
			// Only items with this equip id get the extra effect, and a later match replaces the
			// stored effect.
			if (equip_id == 21011702)
			{
				this.itemeffect = base.PlayEffect("FX_ui_vip_effect", gameObject, Vector2.zero, 0, -5);
			}
			i++;
		}
		System.DateTime serverTimeAsDateTime = TimeUtils.GetServerTimeAsDateTime();
		System.DateTime serverTimeAsDateTime_AtMs = TimeUtils.GetServerTimeAsDateTime_AtMs(model.info.seven_start * 1000L);
		System.DateTime dateTime = serverTimeAsDateTime_AtMs.AddDays((double)this.m_selectindex);
		int state = model.info.seven[this.m_selectindex];
		Log.LogInfo("showtime:{0}   current:{1}  time{2}", serverTimeAsDateTime_AtMs, serverTimeAsDateTime, dateTime);
		// Reset first so any branch that does not enable claiming leaves the button inert.
		this.m_clickstatus = 0;

		// Days before today can still be claimed while their state is 1, and state 0 there shows
		// as expired.
		if (dateTime.Date < serverTimeAsDateTime.Date)
		{
			if (state == 1)
			{
				mygui_ext.SetText(base.FindChild("Desc"), Lang.GetString("Query_Day_Benifit", this.m_selectindex + 1));
				mygui_ext.SetText(mygui_ext.FindChild(m_getbtn, "Text"), Lang.GetString("Query_State_CanGet"));
				m_getbtn.GetComponent<UnityEngine.UI.Button>().interactable = true;
				this.m_clickstatus = 2;
			}
			else if (state == 2)
			{
				mygui_ext.SetText(base.FindChild("Desc"), Lang.GetString("Query_State_GetReward"));
				mygui_ext.SetText(mygui_ext.FindChild(m_getbtn, "Text"), Lang.GetString("Query_State_GetReward"));
				m_getbtn.GetComponent<UnityEngine.UI.Button>().interactable = false;
			}
			else if (state == 0)
			{
				mygui_ext.SetText(base.FindChild("Desc"), Lang.GetString("Query_Day_Expired"));
				mygui_ext.SetText(mygui_ext.FindChild(m_getbtn, "Text"), Lang.GetString("Query_State_Expired"));
				m_getbtn.GetComponent<UnityEngine.UI.Button>().interactable = false;
			}
		}
		else if (dateTime.Date == serverTimeAsDateTime.Date)
		{
			if (state == 1)
			{
				mygui_ext.SetText(base.FindChild("Desc"), Lang.GetString("Query_Day_Today"));
				mygui_ext.SetText(mygui_ext.FindChild(m_getbtn, "Text"), Lang.GetString("Query_State_CanGet"));
				m_getbtn.GetComponent<UnityEngine.UI.Button>().interactable = true;
				this.m_clickstatus = 2;
			}
			else if (state == 2)
			{
				mygui_ext.SetText(base.FindChild("Desc"), Lang.GetString("Query_Day_Today"));
				mygui_ext.SetText(mygui_ext.FindChild(m_getbtn, "Text"), Lang.GetString("Query_State_GetReward"));
				m_getbtn.GetComponent<UnityEngine.UI.Button>().interactable = false;
			}
			else if (state == 0)
			{
				mygui_ext.SetText(base.FindChild("Desc"), Lang.GetString("Query_Day_Today"));
				mygui_ext.SetText(mygui_ext.FindChild(m_getbtn, "Text"), Lang.GetString("sdk_wc_hdzx"));
				m_getbtn.GetComponent<UnityEngine.UI.Button>().interactable = true;
				this.m_clickstatus = 1;
			}
		}
		else
		{
			mygui_ext.SetText(base.FindChild("Desc"), Lang.GetString("Query_Day_Benifit", this.m_selectindex + 1));
			mygui_ext.SetText(mygui_ext.FindChild(m_getbtn, "Text"), Lang.GetString("Query_State_NotReach", this.m_selectindex + 1));
			m_getbtn.GetComponent<UnityEngine.UI.Button>().interactable = false;
		}
	}

	protected override void OnTerm()
	{
		PluginMM.vouchergift.model.OnDataUpdate -= this.updateview;
		// Uses Unity's overloaded bool conversion, so a room that has already been destroyed is
		// skipped as well.
		if (this.m_godroom)
		{
			this.m_godroom.Destroy();
			this.m_godroom = null;
		}
	}

	protected override void OnClick(string id)
	{
		if (id == "get_btn")
		{
			// m_clickstatus is the last value updateReward set; a status of 0 falls through with
			// no action.
			if (m_clickstatus == 1)
			{
				PluginMM.voucher.ShowCharge();
			}
			else if (m_clickstatus == 2)
			{
				PluginMM.vouchergift.model.SendGetReward(m_selectindex + 1);
			}
			return;
		}
		if (id != "Eventbox")
		{
			return;
		}
		VoucherGiftModel model = PluginMM.vouchergift.model;
		if (model.config == null)
		{
			return;
		}
		// Types 2 and 3 both open an item tip; type 1 opens pet info, and any other type does
		// nothing.
		if (model.config.show_type == 1)
		{
			SingePetInfoPanel.ShowPetInfo(model.config.show_id);
		}
		else if (model.config.show_type == 2)
		{
			PluginMM.packageControl.ShowItemTip(model.config.show_id);
		}
		else if (model.config.show_type == 3)
		{
			PluginMM.packageControl.ShowItemTip(model.config.show_id);
		}
	}

	protected override void OnChange(string id)
	{
		if (id != "Eventbox/DayGroup")
		{
			return;
		}
		// Reads the new toggle index and refreshes only the rewards and button, leaving day
		// markers and the preview as they are.
		this.m_selectindex = this.m_dayGroupGo.GetComponent<UnityEngine.UI.ToggleGroup>().GetSelectedItemIndex();
		this.updateReward();
	}
}
