/*
 * Handles outdoor-area network traffic for the main role: task info, treasure positions and
 * treasure digging. OnAppInit registers three server-message handlers and creates treasureTask, so
 * it must run before any treasure-position message arrives. A task-info message records the task
 * type, forwards its linwei and jiebiao parts to their own models, then raises
 * EventTaskInfoUpdate. A treasure-position message starts a coroutine that walks the main role to
 * the spot. If the role ends up close enough, a gathering animation and a 5-second progress bar
 * run, and the dig request is sent once the bar finishes. The dig reply is turned into an award
 * tip and decides whether the Dig button stays enabled.
 */
using System;
using System.Collections;
using System.Text;
using System.Threading;
using UnityEngine;

internal class OutdoorModel : Model
{
    /// <summary>
    /// Backing delegate for EventTaskInfoUpdate, invoked at the end of every task-info message.
    /// </summary>
    private Action taskInfoUpdate;
    public OutdoorControl control;
    public Task treasureTask;
    /// <summary>
    /// Holds the task_type of the latest task-info message and stays 0 until the first one arrives.
    /// </summary>
    private int _current_task_type;

    public event Action EventTaskInfoUpdate
    {
        // The combined delegate is only stored if the field still equals the snapshot it was built
        // from; otherwise the loop retries with the newer value, so concurrent subscribers are not
        // lost.
        add
        {
            Action action = this.taskInfoUpdate;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Combine(action2, value);
                action = Interlocked.CompareExchange<Action>(ref this.taskInfoUpdate, value2, action2);
            }
            while (action != action2);
        }
        // Uses the same compare-and-swap retry as add, so a concurrent subscription is not undone
        // by a removal.
        remove
        {
            Action action = this.taskInfoUpdate;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Remove(action2, value);
                action = Interlocked.CompareExchange<Action>(ref this.taskInfoUpdate, value2, action2);
            }
            while (action != action2);
        }
    }

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PackOutdoor.M2C_OUTDOOR_GET_TASK_INFO), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_OUTDOOR_GET_TASK_INFO));
        OpcodeMap.AddCallback(typeof(PackOutdoor.M2C_OUTDOOR_DIG_TREASURE), new OpcodeMap.NetPackProbufCallback(this.OnTreasureDig));
        OpcodeMap.AddCallback(typeof(PackOutdoor.M2C_OUTDOOR_TREASURE_POS), new OpcodeMap.NetPackProbufCallback(this.OnGetTreasureInfo));
        // treasureTask only exists after this line, so OnGetTreasureInfo depends on OnAppInit
        // having run.
        this.treasureTask = new Task(true);
    }

    public int CurrentTaskType
    {
        get
        {
            return this._current_task_type;
        }
    }

    private void ON_M2C_OUTDOOR_GET_TASK_INFO(object obj)
    {
        PackOutdoor.M2C_OUTDOOR_GET_TASK_INFO m2C_OUTDOOR_GET_TASK_INFO = (PackOutdoor.M2C_OUTDOOR_GET_TASK_INFO)obj;
        this._current_task_type = m2C_OUTDOOR_GET_TASK_INFO.task_type;
        // Task type 2 selects one log message and every other value selects the other one; nothing
        // else here depends on the type.
        bool flag = this._current_task_type != 2;
        if (flag)
        {
            Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(699004), new object[0]);
        }
        else
        {
            Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(698960), new object[0]);
        }
        // Each sub-model is updated only when its part is present, so a message without linwei or
        // jiebiao leaves that model's state untouched.
        if (m2C_OUTDOOR_GET_TASK_INFO.linwei != null)
        {
            PluginMM.linwei_task.model.OnGetLinweiTasks(m2C_OUTDOOR_GET_TASK_INFO.linwei);
        }
        if (m2C_OUTDOOR_GET_TASK_INFO.jiebiao != null)
        {
            PluginMM.jiebiao.model.TaskInfo = m2C_OUTDOOR_GET_TASK_INFO.jiebiao;
        }
        // Subscribers run after the sub-models are updated, so handlers already see the new linwei
        // and jiebiao data.
        if (this.taskInfoUpdate != null)
        {
            this.taskInfoUpdate();
        }
    }

    public void ChangePKState(bool in_pk)
    {
        PackOutdoor.C2M_OUTDOOR_IN_OUT_PKAREA c2M_OUTDOOR_IN_OUT_PKAREA = new PackOutdoor.C2M_OUTDOOR_IN_OUT_PKAREA();
        c2M_OUTDOOR_IN_OUT_PKAREA.is_in_pk_area = in_pk;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_OUTDOOR_IN_OUT_PKAREA, c2M_OUTDOOR_IN_OUT_PKAREA);
    }

    public void GetTreasurePos(int sceneid)
    {
        PackOutdoor.C2M_OUTDOOR_TREASURE_POS c2M_OUTDOOR_TREASURE_POS = new PackOutdoor.C2M_OUTDOOR_TREASURE_POS();
        c2M_OUTDOOR_TREASURE_POS.scene_id = sceneid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_OUTDOOR_TREASURE_POS, c2M_OUTDOOR_TREASURE_POS);
    }

    /// <summary>
    /// Returns false and sends nothing when the 5-second gathering animation cannot start. On
    /// success, the equipment chosen here is the one sent when the progress bar completes.
    /// </summary>
    private bool TryDig()
    {
        ObjBehaviour main_role = PluginMM.mainRole.GetMainRole();
        PluginMM.mainRole.CheckUnderHorse();
        if (!main_role.PlayCaijiAnim(5f))
        {
            return false;
        }
        PackageEquipInfo equipinfo = PluginMM.packageControl.model.GetTreatureMapUseEquip();
        SimpleProgressiPanel.ShowProgress(5f, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(689590)), delegate
        {
            this.TreasureDig(equipinfo.baseInfo.id, equipinfo.chInfo.ch_equip_id);
        });
        return true;
    }

    /// <summary>
    /// Coroutine run by treasureTask: it paths to the target, then polls every step until the role
    /// stops moving or is gone.
    /// </summary>
    private IEnumerator _MoveToTarget(Vector3 targetpos)
    {
        ObjBehaviour main_role = PluginMM.mainRole.GetMainRole();
        float[] path = PluginMM.scene.FindPath(main_role.Data.pos.x, main_role.Data.pos.z, targetpos.x, targetpos.z, 0f, 0u, false);
        main_role.StartMoveTo(targetpos.x, targetpos.z, path, 0u, false);
        yield return 100;
        while (main_role != null && main_role.IsMoving)
        {
            yield return null;
        }
        // Uses a 7-unit radius: stopping 5 units away triggers TryDig, while stopping 10 away only
        // logs that distance.
        bool is_near = main_role != null && main_role.IsNearBy(targetpos, 7f);
        if (is_near)
        {
            this.TryDig();
        }
        else
        {
            string format = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(699102);
            object[] args = new object[]
            {
                VectorUtils.Distance2D(main_role.Data.pos, targetpos)
            };
            Log.LogError(format, args);
        }
    }

    private void OnGetTreasureInfo(object obj)
    {
        PackOutdoor.M2C_OUTDOOR_TREASURE_POS m2C_OUTDOOR_TREASURE_POS = (PackOutdoor.M2C_OUTDOOR_TREASURE_POS)obj;
        // The server's x and y become world x and z with height 0, so a position of (120, 45)
        // gives (120, 0, 45).
        Vector3 targetpos = new Vector3((float)m2C_OUTDOOR_TREASURE_POS.x, 0f, (float)m2C_OUTDOOR_TREASURE_POS.y);
        string format = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(699046);
        object[] args = new object[]
        {
            targetpos.x,
            targetpos.z
        };
        Log.LogError(format, args);
        this.treasureTask.Start(this._MoveToTarget(targetpos));
    }

    /// <summary>
    /// Public, so a dig can also be requested directly without the walk and progress steps.
    /// </summary>
    public void TreasureDig(int equipid, int chequipid)
    {
        PackOutdoor.C2M_OUTDOOR_DIG_TREASURE c2M_OUTDOOR_DIG_TREASURE = new PackOutdoor.C2M_OUTDOOR_DIG_TREASURE();
        c2M_OUTDOOR_DIG_TREASURE.equip_id = equipid;
        c2M_OUTDOOR_DIG_TREASURE.ch_equip_id = chequipid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_OUTDOOR_DIG_TREASURE, c2M_OUTDOOR_DIG_TREASURE);
    }

    private void OnTreasureDig(object obj)
    {
        PackOutdoor.M2C_OUTDOOR_DIG_TREASURE m2C_OUTDOOR_DIG_TREASURE = (PackOutdoor.M2C_OUTDOOR_DIG_TREASURE)obj;
        StringBuilder stringBuilder = new StringBuilder();
        // Each award appends the item title, a separator, its count and a trailing separator; the
        // joined text fills the tip's single format argument.
        for (int num = 0; num < m2C_OUTDOOR_DIG_TREASURE.awards.Count; num++)
        {
            int equip_id = m2C_OUTDOOR_DIG_TREASURE.awards[num].equip_id;
            int equip_num = m2C_OUTDOOR_DIG_TREASURE.awards[num].equip_num;
            stringBuilder.Append(DB.EquipBaseMap[equip_id].title + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(228104) + equip_num + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2672));
        }
        NoticeControl notice = BaseMM.notice;
        string format = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(699072);
        object[] args = new object[]
        {
            stringBuilder.ToString()
        };
        notice.ShowTip(Lang.GetString(format, args), false, false);
        // The Dig button stays enabled only while the package still holds an item with sort id
        // 3401, so digging away the last one disables it.
        if (!PluginMM.packageControl.model.HaveEquipBysortid(3401))
        {
            PluginMM.mainui.right_bar.SetIconLogicOpen(MainButtonMode.Dig, false);
        }
        else
        {
            PluginMM.mainui.right_bar.SetIconLogicOpen(MainButtonMode.Dig, true);
        }
    }
}
