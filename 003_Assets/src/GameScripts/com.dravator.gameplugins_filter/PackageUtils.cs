/*
 * Helpers for the bag screen that decide, per held item, whether it can be handled, which single
 * action button it gets, how many chips it needs to combine and how its row is drawn. Each method
 * looks up two records for a bag entry: the per-instance record from
 * PluginMM.equipControl.model.GetEquipInfo and the static table record from DB.EquipBaseMap, keyed
 * by equip_id. updatePackageItem is the widest entry point. It draws the icon, title,
 * remaining-time suffix and middle text, then calls InitButtonBox when a button is wanted.
 * Behaviour branches on package_type, and some branches also read shared static state such as the
 * role's profession, peerage, wing quality and the PackagePanel dressed flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System.Runtime.CompilerServices;

public static class PackageUtils
{
	#region 是否可以进行道具操作

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool isItemCanDeal(entity.ChItemPackage packetinfo, bool exchange = false)
	{
		int equipid = packetinfo.equip_id;
		int chequipid = packetinfo.ch_equip_id;
		// The per-instance record is needed here for its expiry and bind flag; the static record
		// below gives the item's type rules.
		entity.ChEquip chequipinfo = PluginMM.equipControl.model.GetEquipInfo(chequipid, packetinfo.equip_id, 0uL);
		entity.EquipBase equipinfo = DB.EquipBaseMap[equipid];
		bool candeal = false;
		//非永久，过期后可操作
		if (equipinfo.useful_time > 0)
		{
			// For timed items the answer is only whether the instance has expired, so bind state,
			// the exchange flag and is_recycle are never consulted for them.
			candeal = PluginMM.equipControl.model.isExpire(chequipinfo, equipinfo, 0uL);
			return candeal;
		}
		//绑定的部分类型道具不可操作
		if (exchange && chequipinfo.is_bind == 1 && (equipinfo.package_type == 4 || equipinfo.package_type == 6 || equipinfo.package_type == 18))
		{
			// Binding blocks only when exchange is true and the package type is 4, 6 or 18;
			// without exchange a bound item of these types still falls through to the recycle
			// test.
			return false;
		}
		//可回收
		candeal = equipinfo.is_recycle != 0;
		// Any nonzero is_recycle counts, so a value of 2 also yields true.
		return candeal;
	}
	#endregion

	#region 初始化所有按钮的信息
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void InitButtonBox(entity.ChItemPackage packetinfo, GameObject buttonbox, int paneltype = 1)//用于包裹界面
	{
		int equipid = packetinfo.equip_id;
		int chequipid = packetinfo.ch_equip_id;
		entity.ChEquip chequipinfo = PluginMM.equipControl.model.GetEquipInfo(chequipid, equipid, 0uL);
		entity.EquipBase equipinfo = DB.EquipBaseMap[equipid];
		// The button is reset to interactable and hidden on every call, so an item that matches no
		// branch below ends with no visible button.
		GameObject button = mygui_ext.FindChild(buttonbox, "button_use", false, true);
		button.GetComponent<Button>().interactable = true;
		button.SetActive(false);
		PackagePanel.ClickBtnInfo clickbtn = new PackagePanel.ClickBtnInfo();
		clickbtn.iteminfo = packetinfo;
		mygui_ext.SetData(button, clickbtn);
		// The tips button is hidden each time; only the package type 6 branch can show it again,
		// when the item beats what is worn.
		mygui_ext.FindChild(buttonbox, "button_showTips", false, true).SetActive(false);
		bool isreplace = false;
		int stacknum = 0;
		int needchipnum = 0;
		// Panel type 2 overrides all item rules: the button always shows with click type 29,
		// whatever the item.
		if (paneltype == 2)
		{
			button.SetActive(true);
			mygui_ext.SetText(button, Lang.GetString("name_quchu"));
			clickbtn.clicktype = 29;
			return;
		}
		// Within package type 2 the first match wins: sort ids 2102, 2103 and 2106, then specific
		// item ids, then is_use, then open_function_id. Item ids 21010471 and 64 both map to click
		// type 22.
		if (equipinfo.package_type == 2)
		{
			if (equipinfo.equip_sort_id == 2102)
			{
				// A 2102 item gets a button only once the wing quality is nonzero. Otherwise it
				// stays hidden and does not fall through to the is_use test, because the chain is
				// else-if.
				if (PluginMM.wing.model.RoleWingInfo.quality != 0)
				{
					button.SetActive(true);
					mygui_ext.SetText(button, Lang.GetString("name_shiyong"));
					clickbtn.clicktype = 15;
				}
			}
			else if (equipinfo.equip_sort_id == 2103)
			{
				button.SetActive(true);
				mygui_ext.SetText(button, Lang.GetString("name_shiyong"));
				clickbtn.clicktype = 19;
			}
			else if (equipinfo.equip_sort_id == 2106)
			{
				button.SetActive(true);
				mygui_ext.SetText(button, Lang.GetString("name_shiyong"));
				clickbtn.clicktype = 30;
			}
			else if (equipinfo.id == 21011403)
			{
				button.SetActive(true);
				mygui_ext.SetText(button, Lang.GetString("name_shiyong"));
				clickbtn.clicktype = 18;
			}
			else if (equipinfo.id == 21010437)
			{
				button.SetActive(true);
				mygui_ext.SetText(button, Lang.GetString("name_shiyong"));
				clickbtn.clicktype = 20;
			}
			else if (equipinfo.id == 21010471)
			{
				button.SetActive(true);
				mygui_ext.SetText(button, Lang.GetString("name_shiyong"));
				clickbtn.clicktype = 22;
			}
			else if (equipinfo.id == 21011022)
			{
				button.SetActive(true);
				mygui_ext.SetText(button, Lang.GetString("name_shiyong"));
				clickbtn.clicktype = 26;
			}
			else if (equipinfo.id == 64)
			{
				button.SetActive(true);
				mygui_ext.SetText(button, Lang.GetString("name_shiyong"));
				clickbtn.clicktype = 22;
			}
			else if (equipinfo.is_use == 1)
			{
				button.SetActive(true);
				mygui_ext.SetText(button, Lang.GetString("name_shiyong"));
				clickbtn.clicktype = 1;
			}
			else if (equipinfo.open_function_id != 0)
			{
				button.SetActive(true);
				mygui_ext.SetText(button, Lang.GetString("name_shiyong"));
				clickbtn.clicktype = 16;
			}
		}
		else if (equipinfo.package_type == 3)
		{
			button.SetActive(true);
			mygui_ext.SetText(button, Lang.GetString("name_xuexi"));
			clickbtn.clicktype = 3;
		}
		else if (equipinfo.package_type == 200)
		{
			button.SetActive(true);
			mygui_ext.SetText(button, Lang.GetString("name_shoucang"));
			clickbtn.clicktype = 17;
		}
		else if (equipinfo.package_type == 21)
		{
			button.SetActive(true);
			mygui_ext.SetText(button, Lang.GetString("name_dakai"));
			clickbtn.clicktype = 31;
		}
		else if (equipinfo.package_type == 16)
		{
			button.SetActive(true);
			mygui_ext.SetText(button, Lang.GetString("name_zhaohuan"));
			clickbtn.clicktype = 23;
		}
		else if (equipinfo.package_type == 4)
		{
			//可回收
			if (equipinfo.is_recycle == 1)
			{
				button.SetActive(true);
				mygui_ext.SetText(button, Lang.GetString("name_huishou"));
				clickbtn.clicktype = 5;
			}
			// This test is separate from the recycle test above, so for ids 21010702 and 21010003
			// it overwrites the recycle label and click type set there.
			if (equipinfo.id == 21010702)
			{
				button.SetActive(true);
				mygui_ext.SetText(button, Lang.GetString("name_shiyong"));
				clickbtn.clicktype = 12;
			}
			else if (equipinfo.id == 21010003)
			{
				button.SetActive(true);
				mygui_ext.SetText(button, Lang.GetString("name_shiyong"));
				clickbtn.clicktype = 13;
			}
		}
		else if (equipinfo.package_type == 102)
		{
			button.SetActive(true);
			isreplace = false;
			//永久的外观道具，已穿戴时显示替换
			if (equipinfo.useful_time == 0)
			{
				if (equipinfo.equip_sort_id == 1016)
				{
					if (PackagePanel.isDreesed_huanwu)
					{
						clickbtn.clicktype = 27;
						mygui_ext.SetText(button, Lang.GetString("name_tihuanzuji"));
						isreplace = true;
					}
				}
				else if (equipinfo.equip_sort_id == 1017)
				{
					if (PackagePanel.isDreesed_zuji)
					{
						clickbtn.clicktype = 28;
						mygui_ext.SetText(button, Lang.GetString("name_tihuanzuji"));
						isreplace = true;
					}
				}
				else if (equipinfo.equip_sort_id == 1013)
				{
					if (PackagePanel.isDressed_EverAvatar)
					{
						clickbtn.clicktype = 21;
						mygui_ext.SetText(button, Lang.GetString("name_tihuanzuji"));
						isreplace = true;
					}
				}
			}
			// When nothing is being replaced, sub sort 101601 hides the button that was shown
			// above, and every other item gets the equip action with click type 6.
			if (!isreplace)
			{
				if (equipinfo.sub_sort_id == 101601)
				{
					button.SetActive(false);
				}
				else
				{
					mygui_ext.SetText(button, Lang.GetString("name_zhuangbei"));
					clickbtn.clicktype = 6;
				}
			}
		}
		else if (equipinfo.package_type == 18)
		{
			//职业不符不显示
			if (equipinfo.prof != 0 && equipinfo.prof != PluginMM.role.model.role.prof)
			{
				// A prof of 0 matches any profession; a mismatch returns before the button is
				// shown, leaving it hidden.
				return;
			}
			button.SetActive(true);
			mygui_ext.SetText(button, Lang.GetString("name_zhuangbei"));
			clickbtn.clicktype = 24;
		}
		else if (equipinfo.package_type == 6)
		{
			//职业或爵位不符不显示
			if (equipinfo.prof != 0 && equipinfo.prof != PluginMM.role.model.role.prof)
			{
				return;
			}
			// The item's juewei_level must not exceed the current peerage, e.g. level 3 against
			// peerage 2 leaves no button.
			if (equipinfo.juewei_level > PluginMM.target.model.CurPeerage)
			{
				return;
			}
			button.SetActive(true);
			mygui_ext.SetText(button, Lang.GetString("name_zhuangbei"));
			clickbtn.clicktype = 6;
			// Sort 1015 hides the just-shown button when isDressByOrderBy reports slot 14 filled
			// for the current role.
			if (equipinfo.equip_sort_id == 1015 && PluginMM.equipBarControl.isDressByOrderBy(14, PluginMM.role.model.mr_gcid))
			{
				button.SetActive(false);
				return;
			}
			//比身上的装备更好
			if (PluginMM.equipBarControl.IsBetterZhBei(chequipid, equipid, null, false, -1))
			{
				mygui_ext.FindChild(buttonbox, "button_showTips", false, true).SetActive(true);
			}
		}
		else if (equipinfo.package_type == 7)
		{
			button.SetActive(true);
			// Sort 1030 gets click type 8 and every other type 7 item gets click type 9.
			if (equipinfo.equip_sort_id == 1030)// 晶石切割
			{
				mygui_ext.SetText(button, Lang.GetString("name_qiege"));
				clickbtn.clicktype = 8;
			}
			else
			{
				mygui_ext.SetText(button, Lang.GetString("name_dakai"));
				clickbtn.clicktype = 9;
			}
		}
		else if (isChipType(equipinfo))// 碎片
		{
			button.SetActive(true);
			stacknum = packetinfo.stack_num;
			needchipnum = GetChipNeedNum(packetinfo.equip_id);
			// Holding exactly the needed count is enough: with a need of 5, a stack of 4 gives
			// click type 11 and a stack of 5 gives click type 10.
			if (stacknum < needchipnum)
			{
				mygui_ext.SetText(button, Lang.GetString("name_chakan"));
				clickbtn.clicktype = 11;
			}
			else
			{
				mygui_ext.SetText(button, Lang.GetString("name_hecheng"));
				clickbtn.clicktype = 10;
			}
		}
		else if (equipinfo.package_type == 101)
		{
			button.SetActive(true);
			// Wing items get click type 14 while the role's wing quality is 0 and click type 15
			// once it is nonzero.
			if (PluginMM.wing.model.RoleWingInfo.quality == 0)
			{
				mygui_ext.SetText(button, Lang.GetString("name_jihuo"));
				clickbtn.clicktype = 14;
			}
			else
			{
				mygui_ext.SetText(button, Lang.GetString("name_tihuan"));
				clickbtn.clicktype = 15;
			}
		}
		else if (equipinfo.package_type == 20)
		{
			button.SetActive(true);
			mygui_ext.SetText(button, Lang.GetString("name_jihuo"));
			clickbtn.clicktype = 25;
		}
	}
	#endregion

	#region 转换成多少个功能碎片可合成标准功能碎片
	// 几个转换
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetChipNeedNum(int equip_id)
	{
		// Looks up the table record by id and defers to the overload below.
		entity.EquipBase equipinfo = DB.EquipBaseMap[equip_id];
		return GetChipNeedNum(equipinfo);
	}

	// 几个转换
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetChipNeedNum(entity.EquipBase equipinfo)
	{
		int needchipnum;
		// Chip types 9 and 14 read their count from the combination target; every other type uses
		// its own need_chip_num.
		if (!(equipinfo.package_type == 9 || equipinfo.package_type == 14))
		{
			needchipnum = equipinfo.need_chip_num;
		}
		else
		{
			//从合成目标的需求表中读取数量
			int chip_mix_eid = equipinfo.chip_mix_eid;
			entity.EquipBase mixinfo = DB.EquipBaseMap[chip_mix_eid];
			Hashtable _needchips = mixinfo.need_chips;
			// The target's need_chips is keyed by this chip's id as a string. Hashtable returns
			// null for a missing key and unboxing null to int throws, so each such chip must be
			// listed in its target's table.
			needchipnum = (int)_needchips[equipinfo.id.ToString()];
		}
		return needchipnum;
	}

	// 是否可合成
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool canItemHeCheng(entity.ChItemPackage packetinfo)
	{
		int curchipnum = packetinfo.stack_num;
		int needchipnum = GetChipNeedNum(packetinfo.equip_id);

		// The comparison matches InitButtonBox: a stack equal to the need counts as combinable.
		bool flag = needchipnum <= curchipnum;
		return flag;
	}

	// 颜色拓展
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Color GetColorByQuality(int quality)
	{
		// Passes straight through to EntityUtils so bag code uses the same quality colours as
		// elsewhere.
		return EntityUtils.GetColorByQuality(quality);
	}

	// 设置道具标题
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetItemTitleText(GameObject itemtitle, entity.EquipBase equipinfo)
	{
		// Sets the title text first, then tints it with the quality colour.
		mygui_ext.SetText(itemtitle, equipinfo.title);
		itemtitle.GetComponent<Text>().color = PackageUtils.GetColorByQuality(equipinfo.quality);
	}

	// 获取合成进度字符串
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetChipProgressString(int equip_id)
	{
		entity.ChItemPackage chiteminfo = PluginMM.packageControl.model.GetItemByEquipid(equip_id);
		int curchipnum;
		// An item that is not in the bag counts as zero held, so a progress string is still
		// produced.
		if (chiteminfo != null)
		{
			curchipnum = chiteminfo.stack_num;
		}
		else
		{
			curchipnum = 0;
		}
		entity.EquipBase equipinfo = DB.EquipBaseMap[equip_id];
		int needchipnum = PackageUtils.GetChipNeedNum(equip_id);
		string curchipnumstr = curchipnum.ToString();
		bool flag = curchipnum >= needchipnum;
		// Green when enough are held, red otherwise. For example, 2 held of 5 needed gives a red
		// "2", and both values are passed to the uipackage_4 format.
		if (flag)
		{
			curchipnumstr = "<color=#00ff00>" + curchipnumstr + "</color>";
		}
		else
		{
			curchipnumstr = "<color=#ff0000>" + curchipnumstr + "</color>";
		}
		return Lang.GetString("uipackage_4", new object[]
		{
			curchipnumstr,
			needchipnum
		});
	}

	// 宠物合成
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void petChipHeChengReq(entity.ChItemPackage packetinfo)
	{
		int petfullnum = PluginMM.pet.model.en_own_pet_num;
		// The pet list is full when its count has reached en_own_pet_num; only then is the
		// full-list message shown instead of using the stack.
		bool flag = PluginMM.pet.model.PetsList.Count >= petfullnum;
		if (flag)
		{
			PluginMM.pet.ShowPetFullMsgBox();
		}
		else
		{
			// The whole stack_num is passed as the amount to use.
			PluginMM.packageControl.model.UseEquip(packetinfo, packetinfo.stack_num, 0);
		}
	}

	// 宝物描述
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetBaowuDesc(int equipid, int ch_itemid)
	{
		entity.ChItemPackage chiteminfo = PluginMM.packageControl.model.GetItemByEquipid(equipid);
		entity.ChEquip chequip = PluginMM.equipControl.model.GetEquipInfo(ch_itemid, equipid, 0uL);
		int tablelevel = 0;
		// Without pet_baowu data the effects are read at level 0.
		bool isinittablelevel = chequip.pet_baowu == null;
		if (!isinittablelevel)
		{
			tablelevel = chequip.pet_baowu.level;
		}
		entity.EquipBase equipinfo = DB.EquipBaseMap[equipid];
		StringBuilder strbuild = new StringBuilder();
		entity.Effects baowueffects = EquipUtils.GetBaowuEffectValue(equipid, tablelevel);
		List<string> IDictionary_Data = EquipUtils.FormatEffectStr<Hashtable>(ConvertUtils.Object2Hashtable<entity.Effects>(baowueffects, true), "; ", false, false, true);
		// Each formatted effect is followed by "; ", so the result ends with a separator, and an
		// empty effect list gives an empty string.
		for (int i = 0; i < IDictionary_Data.Count; i++)
		{
			strbuild.Append(IDictionary_Data[i] + "; ");
		}
		return strbuild.ToString();
	}

	// 返回剩余时间
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetTimeString(long leavetime, bool showicon = true)//都要从秒转换而来
	{
		string timestr = "";
		string icon = showicon ? Lang.GetString("name_LeftTimeIcon") : "";
		long day;
		// Input is in seconds. Only values strictly above 86400 show whole days, e.g. 90000 / 3600
		// / 24 = 1 day, while exactly 86400 falls into the hours branch as 24 hours.
		if (leavetime > 86400)
		{
			day = leavetime / 3600L / 24L;
			timestr = icon + day + Lang.GetString("name_Day");
		}
		else if (leavetime > 0)
		{
			// Hours are truncated. For example, 1800 seconds becomes 0 and is then shown as 1
			// hour, so a positive time never reads as zero.
			leavetime /= 3600L;
			timestr = icon + leavetime + Lang.GetString("name_ship_hour");
			if (leavetime == 0)
			{
				timestr = icon + 1 + Lang.GetString("name_ship_hour");
			}
		}
		else
		{
			// For zero or negative time only the icon string is returned, even when showicon is
			// false.
			timestr = Lang.GetString("name_LeftTimeIcon");
		}
		return timestr;
	}

	// 道具剩余时间与锁定图标
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string SetItemTitle(entity.ChItemPackage packetinfo, entity.EquipBase equipinfo, GameObject itemGo)
	{
		int equipid = packetinfo.equip_id;
		int chequipid = packetinfo.ch_equip_id;
		entity.ChEquip chequipinfo = PluginMM.equipControl.model.GetEquipInfo(chequipid, packetinfo.equip_id, 0uL);
		string timestr = "";
		// use_expire is compared with server milliseconds divided by 1000, so it is in seconds. A
		// timed item never shows the lock icon, even if bound.
		if (chequipinfo.use_expire > 0)
		{
			long leavetime = chequipinfo.use_expire - TimeUtils.GetServerTimeMs() / 1000L;
			timestr = PackageUtils.GetTimeString(leavetime, true);
			equip_ext.SetEquipItemLockIcon(itemGo, false);
		}
		else if (chequipinfo.is_bind == 1 && (equipinfo.package_type == 4 || equipinfo.package_type == 6 || equipinfo.package_type == 18))
		{
			// 绑定的部分类型道具显示锁定
			equip_ext.SetEquipItemLockIcon(itemGo, true);
		}
		else
		{
			equip_ext.SetEquipItemLockIcon(itemGo, false);
		}
		// Returns the time text, or an empty string when the item has no expiry.
		string showstr = timestr;
		return showstr;
	}

	// 是否碎片类型
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool isChipType(entity.EquipBase equipinfo)
	{
		// Eight package types count as chips; none of them is among the types InitButtonBox tests
		// before its chip branch.
		return equipinfo.package_type == 9 || equipinfo.package_type == 10 || equipinfo.package_type == 12 || equipinfo.package_type == 13 || equipinfo.package_type == 14 || equipinfo.package_type == 15 || equipinfo.package_type == 17 || equipinfo.package_type == 19;
	}

	// 刷新道具信息
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void updatePackageItem(GameObject item, entity.ChItemPackage iteminfo, entity.EquipBase equipinfo, bool showbtn)
	{
		//道具图标
		GameObject itemicon = mygui_ext.FindChild(item, "Mask", false, true);
		// The per-instance record is fetched only in the branches that read it, so it stays null
		// for other items.
		entity.ChEquip chequipinfo = null;
		if (EquipUtils.IsBaowu(equipinfo))// 宝物
		{
			int tablelevel = 0;
			chequipinfo = PluginMM.equipControl.model.GetEquipInfo(iteminfo.ch_equip_id, iteminfo.equip_id, 0uL);
			if (chequipinfo.pet_baowu != null)
			{
				tablelevel = chequipinfo.pet_baowu.level;
			}
			equip_ext.SetEquipBaowuBoxUI(itemicon, iteminfo.equip_id, tablelevel, false, true, 0);
		}
		else if (EquipUtils.IsRune(equipinfo.equip_sort_id))// 如果是七曜，查询七曜信息
		{
			chequipinfo = PluginMM.equipControl.model.GetEquipInfo(iteminfo.ch_equip_id, iteminfo.equip_id, 0uL);
			equip_ext.SetRuneItemUI(itemicon, chequipinfo, true);
		}
		else if (EquipUtils.IsPetEnvCard(equipinfo.equip_sort_id))
		{
			// A positive stack_num2 is shown in place of stack_num.
			equip_ext.SetEquipBoxUI(itemicon, iteminfo.equip_id, iteminfo.stack_num2 > 0L ? iteminfo.stack_num2 : iteminfo.stack_num, 0, 2, true, false, true, -1);
			chequipinfo = PluginMM.equipControl.model.GetEquipInfo(iteminfo.ch_equip_id, iteminfo.equip_id, 0uL);
			PetenvUtils.SetStartLevel(itemicon, chequipinfo.pet_evo.star);
			PetenvUtils.SetScoreLevel(itemicon, chequipinfo.pet_evo.score);
		}
		else
		{
			equip_ext.SetEquipBoxUI(itemicon, iteminfo.equip_id, iteminfo.stack_num2 > 0L ? iteminfo.stack_num2 : iteminfo.stack_num, 0, 2, true, false, true, -1);
		}
		GameObject itemtips = mygui_ext.FindChild(item, "ItemTips", false, true);
		mygui_ext.SetText(mygui_ext.FindChild(itemtips, "Text_Intro", false, true), equipinfo.intro);
		//标题
		Text itemtitle = mygui_ext.FindChild<Text>(item, "Text_Title", false, true);
		// Besides returning the time suffix, this sets or clears the lock icon on the icon object.
		string itemname = SetItemTitle(iteminfo, equipinfo, itemicon);
		// The suffix is wrapped in red even when it is empty.
		mygui_ext.SetText(itemtitle, equipinfo.title + " <color=#ff0000>" + itemname + "</color>");
		itemtitle.color = PackageUtils.GetColorByQuality(equipinfo.quality);
		// The lookup is optional here. Its result later decides whether is_storage is read, and
		// when the label is absent the row is treated as storage so no peerage label is touched.
		GameObject peeragetext = mygui_ext.FindChild(item, "Text_EquipPeerage", false, false);
		if (peeragetext != null)
		{
			mygui_ext.FindChild(item, "Text_EquipPeerage", false, true).SetActive(false);
		}
		//中间区域信息显示
		if (isChipType(equipinfo))// 集卡
		{
			string progressstr = GetChipProgressString(iteminfo.equip_id);
			mygui_ext.SetText(mygui_ext.FindChild(item, "Text_WingSortID01", false, true), progressstr + "\n" + equipinfo.intro);
		}
		else if (equipinfo.package_type == 7)
		{
			mygui_ext.SetText(mygui_ext.FindChild(item, "Text_WingSortID01", false, true), PackageUtils.GetBaowuDesc(iteminfo.equip_id, iteminfo.ch_equip_id));
		}
		else if (equipinfo.package_type == 21)
		{
			chequipinfo = PluginMM.equipControl.model.GetEquipInfo(iteminfo.ch_equip_id, iteminfo.equip_id, 0uL);
			mygui_ext.SetText(mygui_ext.FindChild(item, "Text_WingSortID01", false, true), Lang.GetString("WingTianshen", new object[]
			{
				chequipinfo.fight_capacity,
				chequipinfo.pet_evo.score
			}));
		}
		else if (equipinfo.package_type == 6)
		{
			mygui_ext.SetText(mygui_ext.FindChild(item, "Text_WingSortID01", false, true), equipinfo.intro);
			// Profession is checked before peerage, so at most one warning is shown and a
			// profession mismatch wins.
			bool isstorage = peeragetext != null ? iteminfo.is_storage : true;
			if (!isstorage)
			{
				if (equipinfo.prof != PluginMM.role.model.role.prof && equipinfo.prof != 0)// 职业不符
				{
					mygui_ext.FindChild(item, "Text_EquipPeerage", false, true).SetActive(true);
					mygui_ext.SetText(mygui_ext.FindChild(item, "Text_EquipPeerage", false, true), Lang.GetString("name_prof_notmatch"));
				}
				else if (equipinfo.juewei_level > PluginMM.target.model.CurPeerage)// 爵位不足
				{
					mygui_ext.FindChild(item, "Text_EquipPeerage", false, true).SetActive(true);
					mygui_ext.SetText(mygui_ext.FindChild(item, "Text_EquipPeerage", false, true), Lang.GetString("name_peerage_notenough"));
				}
			}
		}
		else if (equipinfo.package_type == 18)
		{
			bool isstorage = peeragetext != null ? iteminfo.is_storage : true;
			if (!isstorage && equipinfo.prof != PluginMM.role.model.role.prof && equipinfo.prof != 0)// 职业不符
			{
				mygui_ext.FindChild(item, "Text_EquipPeerage", false, true).SetActive(true);
				mygui_ext.SetText(mygui_ext.FindChild(item, "Text_EquipPeerage", false, true), Lang.GetString("name_prof_notmatch"));
			}
		}
		else if (equipinfo.package_type == 101)// 翅膀
		{
			// Fight is computed from quality and the role's profession rather than from the
			// instance record.
			int fight = WingUtils.GetFight(0, equipinfo.quality, PluginMM.role.model.role.prof);
			// wing_useful_time is multiplied by 60 before reaching GetTimeString, which takes
			// seconds, so it is held in minutes.
			if (equipinfo.wing_useful_time > 0)// 显示剩余时间
			{
				mygui_ext.SetText(mygui_ext.FindChild(item, "Text_WingSortID01", false, true), Lang.GetString("WingTimeDesc", new object[]
				{
					fight,
					PackageUtils.GetTimeString((long)equipinfo.wing_useful_time * 60L, true),
					false
				}));
			}
			else
			{
				mygui_ext.SetText(mygui_ext.FindChild(item, "Text_WingSortID01", false, true), Lang.GetString("name_chibang_forever", new object[]
				{
					fight
				}));
			}
		}
		else if (equipinfo.package_type == 102)
		{
			chequipinfo = PluginMM.equipControl.model.GetEquipInfo(iteminfo.ch_equip_id, iteminfo.equip_id, 0uL);
			// Uses the table's useful_time in minutes, not the instance's expiry, so this shows
			// the full duration rather than what remains.
			if (equipinfo.useful_time > 0)// 显示剩余时间
			{
				mygui_ext.SetText(mygui_ext.FindChild(item, "Text_WingSortID01", false, true), Lang.GetString("WingTimeDesc", new object[]
				{
					chequipinfo.fight_capacity,
					PackageUtils.GetTimeString((long)equipinfo.useful_time * 60L, true),
					false
				}));
			}
			else
			{
				mygui_ext.SetText(mygui_ext.FindChild(item, "Text_WingSortID01", false, true), Lang.GetString("name_chibang_forever", new object[]
				{
					chequipinfo.fight_capacity
				}));
			}
		}
		else if (equipinfo.package_type == 16)
		{
			chequipinfo = PluginMM.equipControl.model.GetEquipInfo(iteminfo.ch_equip_id, iteminfo.equip_id, 0uL);
			List<string> effectlist = EquipUtils.FormatEffectStr<entity.EquipAttrEffect>(chequipinfo.spirit.m, "; ", true, false, true);
			// Effects are joined one per line, and "+-" is collapsed to "-" so negative values
			// read correctly.
			string effectstr = string.Join("\n", effectlist.ToArray()).Replace("+-", "-");
			mygui_ext.SetText(mygui_ext.FindChild(item, "Text_WingSortID01", false, true), effectstr);
		}
		else if (equipinfo.package_type == 20)
		{
			chequipinfo = PluginMM.equipControl.model.GetEquipInfo(iteminfo.ch_equip_id, iteminfo.equip_id, 0uL);
			mygui_ext.SetText(mygui_ext.FindChild(item, "Text_WingSortID01", false, true), RuneUtils.GetRuneEffectStrSimple(chequipinfo, equipinfo));
		}

		// The row's data is set to the bag entry whether or not a button is shown.
		mygui_ext.SetData(item, iteminfo);
		if (showbtn)
		{
			mygui_ext.FindChild(item, "Button_Open", false, true).SetActive(true);
			mygui_ext.FindChild(item, "UpMark", false, true).SetActive(false);
			// Button_Open is used as the button box, so InitButtonBox looks for button_use and
			// button_showTips under it, with panel type 1.
			InitButtonBox(iteminfo, mygui_ext.FindChild(item, "Button_Open", false, true), 1);
		}
	}

	#endregion
}
