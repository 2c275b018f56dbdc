/*
 * Shows at most one daily-task entry in this panel's list, giving finished and total task counts.
 * OnInit subscribes to three daily-task model events and OnTerm removes the same handlers. Each
 * event, and each showing of the panel, rebuilds the list through UpdateUI. A click id of
 * GoToDailyTask opens the daily task view.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

internal class DailyTaskBarLogic : UILogic
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnGetReward(ChDailyTaskInfo newtaskinfo, int lasttaskid)
	{
		this.UpdateUI();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnGetTask(int lasttaskid)
	{
		this.UpdateUI();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		// These handlers must match the ones removed in OnTerm, or the model keeps calling into a
		// terminated panel.
		PluginMM.dailytask.model.OnDailyTaskUpdate += this.UpdateUI;
		PluginMM.dailytask.model.OnGetTask += this.OnGetTask;
		PluginMM.dailytask.model.OnGetReward += this.OnGetReward;
	}

	protected override void OnTerm()
	{
		PluginMM.dailytask.model.OnDailyTaskUpdate -= this.UpdateUI;
		PluginMM.dailytask.model.OnGetTask -= this.OnGetTask;
		PluginMM.dailytask.model.OnGetReward -= this.OnGetReward;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		this.UpdateUI();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		if ("GoToDailyTask" == id)
		{
			PluginMM.dailytask.ShowDailyTask();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		// A hidden panel skips the rebuild, and OnShow calls UpdateUI again when it is shown.
		if (!base.Visible)
		{
			return;
		}
		DailyTaskModel model = PluginMM.dailytask.model;
		List component = base.gameObject.GetComponent<List>();
		// The list is cleared before the checks below, so it stays empty when function 37 is
		// closed or done_flag is set.
		component.RemoveAllItems(false);
		Log.LogInfo("task model finish:{0} total:{1}", new object[]
		{
			model.FinishTaskNum,
			model.TotalTaskNum
		});
		if (!PluginMM.func_open.IsFuncOpen(37))
		{
			return;
		}
		if (model.done_flag)
		{
			return;
		}
		GameObject gameObject = component.AddItem();
		this.SetTaskItemData(gameObject);
		// The item name is the same string that OnClick compares against.
		gameObject.name = "GoToDailyTask";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetTaskItemData(GameObject item)
	{
		DailyTaskModel model = PluginMM.dailytask.model;
		GameObject parent = mygui_ext.FindChild(item, "taskBar", false, true);
		mygui_ext.FindChild(item, "prize", false, true).SetActive(true);
		mygui_ext.SetSpriteAndActive(mygui_ext.FindChild(parent, "img", false, true), "CheckedImage");
		// The finished count and then the total count fill the TASK_FINISHED text, for example 2
		// and 5.
		mygui_ext.SetText(mygui_ext.FindChild(parent, "text", false, true), Lang.GetString("TASK_FINISHED", new object[]
		{
			model.FinishTaskNum,
			model.TotalTaskNum
		}));
	}
}
