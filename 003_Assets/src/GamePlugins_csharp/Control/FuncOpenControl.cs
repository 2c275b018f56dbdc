/*
 * Reports whether numbered functions are unlocked, using per-id records from model.GetInfo, and
 * shows a notice tip when they are not. OnAppInit publishes IsFuncOpen through
 * UILogic.GetFuncOpenHandler, so model must be set before that handler is called. OpenFunc sets
 * is_open locally, and the query methods read is_open, level_limit and task_limit.
 */
using UnityEngine;
using entity;
using mygui2;


class FuncOpenControl : Control
{
	public FuncOpenModel model;

	public override void OnAppInit()
	{
		UILogic.GetFuncOpenHandler = IsFuncOpen;
	}

	// 本地打开一个功能 (任务对话的命令; 功能 id 以字符串给出)
	public void OpenFunc(string id)
	{
		int func_id;
		// A non-numeric id such as "abc" fails TryParse, which leaves info null, so nothing
		// changes.
		FuncOpenInfo info = int.TryParse(id, out func_id) ? model.GetInfo(func_id) : null;
		if (info != null)
			info.is_open = true;
	}

	public bool IsFuncOpen(int id)
	{
		FuncOpenInfo info = null;
		bool ret=true;
		// An id of 0 or below skips the lookup and stays open. A positive id with no record counts
		// as closed.
		if (id > 0)
		{
            info = model.GetInfo(id);
			if (info != null)
			{
				ret = info.is_open;
			}
			else
			{
				ret = false;
			}
		}
		return ret;
	}

	public FuncOpenState GetFuncOpenState(int id)
	{
        FuncOpenInfo info = null;
		FuncOpenState ret = FuncOpenState.Unknown;
		if (id <= 0)
		{
			ret = FuncOpenState.Open;
		}
		else
		{
            info = model.GetInfo(id);
			if (info == null)
			{
				ret = FuncOpenState.Unknown;
			}
			else
			{
				if (info.is_open)
				{
					ret = FuncOpenState.Open;
				}
				else if (info.task_limit > 0)
				{
					ret = FuncOpenState.Lock;
				}
				else if (info.level_limit > 0 && info.level_limit < 999)
				{
					ret = FuncOpenState.Lock;
				}
				else
				{
					ret = FuncOpenState.Disabled;
				}
			}
		}
		return ret;
	}

	public bool IsFuncOpenAndTip(int id)
	{
		bool ret = IsFuncOpen(id);
		if (ret == false)
		{
			ShowFuncNotOpenTip(id);
		}
		return ret;
	}

	public int GetLevelLimit(int id)
	{
        FuncOpenInfo info;
		int ret = 0;
        info = model.GetInfo(id);
		if (info != null)
		{
			ret = info.level_limit;
		}
		return ret;
	}

	public void ShowFuncNotOpenTip(int id)
	{
		string content = null;
        FuncOpenInfo info=null;
        info = model.GetInfo(id);
		if (info == null)
		{
			content = "unknown_function";
		}
		else if (info.is_open == false)
		{
			if (info.level_limit > 0)
			{
				if (info.level_limit == 999)//特例 999 永远没开启
				{
					content = Lang.GetString("function_not_open");
				}
				else if (PluginMM.role.model.role.level < info.level_limit)
				{
					content = Lang.GetString("function_need_level", info.level_limit);
				}
			}
			// This check runs after the level check and overwrites content with the not-open text.
			// If the role already meets the level and there is no task limit, content stays null
			// and no tip is shown.
			if (info.task_limit > 0)
			{
				TaskBase task = DB.TaskBaseMap[info.task_limit];
				content = Lang.GetString("function_not_open");
			}
		}
		if (content != null)
		{
			BaseMM.notice.ShowTip(content);
		}
	}
    public bool IsFuncOpenForArea(int id, bool is_show_tip=false)
    {
        string name_for_area_unopen = null;
        bool blIsfunc = true;

        FuncOpenInfo info = model.GetInfo(id);

         if (info == null)
         {
             name_for_area_unopen = "unknown_function";
             blIsfunc = false;
         }
         else if (info.is_open == false && info.level_limit > 0)
         {
             name_for_area_unopen = Lang.GetString("function_not_open");
             blIsfunc = false;
         }
         if (is_show_tip && !string.IsNullOrEmpty(name_for_area_unopen))
         {
             BaseMM.notice.ShowTip(name_for_area_unopen);
         }
         return blIsfunc;
    }
    
}
