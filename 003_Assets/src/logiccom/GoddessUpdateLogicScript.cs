/*
 * Drives a goddess upgrade panel: it lists every goddess that has a place as a head, picks one to
 * show, renders her in a GuiAppearRoom and lays out the cost and effect of her next level. OnInit
 * must run first, because it binds the list, content panels and room that every later method uses.
 * updateview rebuilds the heads and chooses a selection, then hands it to selectGod. selectGod
 * stores the chosen goddess, whether she can level up and which item is short in fields that
 * OnClick reads. OnChange re-selects when another head is tapped, and OnTerm destroys the room.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

public partial class GoddessUpdateLogic : UILogic
{
	private List m_headlist;
	private ToggleGroup m_headtoggle;
	private GuiAppearRoom m_godroom;
	private GameObject m_contentGo;
	/// <summary>
	/// Goddess shown now. It is kept across updateview rebuilds so the selection survives a
	/// refresh, and OnClick checks it before sending a request.
	/// </summary>
	private ChGoddessInfo m_curGodinfo;
	private GameObject m_emptyGo;
	/// <summary>
	/// Set by selectGod for goddesses below max level. It is true only when both the fixed item
	/// count and the goddess material count meet their needs.
	/// </summary>
	private bool m_canlevelup;
	/// <summary>
	/// Item whose source is shown when an upgrade is not possible. If both counts fall short, the
	/// chip id written last wins.
	/// </summary>
	private int needitemid;
	/// <summary>
	/// Highlight on the selected head. It is stopped before a new one plays, so only one stays
	/// live.
	/// </summary>
	private SimpleEffect lasteffect;

	/// <summary>
	/// Passes true so selectGod skips the voice line on a data refresh.
	/// </summary>
	public void onViewUpdate() {
		updateview (true);
	}

	protected override void OnInit()
	{
		m_headlist = FindChild (sHeadList, false, true).GetComponent<List> ();
		m_headtoggle = FindChild (sHeadList, false, true).GetComponent<ToggleGroup> ();
		m_contentGo = FindChild ("content", false, true);
		m_emptyGo = FindChild ("emptytext", false, true);
		m_godroom = CustomRoom.CreateRoom<GuiAppearRoom> (sRoomName);
		m_godroom.SetImage (FindChild<RawImage> ("godbg", false, true));
		m_godroom.SetTouchArea (FindChild ("touch", false, true));
		m_godroom.SetCameraAdjust (0.28f, 0.59f, 3.6f);
		m_godroom.ViewType = AppearViewType.All;
		// Starts facing front; selectGod sets 315 when the goddess has a horse.
		m_godroom.RotateY = 0;
		m_curGodinfo = null;
	}

	protected override void OnShow () {
		updateview (false);
	}

	/// <summary>
	/// Binds the info as item data so SelectItemByData and GetData can find it, and names the item
	/// with the id so updateview can find its Toggle by name. The red dot key comes from the item
	/// name, so each goddess gets her own flag.
	/// </summary>
	private void updateHeadItem(GameObject item, ChGoddessInfo godinfo)
	{
		mygui_ext.SetData (item, godinfo);
		item.name = sItemNamePre + godinfo.id;
		GoddessUtils.SetGodHead (item, godinfo);
		bool isshow = godinfo.redflag;
		if (isshow) {
			AddFlag (sHeadRedFlagPre + item.name, FlagType.RedDot, null, false, -8f, -38f);
		} else {
			RemoveFlag (sHeadRedFlagPre + item.name);
		}
	}

	void updateview(bool updateFlag = false)
	{
		// Does nothing while hidden; OnShow rebuilds the view when the panel appears.
		if (!Visible) {
			return;
		}
		m_contentGo.SetActive (true);
		m_headlist.RemoveAllItems (false);
		List<ChGoddessInfo> list = PluginMM.goddess.model.roleGodessList;
		// An empty model list is logged as an error and shows the empty text instead of the
		// content.
		if (list.Count == 0) {
			Log.LogError ("更新女神出现错误");
			m_emptyGo.SetActive (true);
			m_contentGo.SetActive (false);
			return;
		}

		bool isHaveHead = false;
		ChGoddessInfo curinfo = null;
		ChGoddessInfo firstinfo = null;
		bool beHaveGod = false;
		for (int index = 0; index < list.Count; index++) {
			ChGoddessInfo curgodinfo = list [index];
			// Goddesses at NullPlace get no head and can't be selected.
			if (curgodinfo.placeid == GoddessPlace.NullPlace) {
				continue;
			}
			isHaveHead = true;
			if (m_curGodinfo != null && m_curGodinfo.id == curgodinfo.id) {
				beHaveGod = true;
			}
			if (firstinfo == null) {
				firstinfo = curgodinfo;
			}
			if (curgodinfo.redflag && curinfo == null) {
				curinfo = curgodinfo;
			}
			GameObject headitem = m_headlist.AddItem();
			updateHeadItem (headitem, curgodinfo);
		}

		// If every goddess is unplaced, the panel shows the same empty state.
		if (!isHaveHead) {
			m_emptyGo.SetActive (true);
			m_contentGo.SetActive (false);
			Log.LogInfo ("更新女神没有角色生成的");
			return;
		}

		m_emptyGo.SetActive (false);
		m_contentGo.SetActive (true);
		// Keeps the previous selection if it still has a head, else the first red-flagged goddess,
		// else the first placed one. Example: A placed, B placed with redflag, previous C now
		// unplaced gives B.
		if (m_curGodinfo == null || !beHaveGod) {
			if (curinfo == null) {
				Log.LogInfo ("更新女神成功的");
				curinfo = firstinfo;
			}
		} else {
			Log.LogInfo ("更新女神头像可以显示的");
			curinfo = m_curGodinfo;
		}

		m_headlist.SelectItemByData (curinfo, true, true);
		m_headlist.MoveToItem (curinfo, true, true);
		Log.LogInfo ("selectitem:" + curinfo.id);
		// Looks the item up by the name set in updateHeadItem.
		GameObject curitem = mygui_ext.FindChild(m_headlist.gameObject, (sItemNamePre + curinfo.id), false, true);
		curitem.GetComponent<Toggle> ().isOn = true;
		if (lasteffect != null) {
			lasteffect.StopNow ();
		}
		lasteffect = PlayEffect (sSelectGodEffectID, curitem, Vector2.zero, 0, -5);
		selectGod (curinfo, updateFlag);
	}

	void selectGod(ChGoddessInfo info, bool updateflag)
	{
		m_curGodinfo = info;
		NvshenAppearData temp = new NvshenAppearData();
		temp.SetBaseId (info.goddess_id);
		// Only a goddess with horse_level above zero gets her horse in the model, turned to 315.
		if (info.horse_level <= 0) {
			m_godroom.RotateY = 0;
		} else {
			temp.horse_id = info.horse_id;
			m_godroom.RotateY = 315;
		}
		m_godroom.SetAppearData (temp);
		if (!updateflag) {
			SoundManager.PlaySpeak (m_curGodinfo.baseinfo.sound_id);
		}

		string name = GoddessUtils.GetGoddessName (info);
		mygui_ext.SetText (FindChild (sGodNameIndex, false, true), name);
		GameObject contenttop = mygui_ext.FindChild (m_contentGo, sContentTop, false, true);
		GameObject effectgo = mygui_ext.FindChild (contenttop, sGodEffectIndex, false, true);
		GameObject nexteffectgo = mygui_ext.FindChild (contenttop, sGodNextEffectIndex, false, true);
		GameObject goditemlist = mygui_ext.FindChild (m_contentGo, sUseItemlist, false, true);

		// At or above max level, only the current level and effect are shown. The cost list, skill
		// box and update button are hidden, and the method returns early.
		if (info.level >= info.baseinfo.max_level) {
			mygui_ext.SetText (mygui_ext.FindChild (contenttop, sGodLevelIndex, false, true), info.level.ToString());
			effectgo.SetActive (true);
			mygui_ext.SetText (effectgo, GoddessUtils.GetGodEffectString (info.baseinfo, info.level));
			mygui_ext.FindChild (contenttop, sSkillBoxIndex, false, true).SetActive (false);
			nexteffectgo.SetActive (false);
			mygui_ext.FindChild (m_contentGo, sUpdateBtn, false, true).SetActive (false);
			mygui_ext.FindChild (m_contentGo, sContentBottom, false, true).SetActive (true);
			goditemlist.SetActive (false);
			return;
		}

		goditemlist.SetActive (true);
		GameObject itemuse = mygui_ext.FindChild (goditemlist, sItemNumIndex, false, true);
		GameObject goduse = mygui_ext.FindChild (goditemlist, sUseItemnum, false, true);
		// Both costs are for the next level, level + 1.
		int needGodNum = GoddessUtils.GetUpdateNeedGodNum (info.baseinfo, info.level + 1);
		int needitemnum = GoddessUtils.GetUpdateNeedItemNum (info.baseinfo, info.level + 1);
		int haveitemnum = PluginMM.packageControl.model.GetEquipNumberByID (21010014, false);
		itemuse.SetActive (needitemnum > 0);
		goduse.SetActive (needGodNum > 0);

		// Available material is the model's goddess material count plus the chip count in the
		// package. Example: 2 + 1 = 3 against a need of 4 blocks the upgrade.
		int goduseNum = PluginMM.goddess.model.GetGodMaterialNum (info);
		Log.LogInfo (sLogHaveItem, goduseNum);
		goduseNum += PluginMM.packageControl.model.GetEquipNumberByID (info.baseinfo.jj_chip_equip_id, false);
		Log.LogInfo (sLogRequireItem, 21010014, info.baseinfo.jj_chip_equip_id);
		Log.LogInfo (sLogNeedNum, needGodNum, needitemnum);
		equip_ext.SetEquipBoxUI (mygui_ext.FindChild (itemuse, "itembox", false, true), 21010014, 0, 0, 2, true, false, true, -1);
		equip_ext.SetEquipBoxUI (mygui_ext.FindChild (goduse, "itembox", false, true), info.baseinfo.jj_chip_equip_id, 0, 0, 2, true, false, true, -1);

		m_canlevelup = true;
		if (haveitemnum < needitemnum) {
			m_canlevelup = false;
			needitemid = 21010014;
			// A shortfall uses the sInSufficientDesc format; otherwise the counts are shown as
			// have, separator, need.
			mygui_ext.SetText (mygui_ext.FindChild (itemuse, sItemnumPostfix, false, true), string.Format (sInSufficientDesc, haveitemnum, needitemnum));
		} else {
			mygui_ext.SetText (mygui_ext.FindChild (itemuse, sItemnumPostfix, false, true), haveitemnum + sNumSeparator + needitemnum);
		}
		if (goduseNum < needGodNum) {
			m_canlevelup = false;
			needitemid = info.baseinfo.jj_chip_equip_id;
			mygui_ext.SetText (mygui_ext.FindChild (goduse, sItemnumPostfix, false, true), string.Format (sInSufficientDesc, goduseNum, needGodNum));
		} else {
			mygui_ext.SetText (mygui_ext.FindChild (goduse, sItemnumPostfix, false, true), goduseNum + sNumSeparator + needGodNum);
		}

		mygui_ext.FindChild (m_contentGo, sContentBottom, false, true).SetActive (false);
		mygui_ext.FindChild (m_contentGo, sUpdateBtn, false, true).SetActive (true);
		// Example: level 4 shows 4, sLevelArrow, then 5.
		mygui_ext.SetText (mygui_ext.FindChild (contenttop, sGodLevelIndex, false, true), info.level + sLevelArrow + (info.level + 1));
		mygui_ext.SetText (effectgo, GoddessUtils.GetGodEffectString (info.baseinfo, info.level));
		mygui_ext.FindChild (contenttop, sSkillBoxIndex, false, true).SetActive (true);
		nexteffectgo.SetActive (true);
		mygui_ext.SetText (nexteffectgo, GoddessUtils.GetGodEffectString (info.baseinfo, info.level + 1));

		// The skill box shows only when function 318 is open and the goddess has skills,
		// overriding the unconditional show above.
		bool open = PluginMM.func_open.IsFuncOpen (318);
		int[] attrarr = info.baseinfo.skills;
		bool haveskill = attrarr != null && attrarr.Length > 0;
		mygui_ext.FindChild (contenttop, sSkillBoxIndex, false, true).SetActive (open && haveskill);
	}

	/// <summary>
	/// Releases the room created in OnInit; the null check keeps a repeated call harmless.
	/// </summary>
	protected override void OnTerm()
	{
		if (m_godroom != null) {
			m_godroom.Destroy();
			m_godroom = null;
		}
	}

	protected override void OnClick(string id)
	{
		// Only the update button acts, and only once a goddess is selected.
		if (id != sUpdateBtn) {
			return;
		}
		if (m_curGodinfo == null) {
			return;
		}
		// Sends the upgrade request when affordable; otherwise opens the source of the item
		// recorded as short.
		if (m_canlevelup) {
			PluginMM.goddess.model.SendUpdateGoddess (m_curGodinfo.id);
		} else {
			PluginMM.packageControl.ShowItemGet (needitemid);
		}
	}

	protected override void OnChange(string id)
	{
		if (id != "right") {
			return;
		}
		// Reads the goddess bound by updateHeadItem from the first selected toggle in the sender's
		// group, then moves the highlight to it.
		ToggleGroup togroup = _cur_sender.GetComponent<ToggleGroup> ();
		GameObject curdata = togroup.GetFirstSelected ().gameObject;
		ChGoddessInfo info = mygui_ext.GetData (curdata) as ChGoddessInfo;
		GoddessBase god = info.baseinfo;
		if (lasteffect != null) {
			lasteffect.StopNow ();
		}
		lasteffect = PlayEffect (sSelectGodEffectID, curdata, Vector2.zero, 0, -5);
		selectGod (info, false);
		SoundManager.PlaySpeak (god.sound_id);
	}
}
