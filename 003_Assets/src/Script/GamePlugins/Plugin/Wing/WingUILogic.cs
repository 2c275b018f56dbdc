/*
 * Drives the wing merge panel: a 3D preview of the role, the wing's current and next level
 * attributes, an experience bar, and a forecast of what feeding the selected item in MixItem would
 * do. OnInit builds the preview room, caches widgets and subscribes to the wing model's merge
 * event, which OnTerm removes again before destroying the room. updateview is the hub, run on show
 * and after every merge response. With no MixItem it draws current progress; otherwise it adds the
 * item's experience to total_exp and replays the upgrade table through GetExp to predict the
 * resulting level. OnClick either opens the merge list or sends a merge request for MixItem.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using entity;

public class WingUILogic : mygui2.UILogic {

	/// <summary>
	/// Static, so one selection is shared by every instance and can be set from outside; the code
	/// here only reads it and clears it, and null means no item is chosen.
	/// </summary>
	public static ChItemPackage MixItem = null;
    GuiAppearRoom m_roleRoom;
    Text m_curAdd;
    Text m_nextAdd;

	GameObject m_expbox;

    GameObject m_normalItemBox;

    


    protected override void OnInit()
    {
        m_roleRoom =  CustomRoom.CreateRoom<GuiAppearRoom>("9091");
        m_roleRoom.SetImage(FindChild<RawImage>("chibang_zimu/root_zhaocai/Image_roleimage"));
		m_roleRoom.SetTouchArea(FindChild("chibang_zimu/root_zhaocai/Button"));

        m_curAdd = FindChild("chibang_zimu/Group_dangqian/Text_Group/Text_attr1").GetComponent<Text>();
        m_nextAdd = FindChild("chibang_zimu/Group_next/Text_Group/Text_attr1").GetComponent<Text>();
 	
		m_roleRoom.ViewType =  AppearViewType.All;
		m_roleRoom.SetCameraAdjust(0.2f,-1.4f,5.22f);
		m_roleRoom.RotateY = 0.0f;

		m_expbox = FindChild("chibang_zimu/Group_next/Slider_jindu");
        m_normalItemBox = FindChild("Horizontal/Group_wupin");
        // Paired with the removal in OnTerm; without it a destroyed panel would still receive
        // merge events.
        PluginMM.wing.model.OnWingMerge += OnMergeResp;
    }

	public void OnMergeResp()
	{
		// The selected item is consumed by the merge, so the selection is cleared before redrawing
		// the panel in its empty state.
		MixItem = null;
		updateview();
	}

    protected override void OnShow()
    {
	
        updateview();
        
    }
    
	

    protected override void OnHide()
    {
		
				// Clearing here makes the panel reopen with nothing selected.
				MixItem = null;
    }

    protected override void OnTerm()
    {
        PluginMM.wing.model.OnWingMerge -= OnMergeResp;
        if(m_roleRoom)
        {
            m_roleRoom.Destroy();
            // Nulled after Destroy so a repeated OnTerm skips the room.
            m_roleRoom = null;
        }
    }
	
	/// <summary>
	/// Adds up the cost of every level from 0 to max_level - 1, each being upgrade_exp_base plus
	/// getneedExp for that level; with a base of 100 and extras of 0, 50 and 100 for max_level 3,
	/// the total is 100 + 150 + 200 = 450.
	/// </summary>
	int getFullexp(ChWingUpgradeBase upgradeinfo )
	{
		int maxlevel = upgradeinfo.max_level;
		int exp = 0;
		int nTotalExp = 0;
		int count = 0;
		while(count<maxlevel)
		{
			exp = upgradeinfo.upgrade_exp_base + WingUtils.getneedExp(count,upgradeinfo);
			nTotalExp  = nTotalExp + exp;
			++count;
		}
		return nTotalExp;
	}
	
	/// <summary>
	/// 根据总经验，计算当前等级和当前经验值
	/// </summary>
	/// <param name="totalexp">总经验.</param>
	/// <param name="upgradeinfo">升级信息</param>
	/// <param name="getLevel">得到的等级（当前等级）</param>
	/// <param name="curexp">得到的当前经验</param>
	/// <param name="fullexp">得到的满经验</param>
	void GetExp(int totalexp,ChWingUpgradeBase upgradeinfo,ref int getLevel,ref int curexp,ref int fullexp)
	{
		// Starts from the caller's getLevel and subtracts each level's cost while the next level
		// stays within max_level. With a base of 100, extras of 0 then 50, max_level 3 and
		// totalexp 250, it reaches level 1 with 150 left, then level 2 with 0 left, and stops with
		// curexp 0 and fullexp equal to the level 2 cost. A negative totalexp skips the loop and
		// leaves the outputs untouched.
		int exp = 0;
		while(totalexp >= 0)
		{
            exp = upgradeinfo.upgrade_exp_base + WingUtils.getneedExp(getLevel, upgradeinfo);
            // Once the next level would pass max_level, leftover experience is reported as is and
            // the level stops rising.
            if (getLevel + 1 <= upgradeinfo.max_level)
			{
				if(totalexp < exp)
				{
					fullexp = exp;
					curexp = totalexp;
					break;
				}
				else
				{
					getLevel+=1;
					totalexp -= exp;
				}
			}
			else
			{
				fullexp = exp;
				curexp = totalexp;
				break;
			}
		}
	}
	
	

    ChWingFigureBase getNewFigure(ChWingUpgradeBase upgradeinfo, int level)
    {
        // Keys are level thresholds; the figure taken is that of whichever qualifying entry the
        // Hashtable enumerates last, which need not be the highest threshold.
        Hashtable ht = upgradeinfo.figure;
        if (ht == null)
        {
            return null;
        }
        ChWingFigureBase newFigure = null;
        foreach (DictionaryEntry de in ht)
        {
            int exp = Convert.ToInt32(de.Key);
            if (exp <= level)
            {
                ArrayList list = (ArrayList)de.Value;
                newFigure = DB.WingFigureMap[(int)list[0]];
            }
        }
        return newFigure;
        
    }

	
	void updateActiveView(int curlevel ,ChWingUpgradeBase upgradeinfo)
	{
        // level_next_level ends as the smallest key above curlevel, and stays 0 when no key
        // qualifies.
        Hashtable effect_values = upgradeinfo.level_addi_effect_values;
        Hashtable effect_nuqte = null;
        int level_next_level = 0;
        int level_limit = upgradeinfo.max_level;
        if (effect_values != null)
		{
            foreach (DictionaryEntry dr in effect_values)
            {
                int key = Convert.ToInt32(dr.Key);
                if (key <= curlevel)
                {
                    continue;
                }
                effect_nuqte = (Hashtable)dr.Value;
                if (level_next_level == 0 || key < level_next_level)
                {
                    level_next_level = key;
                }
            }
		}
        // A bonus threshold above the wing's level cap is never reached, so no bonus text is
        // shown.
        if (level_limit < level_next_level)
        {
            effect_nuqte = null;
        }

        if (MixItem == null)
        {
            FindChild("chibang_zimu/Group_next/Active_skill_text").SetText("");
            return;
        }

        EquipBase baseinfo = DB.EquipBaseMap[MixItem.equip_id];
        // Items with a positive wing_useful_time show a fixed message in place of the bonus
        // preview.
        if (baseinfo.wing_useful_time > 0)
        {
            FindChild("chibang_zimu/Group_next/Active_skill_text").SetText(Lang.GetString("623270"));
        }
        else if (effect_nuqte != null)
        {
            string str = qishiUtils.GetEffectString(effect_nuqte, "2672");
            FindChild("chibang_zimu/Group_next/Active_skill_text").SetText(Lang.GetString("623310", level_next_level, str));
        }
        else
        {
            FindChild("chibang_zimu/Group_next/Active_skill_text").SetText("");
        }
	}
	
	void SetCurAttr(int level,ChWingUpgradeBase updateinfo)
	{
		Hashtable ht = WingUtils.GetAttirbAdd(updateinfo,level);
		m_curAdd.SetTextByArgs(level,WingUtils.GetAttackString(ht,null),WingUtils.GetNormalString("22544",Convert.ToInt32(ht["22544"])),WingUtils.GetNormalString("22570",Convert.ToInt32(ht["22570"])));
	}
	
	void SetNextAttr(int nextlevel,ChWingUpgradeBase updateinfo,int getlevel)
	{
		bool bIsFull = false;
		// When the predicted level already reaches the next level, the predicted level is shown in
		// green; otherwise the plain next level is shown in orange.
		if(getlevel >= nextlevel)
		{
			bIsFull = true;
    		nextlevel = getlevel;
    	}

		// Past max_level there is nothing further to preview, so the text is hidden.
		if(nextlevel > updateinfo.max_level)
		{
			m_nextAdd.gameObject.SetActive(false);
		}
		else
		{
			m_nextAdd.gameObject.SetActive(true);
			
			Hashtable ht = WingUtils.GetAttirbAdd(updateinfo,nextlevel);
			m_nextAdd.SetTextByArgs(nextlevel,WingUtils.GetAttackString(ht,null,false),WingUtils.GetNormalString("22544",Convert.ToInt32(ht["22544"]),null,false),WingUtils.GetNormalString("22570",Convert.ToInt32(ht["22570"]),null,false));
			
			if(bIsFull)
			{
				m_nextAdd.color = TextStyleUtils.GetColor(TextStyleId.GREEN_101);
			}
			else
			{
				m_nextAdd.color = TextStyleUtils.GetColor(TextStyleId.ORANGE_2);
			}
		} 
	}

    public void updateview()
    {
        // Merge events can arrive while the panel is hidden, and they are ignored then; OnShow
        // redraws later.
        if (!Visible)
        {
            return;
        }
		
		ChWing wing = PluginMM.wing.model.RoleWingInfo;
		
		// A quality of 0 is treated the same as having no wing.
		if(null == wing || wing.quality == 0)
		{
			FindChild("chibang_zimu/root_nowing").SetActive(true);
			FindChild("chibang_zimu/root_param").SetActive(false);
			FindChild("chibang_zimu/root_zhaocai/Image_roleimage").SetActive(false);
			FindChild("chibang_zimu/root_attr").SetActive(false);
			return;
		}

		FindChild("chibang_zimu/root_zhaocai/Image_roleimage").SetActive(true);
		FindChild("chibang_zimu/root_nowing").SetActive(false);
		FindChild("chibang_zimu/root_param").SetActive(true);
		FindChild("chibang_zimu/root_attr").SetActive(true);
		m_roleRoom.RotateY = 0.0f;

		RoleAppearData appeardata = new RoleAppearData();
		Character role = PluginMM.role.model.role;
		appeardata.prof = (byte)role.prof;
		appeardata.gender = (byte)role.gender;
		
		appeardata.hairstyle = PluginMM.other_role.model.GetHairStyle(role.gcid); 
		appeardata.hair_color = PluginMM.other_role.model.GetHairColor(role.gcid);
		appeardata.avatar_id = PluginMM.other_role.model.GetCharacterAvatar(role.gcid);
		appeardata.cloth_color = PluginMM.other_role.model.GetClothColor(role.gcid);
		appeardata.partical_expire = PluginMM.other_role.model.GetCharacterBodyParticalExpire(role.gcid);
		appeardata.wing_equip_id = PluginMM.other_role.model.GetCharacterWing(role.gcid);
		appeardata.weaponid = PluginMM.other_role.model.GetCharacterWeapon(role.gcid);
		appeardata.weapon_expire = PluginMM.other_role.model.GetCharacterWuqiParticalExpire(role.gcid);
		
		m_roleRoom.SetAppearData(appeardata);
		
		int curlevel = wing.level;
        
		ChWingUpgradeBase upgradeinfo = PluginMM.wing.GetWingUpgrade(wing.quality);
        
        ChWingFigureBase cur_wing = WingUtils.getMyfigure(PluginMM.wing.model.RoleWingInfo, null);

        ClipSlider addSlider = FindChild("chibang_zimu/Group_next/Slider_jindu/Slider_add").GetComponent<ClipSlider>();
        ClipSlider curSlider = FindChild("chibang_zimu/Group_next/Slider_jindu/Slider_cur").GetComponent<ClipSlider>();

		GameObject normalBox = mygui_ext.FindChild(m_normalItemBox, "chibang_zimu/root_zhaocai/default_top");
        WingUtils.SetWingBoxwithnum(normalBox, cur_wing.source_pic, cur_wing.name, curlevel, cur_wing.quality, 1);

        GameObject itemObj = mygui_ext.FindChild(m_normalItemBox, "Button_wupin");
        GameObject itemObj1 = mygui_ext.FindChild(m_normalItemBox, "Button_wupin1");

		GameObject MakeTips = FindChild("chibang_zimu/Group_next/Text");
		MakeTips.SetActive(false);

		// At the cap the bar is hidden and the tip shows experience beyond the full cost; with a
		// total_exp of 500 and a full cost of 450, it shows 50.
		if(curlevel >= upgradeinfo.max_level)
		{
			m_expbox.SetActive(false);
			FindChild("chibang_zimu/root_param/Image_baochi").SetActive(false);
			int totalfullexp = getFullexp(upgradeinfo);
			MakeTips.SetActive(true);
			int overexp = wing.total_exp - totalfullexp;
			MakeTips.SetText(Lang.GetString("623426", equip_ext.FormatStackNum(overexp, 0)));
		}

        if(MixItem == null)
		{
            // Both item slots are cleared to empty boxes.
            WingUtils.SetWingBoxwithnum(itemObj, 0, "", 0, 0, 1);
			
            WingUtils.SetWingBoxwithnum(itemObj1, 0, "", 0, 0, 1);

			if(curlevel < upgradeinfo.max_level)
			{
				FindChild("chibang_zimu/root_param/Image_baochi").SetActive(false);
				m_expbox.SetActive(true);
				int levelexp = upgradeinfo.upgrade_exp_base + WingUtils.getneedExp(curlevel, upgradeinfo);
				// Fraction of the current level filled; eat_exp 30 with a level cost of 120 gives
				// 0.25.
				float curratio = (float)wing.eat_exp / (float)levelexp;
				curSlider.Value = curratio;
				addSlider.Value = 0f;
				FindChild("chibang_zimu/Group_next/Slider_jindu/Number_Text").SetText(""+wing.eat_exp+"/"+levelexp);
			}

			FindChild("view_result").SetText(Lang.GetString("623452"));
			updateActiveView(curlevel,upgradeinfo);
			SetCurAttr(curlevel,upgradeinfo);
			// Passing curlevel as the predicted level keeps bIsFull false, so the next level is
			// shown as a target only.
			SetNextAttr(curlevel+1,upgradeinfo,curlevel);
			return;
		}

		EquipBase baseinfo = DB.EquipBaseMap[MixItem.equip_id];
		WingUtils.SetWingBoxwithnum(itemObj, baseinfo.pic_id, baseinfo.title, 0, baseinfo.quality, MixItem.stack_num);

        int getlevel = 0;
        int curexp = 0;
        int fullexp = 0;
		int mixwingexp = 0;
		// Items of sort 2102 give function_value1 per stacked unit, so 3 units at 40 each add 120;
		// other items add base_exp once, whatever their stack size.
		if(baseinfo.equip_sort_id == 2102)
		{
			mixwingexp = wing.total_exp + baseinfo.function_value1 * MixItem.stack_num;
		}
		else
		{
			mixwingexp = wing.total_exp + baseinfo.base_exp;
		}

        ChWingUpgradeBase updateinfo = PluginMM.wing.GetWingUpgrade(wing.quality);
        // getlevel starts at 0, so GetExp replays the whole table from level 0 using the combined
        // total experience.
        GetExp(mixwingexp, updateinfo, ref getlevel, ref curexp, ref fullexp);

		ChWingFigureBase newwing = WingUtils.getMyfigure(PluginMM.wing.model.RoleWingInfo, baseinfo);
		WingUtils.SetWingBoxwithnum(itemObj1, newwing.source_pic, newwing.name, getlevel, newwing.quality, 1);

        SetCurAttr(curlevel,upgradeinfo);
		SetNextAttr(curlevel+1,upgradeinfo,getlevel);

		if(curlevel < upgradeinfo.max_level)
		{
			m_expbox.SetActive(true);
			FindChild("chibang_zimu/root_param/Image_baochi").SetActive(false);
			// Shows progress inside the predicted level, so the current bar is zeroed and only the
			// added bar is filled.
			float ratio = (float)curexp /(float)fullexp; 
			curSlider.Value = 0f;
			addSlider.Value = ratio;
			FindChild("chibang_zimu/Group_next/Slider_jindu/Number_Text").SetText(""+curexp+"/"+fullexp);
		}

        // Bonus text is looked up from the predicted level, not the current one.
        updateActiveView(getlevel, upgradeinfo);

		FindChild("view_result").SetText(Lang.GetString("224536"));
    }
	
  	protected override void OnClick(string id)
    {
        // The same button opens the item list when nothing is chosen and sends the merge with the
        // chosen item's id and stack count otherwise; the result comes back through OnMergeResp.
        if (id == "view_result") {
            if (MixItem == null)
            {
                PluginMM.wing.ShowMergeWingList();
            }
            else
            {
                PluginMM.wing.model.MergeReq(MixItem.ch_equip_id, MixItem.stack_num);
            }
        } else if (id == "Button_wupin") {
            PluginMM.wing.ShowMergeWingList();
        }

    }

}
