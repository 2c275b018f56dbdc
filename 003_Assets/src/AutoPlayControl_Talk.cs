using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// NPC 对话里用到的部分: 放单句对白, 对白命令打开的功能, 对话进度
partial class AutoPlayControl
{
    void OnNpcTalkLeave()
    {
        _hideTalk();
    }

    // 另有对话或教学命令在进行时, 不再开新对话
    bool WaitOtherEvent()
    {
        return IsTalking || IsPlayingCommand;
    }

    // 走到 NPC 身边
    IEnumerator WalkingToNpc(int npc_base_id, Action on_arrive)
    {
        var npc = PluginMM.obj.FindNpcByBaseID(npc_base_id);
        if (npc == null) yield break;
        yield return Task.Call(_MoveToTarget(npc, 0f));
        if (on_arrive != null) on_arrive();
    }

    // 放完一段 NPC 对话后回调 (Action, 或收 NPC id 的 Action<int>)
    IEnumerator _PlayTalk(entity.NpcBase npc_base, string npc_dialog, TalkType def_type, entity.CharacterTask ctask, IList<entity.EquipItem> reward_list, Delegate on_end, ObjData npc_data, bool is_has_func_btn)
    {
        var rewards = reward_list != null ? new List<entity.EquipItem>(reward_list) : null;
        yield return Task.Call(_PlayTalk(npc_base, npc_dialog, def_type, ctask, rewards, null, npc_data, is_has_func_btn));
        var act = on_end as Action;
        if (act != null) act();
        var act_id = on_end as Action<int>;
        if (act_id != null) act_id(npc_base.id);
    }

    // 对话框里 NPC 的名字
    string _Talk_GetCTask_Name(int npc_id)
    {
        var nb = DB.NpcBaseMap[npc_id];
        return nb != null ? nb.nick : "";
    }

    void CloseDialog()
    {
        _hideTalk();
    }

    // 放一句对白: npc_id 为 0 时是主角对正在对话的 NPC 说
    void _PlayTalk(int npc_id, string content, string name)
    {
        var nb = npc_id != 0 ? DB.NpcBaseMap[npc_id] : BBBTmpVar.Instance.LastTalkNpcBase;
        if (nb == null) return;
        var type = npc_id != 0 ? TalkType.Npc : TalkType.Player;
        PluginMM.task.GetNpcTalkPanel().Dialog(nb, content, type, BBBTmpVar.Instance.LastTalkNpcCTask, null, null, null);
    }

    // 正在对话的 NPC 说一句
    void _PlayTalk(string content, string name)
    {
        var nb = BBBTmpVar.Instance.LastTalkNpcBase;
        if (nb != null) _PlayTalk(nb.id, content, name);
    }

    // 同上; path 为随这句对白给出的路线名
    void _PlayTalk(string content, string name, string path)
    {
        _PlayTalk(content, name);
    }

    // 对白命令: 带奖励, 有功能按钮时按钮执行 callback
    void _PlayTalk(List<entity.EquipItem> reward_list, bool is_has_func_btn, string content, string name, Action callback)
    {
        var nb = BBBTmpVar.Instance.LastTalkNpcBase;
        if (nb == null) return;
        List<KeyValuePair<string, Action>> buttons = null;
        if (is_has_func_btn && callback != null)
        {
            buttons = new List<KeyValuePair<string, Action>>();
            buttons.Add(new KeyValuePair<string, Action>(content, callback));
        }
        PluginMM.task.GetNpcTalkPanel().Dialog(nb, content, TalkType.Npc, BBBTmpVar.Instance.LastTalkNpcCTask, null, reward_list, buttons);
    }

    // 任务接下来的状态
    int GetTaskByNextStatus(entity.CharacterTask ctask)
    {
        return ctask != null ? ctask.status : 0;
    }

    // 主角说话时显示的名字
    string GetTalkName1By(int status)
    {
        return PluginMM.role.model.role.nick;
    }

    // 记下该 NPC 的剧情读到了第几句
    void TellNpcIveRead(int prog, int index, entity.NpcBase npc_base)
    {
        if (npc_base != null) BBBTmpVar.Instance.npc_dialog_prog[npc_base.id] = index;
    }

    // 对话框还开着
    bool _Get_IsTalking()
    {
        return PluginMM.task.GetNpcTalkPanel().IsShow;
    }

    // 本客户端不记录帮别人做过的任务
    bool HasHelpedOtherTask(entity.CharacterTask ctask)
    {
        return false;
    }

    void OpenRanksList()
    {
        CloseDialog();
        PluginMM.toplist.ShowMainPanel();
    }

    void OpenStoreHouse()
    {
        CloseDialog();
        PluginMM.storage.showlistpanel(0); // 0: value not fixed by the code
    }

    // 以下功能本客户端没有界面, 只收起对话框
    void OpenOtherStore() { CloseDialog(); }
    void OpenZhuQue() { CloseDialog(); }
    void OpenDreamseller() { CloseDialog(); }
    void DirectOpenBaoBaoBagStore() { CloseDialog(); }
    void DirectOpenWaterForceBattle() { CloseDialog(); }
    void DirectOpenLaoHuSenLinAuction() { CloseDialog(); }

    // 进入场景后走到该格子
    IEnumerator _SceneAutoMove(int scene_id, Vector2 cell)
    {
        if (PluginMM.scene.model.scene_id != scene_id)
        {
            yield return Task.Call(_MoveToScene(scene_id));
            OnStopMoving();
        }
        var self = GetSelf();
        if (self == null) yield break;
        self.StartMoveTo(cell.x, cell.y, null);
        yield return null;
        while (self.IsMoving) yield return null;
    }
}
