/*
 * Holds the AI, summon, anchor-point and appearance logic of a scene object. AI skills reach the
 * prepare routine _Local_PrepareAI by two paths: a network message is checked against server time
 * and queued as a simulated Fight command, while a local AIEntity chosen by GetReadyAI is handed
 * over directly. Summoned children are kept in _summon_childrens until KillAllSummonMonster gives
 * each one new HP and empties the list. InitAppear builds the head info, the attachment and the
 * shadow from _data before any appearance data loads, and ClearAppear tears these down again
 * together with any temporary appearance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using entity;
using PackMonsterSkillAi;

public partial class ObjBehaviour : MonoBehaviour
{
    //AI
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    AIEntity GetReadyAI()
    {
        // While BufferAttrib.IsFruitChengmo is set, no AI entry is offered, whatever the cooldowns
        // are.
        if (BufferAttrib.IsFruitChengmo)
            return null;

        // The shared AI time must have passed in game time and the list must exist; otherwise the
        // result is null.
        if (TimeUtils.GetGameTimeMs() >= _common_ai_time && _AI_list != null)
        {
            //检测公共CD
            foreach (AIEntity v in _AI_list)
            {
                // List order acts as priority: the first entry whose CanBeUse returns true is
                // returned and later entries are not checked.
                if (!v.CanBeUse(this))
                    continue;

                return v;
            }
        }
        return null;
    }

    /// <summary>
    /// 播放技能
    /// </summary>
    /// <param name="ai"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RecvPrepareAI(M2C_FIGHT_MONSTER_SKILL_AI_PREPARE ai)
    {       
        // The start time is the server play time plus the table's prepare duration; for example,
        // play_time 10000 and prepare_msec 1500 give 11500.
        long server_start_time = (long)ai.play_time + DB.MonsterSkillAiMap[ai.ai_id].prepare_msec;

        if (!IsAlive)
            return;

        // If the prepare phase would already be over, for example 11500 against a server time of
        // 12000, the message is dropped rather than replayed late.
        if (server_start_time <= TimeUtils.GetServerTimeMs())
            return;

        // The iterator's body does not run when it is created here, so the log and
        // PrepareAIEntity.RecvNet happen only once something enumerates it.
        PushSimulateCommand("PrepareAI", ObjBehaviour.CmdType.Fight, _SimulatePrepareAI(ai));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IEnumerator _SimulatePrepareAI(M2C_FIGHT_MONSTER_SKILL_AI_PREPARE ai)
    {
        Debug.Log("monster fight:" + ai.aoi_id + " _SimulatePrepareAI");
        // The network path builds its AIEntity from the message, then shares the same prepare
        // routine as the local path.
        yield return _Local_PrepareAI(PrepareAIEntity.RecvNet(ai, this));
    }

    /// <summary>
    /// 本机使用技能
    /// </summary>
    /// <param name="ai"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IEnumerator _UseAI(AIEntity ai)
    {
        // Same prepare routine as the network path, but with an AIEntity that already exists.
        yield return _Local_PrepareAI(ai);        
    }

    //召唤
    public int SummonCount
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _summon_childrens.Count; }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void AddSummonMonster(ObjBehaviour child)
    {
        // There is no duplicate check, so a child added twice is counted twice in SummonCount.
        _summon_childrens.Add(child);        
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void KillAllSummonMonster()
    {
        foreach (ObjBehaviour v in _summon_childrens)
            v.SetObjectHp(1, 0, 0);
        _summon_childrens.Clear();
    }

    /// <summary>
    /// 测试BossAI
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TestBossAI(int monster_id, string ai_ids)
    {
        entity.MonsterBase data = DB.MonsterBaseMap[monster_id];
        string[] split_ids;
        bool empty_ai = string.IsNullOrEmpty(ai_ids);

        Vector3 main_pos = PluginMM.mainRole.GetMainRole().Data.pos;
        Vector3 pos_test = main_pos;
        // The integer overload of Random.Range excludes its maximum, so each offset is a whole
        // number from -5 to 4.
        pos_test.x += Random.Range(-5, 5);
        pos_test.z += Random.Range(-5, 5);
        if (!empty_ai)
        {
            split_ids = ai_ids.Split(new char[] { ',' });
            // A comma-separated string such as "101,102" becomes {101, 102}; int.Parse throws on
            // an empty entry such as "1,,2". When ai_ids is null or empty, the monster keeps its
            // existing ai_ids.
            data.ai_ids = System.Array.ConvertAll<string, int>(split_ids, int.Parse);
        }

        PluginMM.obj.model.AddLocalMonster(pos_test.x, pos_test.z, 0, data, null, 0, 0, 0);
    }

    /// <summary>
    /// 身高、头顶，中心，受击位置
    /// </summary>
    public float Height { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _height; } }
    //头顶
    public Vector3 HeadPos { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _data.pos + Vector3.up * _height; } }
    //中心位置
    public Vector3 CenterPos { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _data.pos + Vector3.up * _height * 0.5f; } }
    //受击位置
    public Vector3 OnHitPos { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _data.pos + Vector3.up * _height * 0.7f; } }

    // 追踪特效出发的位置
    public Vector3 PursuePos { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _data.pos + Vector3.up * _height * 0.5f; } }

    //形象
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void InitAppear()
    {        
        _appear_visible_setting = PluginMM.obj.GetAppearVisibleSetting(_data);
        // The distance-visibility flag is the inverse of IsVisibleCanChange.
        _appear_visible_distance = PluginMM.obj.IsVisibleCanChange(_data) ? false : true;
		_appear_visible_logic = true;
        InitHeadInfoAppear();
        _attachment = new obj.ObjAttachment();
        _attachment.Init(this.gameObject);
        // Objects whose aoi_type is not 5 always show a shadow; type 5 shows one only when
        // model_times is 5 or less, so a value of 6 hides it.
        if (_data.aoi_type != 5)
        {
            ShowShadow(true);
        }
        else
        {          
            entity.MonsterBase base_data = DB.MonsterBaseMap[_data.base_id];
            ShowShadow(base_data.model_times <= 5);            
        }
        _selected = false;
        // Without appear data, setup stops after head info, attachment, shadow and selection have
        // been set, and OnLoadAppearData is skipped.
        if (_data.appear == null)
            return;
        OnLoadAppearData();
    }

    /// <summary>
    /// 清理外形相关
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ClearAppear()
    {
        //删除自身外形
        if (_appear != null)
        {
            _appear.Destroy(false);
            _appear = null;
        }

        ClearHeadInfo();
        ClearAttachMent();

        //删除临时外形
        if (_data.appear != null)
            _data.appear.SetTmpAppear(null);
        // The temporary appearance is hidden even when _data.appear is null.
        _ShowTempAppear(false);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Debug_ChangeModelTime()
    {
        if (_appear == null)
            return;
        // Affects only an appearance that already exists; nothing is stored for a later one.
        _appear.FixedModelTimes = 2;        
    }
    /// <summary>
    /// 忽略骨骼物起作用
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void StopAttachment()
    {
        if (_attachment == null)
            return;
        // Does nothing until InitAppear has created the attachment.
        _attachment.Stop();
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void CheckAppearVisible()
	{		
        // Forwards straight to CheckAppearVisible2.
        CheckAppearVisible2();	
	}
}
