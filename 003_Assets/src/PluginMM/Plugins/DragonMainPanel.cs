/*
 * Runs the mount main panel. On init it requests mount and stamp data and sets the money bar. When
 * the tab group "tag_b_yalong" is set up or changed, it stores the chosen sub-page in a static id
 * and passes the matching TabType to the shared mount logic. While shown, it listens to mount and
 * yalong model events to show or hide tabs and tip markers, and it unsubscribes on hide. It also
 * blocks the star tab until some mount reaches level 10, and it manages the red-dot flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using PackYalong;
using System.Collections.Generic;
using entity;
using mygui2;

/// <summary>
/// 坐骑主界面
/// </summary>
public class DragonMainPanel : MyPanel2
{
	/// <summary>
	/// Static, so the last sub-page is kept between openings of the panel; OnInitComp resets it to
	/// the active page when no mount has a star.
	/// </summary>
	public static string SelectPageid = "tagb_dragon_active";
    // 界面打开的动画 (MyPanel2 的 _PlayShowEffect) 是否还在播放
    public bool ShowTweenPlaying { get { return IsTaskRuning("_PlayShowEffect"); } }

    DragonLogic m_common_logic;

    MoneyBarLogic m_moneybar;

    RoleAppearPanel _appear_logic;

    DragonStampLogic _stamp_logic;//坐骑印

    YalongMainLogic _yalong_logic;//坐骑幻化界面

    YalongUplevelLogic _yalong_train_logic;//坐骑培养界面

    DragonSkillLogic _skill_logic;//坐骑技能界面

    /// <summary>
    /// Zero means no mount is chosen yet; GetSelectDragonBaseID then falls back to the first
    /// DragonBase entry.
    /// </summary>
    int _select_dragon_id;//选中的坐骑ID

	public enum TabType
	{
		DRAGON_BASE,
		DRAGON_UPDATE,
		DRAGON_STAR
	}

	protected override void OnInit()
	{
		PluginMM.dragon.model.SendGetInfo();
		PluginMM.dragon_stamp.model.GetDragonStampInfo();

        // The flags are combined bitwise, so the bar shows all three currencies at once.
        m_moneybar.MoneyMask = (MoneyMask)MoneyMask.MONEY_MASK_GOLD | MoneyMask.MONEY_MASK_SILVER | MoneyMask.MONEY_MASK_BTIGOLD;  //显示：铜钱，银币，绑定元宝
    }

	protected override void OnInitComp(string id)
	{
        // Reset before the id check, so every component init clears the chosen mount.
        _select_dragon_id = 0;
		if(id != "tag_b_yalong"){
			return;
		}
        // Besides returning the result, this call also shows or hides the "tipsflag" marker.
        bool has_on_dragon = CheckHasOnStarDragon();
		if(has_on_dragon == false){
		    SelectPageid = "tagb_dragon_active";
        }

        (_cur_sender as ToggleGroup).SelectItemById(SelectPageid);
        UpdateCommonLogic();
	}

	private bool CheckHasOnStarDragon()
	{
		bool has_on = false;
		foreach(DragonBase info in DB.DragonBaseList)
		{
			ChDragon dragon = PluginMM.dragon.model.GetChDragon(info.id);
			// A missing mount counts the same as star 0; the first mount with star 1 or more ends
			// the loop.
			bool on_star = dragon == null || dragon.star < 1;
			if(!on_star)
			{
				has_on = true;
				break;
			}
		}
		this.SetActive("tipsflag",has_on);
		return has_on;
	}

	protected override void OnPreChange(string id)
	{
		UIBehaviour ubh = _cur_event_data.item as UIBehaviour;
		// Only a click on the star toggle inside the yalong group is checked.
		if(id == "tag_b_yalong" && ubh != null && ubh.gameObject.name == "tag_b_dragon_star")
		{
			bool has_dubu = false;
			foreach(DragonBase dragonBase in DB.DragonBaseList)
			{
				ChDragon dragon = PluginMM.dragon.model.GetChDragon(dragonBase.id);
				if(dragon != null && dragon.level >= 10)
				{
					has_dubu = true;
					break;
				}
			}
            if (!has_dubu)
            {
                // Setting canceled and returning before base.OnPreChange keeps the current tab and
                // shows the limit tip instead.
                _cur_event_data.canceled = true;
                BaseMM.notice.ShowTip(Lang.GetString("dragon_limit_tip"),false,false);
                return;
            }
		}
		base.OnPreChange(id);
	}

	protected override void OnChange(string id)
	{
        base.OnChange(id);

		if(id != "tag_b_yalong"){
			return;
		}

		// The id is read after base.OnChange, so it holds the newly selected toggle.
		SelectPageid = (_cur_sender as ToggleGroup).GetSelectedItemId ();
		UpdateCommonLogic();
	}

	private void UpdateCommonLogic()
	{
        // The page ids differ, so at most one branch sets the tab type; "tag_b_yalong" only sets
        // Gcid, then hides DragonRightInfo and returns early.
        if (SelectPageid == "tagb_dragon_active")
        {
            m_common_logic.SetLogicAttrib(this, TabType.DRAGON_BASE);
        }

        if (SelectPageid == "tag_b_dragon_manage")
        {
            m_common_logic.SetLogicAttrib(this, TabType.DRAGON_UPDATE);
        }

        if (SelectPageid == "tag_b_dragon_star")
        {
            m_common_logic.SetLogicAttrib(this, TabType.DRAGON_STAR);
        }
        if(SelectPageid == "tag_b_yalong")
        {
            _yalong_logic.Gcid = PluginMM.role.model.role.gcid;
        }

        if (SelectPageid == "tagb_dragon_active" || SelectPageid == "tag_b_dragon_manage" || SelectPageid == "tag_b_dragon_star")
        {
            this.SetActive("DragonRightInfo", true);
        }
        else
        {
            this.SetActive("DragonRightInfo", false);
            return;
        }

        // The shared logic is refreshed only while it is visible.
        bool visable = ((UIEventHandler)m_common_logic).Visible;
        if (visable)
        {
            m_common_logic.UpdateUI();
        }

    }

    public int GetSelectDragonBaseID()
    {
        if (_select_dragon_id == 0)
        {
            // This expects DragonBaseList to hold at least one entry.
            _select_dragon_id = DB.DragonBaseList[0].id;
        }
        return _select_dragon_id;   
    }

    public void SetSelectedDragonID(int dragon_id)
    {
        this._select_dragon_id = dragon_id;
    }

	protected override void OnShow()
	{
		// Each handler added here is removed in OnHide, so updates stop while the panel is closed.
		PluginMM.dragon.model.EventDragonUpdate += UpdateTab;
		PluginMM.yalong.model.EventYalongListUpdate += UpdateTab;
		PluginMM.yalong.model.EventProssessUpdate += UpdateTab;
		UpdateTab ();
	}

	private void UpdateTab()
	{
		// Model events can fire while the panel is hidden; the guard skips those.
		if (!this.Visible) return;

		// 形象
		int num = PluginMM.dragon.model.GetChDragonNum();
		this.SetActive("TogDragonManage",num > 0);
		this.SetActive("TogDragon",num > 0);
        // The star tab needs at least one mount and the CROSS_MARKET function to be open.
        this.SetActive("TogDragonStar", num > 0&& PluginMM.func_open.IsFuncOpen(FuncOpen.CROSS_MARKET));
		CheckHasOnStarDragon();

		// 幻化
		M2C_YALONG_GET_INFO info = PluginMM.yalong.model.YalongInfo;
		if(info != null && PluginMM.func_open.IsFuncOpen(FuncOpen.YALONG)){
            this.SetActive("TogYalong", info.yalongs.Count > 0);
			bool has_prossess = false;
			// The "tips" marker is shown when any possess slot has a positive id.
			foreach(Possess p in info.possess){
                if (p.id > 0)
                {
                    has_prossess = true;
                    break;
                }
			}
			this.SetActive("tips",has_prossess);
		}
		else
		{
			this.SetActive("TogYalong",false);
			this.SetActive("tips",false);
		}
		this.SetActive("TogYalongTrain", num > 0 && PluginMM.func_open.IsFuncOpen(FuncOpen.YALONG_TRAIN));
		// This second train toggle is always hidden here.
		this.SetActive("TogYalongTrain2",false);
	}

	protected override void OnHide()
	{
		PluginMM.dragon.model.EventDragonUpdate -= UpdateTab;
		PluginMM.yalong.model.EventYalongListUpdate -= UpdateTab;
		PluginMM.yalong.model.EventProssessUpdate -= UpdateTab;
	}

	protected override void ModifyFlags( List<FlagInfo> list )
	{
		string id = "mian_after";
		if(list != null && list.Count > 0){
			// Any entry in the list adds a single red dot at offset (-17, -17); a null or empty
			// list removes it.
			UILogic.AddFlag(id,FlagType.RedDot,null,false,-17,-17);
		}else{
			UILogic.RemoveFlag(id);
		}
	}

	public static void AddLeftFlags(string btn_id,bool add)
	{
		// Each button gets its own flag id from its btn_id, so one button's flag can be added or
		// removed alone.
		string id = "flag_left_"+btn_id;
		if(!add){
			UILogic.RemoveFlag(id);
		}else{
			UILogic.AddFlag(id,FlagType.RedDot,null,false,-14,-19);
		}
	}
}
