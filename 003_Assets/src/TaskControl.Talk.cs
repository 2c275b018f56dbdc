using System.Collections.Generic;

// NPC 对话用到的部分
partial class TaskControl
{
	// 对话协程登记的离开回调
	List<Action> _leave_cbs = new List<Action>();

	public void RmLeaveCB(Action cb)
	{
		_leave_cbs.Remove(cb);
	}

	// 主线奖励碎片: 本客户端没有这个界面, 只收起对话框
	public void OpenMainAwardDebrisByNpc(int npc_id, int func_param)
	{
		GetNpcTalkPanel().PlayHide();
	}
}
