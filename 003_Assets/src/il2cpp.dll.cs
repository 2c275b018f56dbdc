/*
 * Shows the upgrade screen for one pet-evolution equipment piece and sends the server's upgrade or
 * breakthrough request. Each time the screen is shown, updateview looks up the equipment, its pet
 * bar and the star tables. It fills in the current stats, and the next star's stats when there is
 * a next star. It then picks the max-star panel, the upgrade cost panel or the breakthrough panel.
 * The flags it sets are read by OnClick to decide between a warning tip and a request.
 */
using System;
using System.Collections;
using UnityEngine;
public class PetenvUpdateLogic : mygui2.UILogic
{
	/// <summary>
	/// Static selection read by updateview to find the equipment record, the pet bar and the cached
	/// equipment info; nothing in this class assigns these three values.
	/// </summary>
	public static int equipid;
	public static int barid;
	public static int chequipid;
	private entity.ChEquip chequipinfo;
	private PetenvModel m_model;
	/// <summary>
	/// Set by updateview only on the upgrade path and read by OnClick before it sends the upgrade
	/// request.
	/// </summary>
	private bool money_enough;
	private bool equip_enough;
	/// <summary>
	/// Set by updateview only on the breakthrough path and read by OnClick before it sends the
	/// breakthrough request.
	/// </summary>
	private bool tupo_equip_enough;
	/// <summary>
	/// Handler for the breakthrough response; it plays the effect only while the screen is visible.
	/// </summary>
	private void tuporesp()
	{
		if (base.Visible)
		{
			base.PlayEffect(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(301690), base.gameObject, Vector2.zero, 5f, -5);
		}
	}
	private void updateEquipInfo(entity.ChEquip info)
	{
		if (base.Visible)
		{
			updateview();
		}
	}
	/// <summary>
	/// Subscribes here and unsubscribes in OnTerm, so the response handler does not stay attached
	/// after the screen is terminated.
	/// </summary>
	protected override void OnInit()
	{
		PluginMM.petenv.model.OnPetenvTupResp += tuporesp;
	}
	protected override void OnTerm()
	{
		PluginMM.petenv.model.OnPetenvTupResp -= tuporesp;
	}
	protected override void OnShow()
	{
		updateview();
	}
	private void updateview()
	{
		if (!base.Visible)
		{
			return;
		}
		GameObject maxPanel = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(244034), false, true);
		GameObject panelBefore = base.FindChild("updatepanel/panelbefore", false, true);
		GameObject panelAfter = base.FindChild("updatepanel/panelafter", false, true);
		// Gets the cached equipment info, including the pet_evo star and breakthrough state that
		// every later step reads.
		chequipinfo = PluginMM.equipControl.model.GetEquipInfo(chequipid, equipid, 0L);
		entity.EquipBase equipBase = DB.EquipBaseMap[equipid];
		equip_ext.SetEquipTitle(base.FindChild("title", false, true), equipBase);
		// Find returns null when no bar has this barid; the next line would then fail when it
		// reads used_evo.
		PackPetEvo.EvoItemBar bar = m_model.petbarlist.Find(x => x.bar_id == barid);
		entity.PetEvoBase evoBase = DB.PetEvoBaseMap[bar.used_evo];
		GameObject icon = base.FindChild("mask/iconback", false, true);
		mygui_ext.SetRawImage(mygui_ext.FindChild(icon, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378), false, true), equipBase.pic_id.ToString());
		mygui_ext.SetText(mygui_ext.FindChild(icon, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(466272), false, true), chequipinfo.pet_evo.star.ToString());
		GameObject power = base.FindChild("power/left/3/point", false, true);
		entity.Effects curEffect = PetenvUtils.GetMainEffect(chequipinfo, equipBase);
		Hashtable curTable = ConvertUtils.Object2Hashtable<entity.Effects>(curEffect, true);
		// Looks up the row for the next star at the same quality, so star 3 looks for star 4. A
		// null row means the equipment is already at its top star.
		entity.PetEvoUpstar upstar = DB.PetEvoUpstarList.Find(x => x.quality == equipBase.quality && x.star == chequipinfo.pet_evo.star + 1);
		string nextPrefix = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(466298);
		string curText = "";
		GameObject nextLabel = mygui_ext.FindChild(power, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(466306), false, true);
		if (upstar == null)
		{
			// TrimEnd drops the trailing newlines that the formatter adds after each effect line.
			curText = EquipUtils.FormatEffectStr_Color(curTable, null, "", "", true, false).TrimEnd(new char[1] { '\n' });
			mygui_ext.SetText(mygui_ext.FindChild(power, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(466332), false, true), curText);
			mygui_ext.SetText(nextLabel, "");
		}
		else
		{
			entity.Effects nextEffect = PetenvUtils.GetMainEffectByStar(chequipinfo.pet_evo.star + 1, equipBase);
			Hashtable nextTable = ConvertUtils.Object2Hashtable<entity.Effects>(nextEffect, true);
			curText = EquipUtils.FormatEffectStr_Color(curTable, null, "", "", true, false).TrimEnd(new char[1] { '\n' });
			// Formats the next star's effects against the current table, adding a prefix and a
			// second string for the comparison.
			string nextText = EquipUtils.FormatEffectStr_Color(nextTable, curTable, nextPrefix, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(384976), false, true).TrimEnd(new char[1] { '\n' });
			mygui_ext.SetText(mygui_ext.FindChild(power, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(466332), false, true), curText);
			mygui_ext.SetText(nextLabel, nextText);
		}
		mygui_ext.SetText(mygui_ext.FindChild(power, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(466350), false, true), PetenvUtils.GetSpecialInfo(chequipinfo));
		GameObject costPanel = mygui_ext.FindChild(panelAfter, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(466376), false, true);
		maxPanel.SetActive(upstar == null);
		base.FindChild("btn_updatebefore", false, true).SetActive(upstar != null);
		// Hides both panels first, so at most one is turned back on below; at max star both stay
		// hidden.
		panelAfter.SetActive(false);
		panelBefore.SetActive(false);
		if (upstar == null)
		{
			return;
		}
		entity.PetEvoUpstar curStar = DB.PetEvoUpstarList.Find(x => x.quality == equipBase.quality && x.star == chequipinfo.pet_evo.star);
		// Upgrading is allowed when this star needs no breakthrough items or the breakthrough is
		// already done. For example, tupo_equip_num 2 with is_tupo 0 gives false, which leads to
		// the breakthrough branch.
		bool canUpgrade = curStar.tupo_equip_num <= 0 || chequipinfo.pet_evo.is_tupo != 0;
		if (canUpgrade)
		{
			panelAfter.SetActive(true);
			mygui_ext.FindChild(panelAfter, "btn_updatebefore", false, true).SetActive(true);
			int needId = 0;
			int needNum = 0;
			Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(466464), new object[1] { MiniJSON.JsonEncode(upstar.equips) });
			// Each entry overwrites needId and needNum, so the last entry enumerated is the one
			// shown and checked; with no entries both stay 0.
			foreach (DictionaryEntry entry in upstar.equips)
			{
				needId = ConvertUtils.ToInt((string)entry.Key);
				needNum = (int)entry.Value;
			}
			int have = PluginMM.packageControl.model.GetEquipNumberByID(needId, false);
			mygui_ext.SetText(mygui_ext.FindChild(costPanel, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(466496), false, true), string.Concat(have, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(200122), needNum));
			mygui_ext.SetText(mygui_ext.FindChild(costPanel, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(466518), false, true), string.Concat(upstar.rate, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(219636)));
			mygui_ext.SetText(mygui_ext.FindChild(costPanel, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(466540), false, true), string.Concat(upstar.silver, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(287208)));
			// Having silver exactly equal to the cost counts as enough.
			money_enough = !(PluginMM.role.model.role.silver < upstar.silver);
			equip_enough = have >= needNum;
			GameObject rateTip = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(466562), false, true);
			// A rate of 100 or more shows no tip. Otherwise, when failure drops stars, the tip
			// shows the star after the drop, so star 5 with fail_falling_star 2 gives 3.
			if (upstar.rate >= 100)
			{
				mygui_ext.SetText(rateTip, "");
			}
			else if (upstar.fail_falling_star != 0)
			{
				mygui_ext.SetText(rateTip, Lang.GetString("petenv.updatelogic.update_num", new object[1] { chequipinfo.pet_evo.star - upstar.fail_falling_star }));
			}
			else
			{
				mygui_ext.SetText(rateTip, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(466594)));
			}
		}
		else if (PluginMM.func_open.IsFuncOpen(curStar.open_func_id))
		{
			panelBefore.SetActive(true);
			equip_ext.SetEquipBoxUI(mygui_ext.FindChild(panelBefore, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(466398), false, true), equipBase.id, 0L, 0, 2, true, false, true, -1);
			int have = PluginMM.packageControl.model.GetEquipNumberByID(equipBase.id, false);
			GameObject countLabel = mygui_ext.FindChild(panelBefore, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(466436), false, true);
			// Having the required count exactly is enough; the other message format is used when
			// the count falls short.
			if (have >= curStar.tupo_equip_num)
			{
				tupo_equip_enough = true;
				mygui_ext.SetText(countLabel, string.Concat(have, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(200122), curStar.tupo_equip_num));
			}
			else
			{
				tupo_equip_enough = false;
				mygui_ext.SetText(countLabel, string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246016), have, curStar.tupo_equip_num));
			}
		}
	}
	/// <summary>
	/// Both buttons depend on flags from the latest updateview run, and the request sends the id of
	/// the equipment info fetched there.
	/// </summary>
	protected override void OnClick(string id)
	{
		if (id == "btn_updatebefore")
		{
			if (!money_enough)
			{
				BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(466650)), false, false);
				return;
			}
			if (!equip_enough)
			{
				BaseMM.notice.ShowTip(Lang.GetString("petenv.updatelogic.error.tupo_equip_enough"), false, false);
				return;
			}
			PluginMM.petenv.model.SendCardStrong(chequipinfo.id);
		}
		else if (id == "updateefn_ed")
		{
			if (!tupo_equip_enough)
			{
				BaseMM.notice.ShowTip(Lang.GetString("petenv.updatelogic.error.equip_enough"), false, false);
				return;
			}
			PluginMM.petenv.model.SendCardTupo(chequipinfo.id);
		}
	}
}
