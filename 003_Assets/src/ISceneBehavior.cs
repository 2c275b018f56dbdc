using System.Collections.Generic;
using UnityEngine;
using entity;

internal interface ISceneBehavior
{
    // 供MapStateMachine调用
    void PrepareEnter();
    void EnterBehavior();
    void LeaveBehavior();

    // 场景装载流程:
    // -> InitScene      :  场景创建的以后调用, 可以在这里装载场景配置
    // -> InitScenario   :  装载剧情等内容
    // -> EnterScene     :  场景装载之后调用, 可以在这里装载副本类型, 以及主角, 装载npc等
    // -> Update         :  Update
    // -> LeaveScene     :  切换场景的时候调用, 可以做一些清理工作
    // 场景资源加载前会调用此接口，场景特定的包依赖参照DungeonMapContext中CollectDepends，
    //  按以前gameobject.resources.xml生成
    void InitScene();
    void InitScenario();
    void EnterScene();
    void Update();
    void LeaveScene();
    void CollectDepends(SceneResPack pack);

    // 获取主界面模式
    MainUIMode GetMainUIMode();

    // 获取主界面按钮模式
    MainButtonMode GetMainButtonMode();

    // 点击帮助
    void OnClickHelp();

    // 点击离开
    void OnClickLeave();

    // 点击PKMode, 可以弹出切换面板
    void OnClickPkMode();

    // 点击小地图
    void OnClickSmallMap();

    // 点击NPC
    bool OnTouchObject(ObjBehaviour obj);

    // 特殊的触屏事件, true: 事件处理完成
    bool OnSpecTouch(Vector2 pos);

    // 点击地面
    bool OnTouchTerrain(Vector3 pos);

    // 退出场景回调
    bool OnPressBack();

    string GetObjCampTitle(ObjBehaviour obj);

    //离开场景
    void OnLeaveScene();
    //复活类型
    ReliveConf GetShowRelive();
    //冒泡频道类型
    int GetDefaultChatChannel();
    //原地复活等待时间
    int GetYuandiReliveCD();
    //脱机
    bool CanPlayOffline();
    //小地图迷雾
    int GetSmallMapFogType();
    //获取场景玩法信息
    ScenePlayInfo GetScenePlayInfo();
    //玩剧情
    System.Collections.IEnumerator ScenePlay();
    //记录剧情
    bool RememberScenePlayStatus();
    //获取对象阵营
    ObjCampType GetCamp(ObjData self, ObjData target);
    /// <summary>
    /// 出现
    /// </summary>
    void OnObjectAppear(List<ObjData> list);
    /// <summary>
    /// 死亡
    /// </summary>
    void OnObjectDead(ObjBehaviour obj);
    /// <summary>
    /// 设置AI
    /// </summary>
    void SetDefaultAI(ObjBehaviour obj);
    /// <summary>
    /// 是否可以攻击
    /// </summary>
    bool IsCanAttack();
    /// <summary>
    /// 是否可被攻击
    /// </summary>
    bool IsCanBeAttack(ObjBehaviour obj);
    /// <summary>
    /// 可以被攻击
    /// </summary>
    bool IsCanAttack(ObjBehaviour target,bool alert_msg);
    /// <summary>
    /// 是否可自动挂机
    /// </summary>
    bool IsCanAutoPlay();
    /// <summary>
    /// 移除死亡的对象
    /// </summary>
    /// <returns>是否移动</returns>
    bool RemoveDead(ObjBehaviour obj);

    /// <summary>
    /// 发送死亡的对象
    /// </summary>
    bool SendDeadList();
    /// <summary>
    /// Auto fight pet or not
    /// </summary>
    bool AutoFightPet();
    /// <summary>
    /// judage if client side jitui
    /// </summary>
    bool UseClientJiTui();

    bool CanAction();
    /// <summary>
    /// 是否显示安全模式按钮
    /// </summary>
    bool ShowSafeMode();

    string GetWanfaIcon(ObjBehaviour obj);

    /// <summary>
    /// 玩法状态
    /// </summary>
    bool ShowFightCount();
    //获取PK结果
    PkResult GetPkResult();
    /// <summary>
    /// 剧情玩法结束
    /// </summary>
    void ScenarioEndGame(bool is_win);
    /// <summary>
    /// 剧情奖励结束
    /// </summary>
    void ScenarioShowRewards();
    /// <summary>
    /// 剧情玩法事件
    /// </summary>
    void ScenarioOnGameEvent(string type);
    /// <summary>
    /// 剧情数据获取
    /// </summary>
    string ScenarioGetValue(string name);
    /// <summary>
    /// 自动使用
    /// </summary>
    bool AutoSupply(ObjBehaviour obj, out float pecent);
    /// <summary>
    /// 是否自动托管
    /// </summary>
    bool AutoTuoGuan();
    /// <summary>
    /// 供应位置
    /// </summary>
    Vector2? GetSupplyPostion(ObjBehaviour obj);
    /// <summary>
    /// 场景头顶信息配置
    /// </summary>
    HeadInfoType GetHeadInfoConfig(ObjBehaviour obj);

    bool NeedMonsterPartical();

    /// <summary>
    /// 是否自动吸附
    /// </summary>
    bool CanAutoplayUseLianji();

    bool AutoPickup();
    /// <summary>
    /// 获取临时称号
    /// </summary>
    bool HasTmpTitle(ObjBehaviour obj, out int title_id);
    /// <summary>
    /// 临时修改目标战斗属性
    /// </summary>
    void ModifyFightAttrib(ObjBehaviour obj);

    /// <summary>
    /// 血槽样式
    /// </summary>
    void SetHpBarStyle(ObjBehaviour obj);

    /// <summary>
    /// 血量发生了改变
    /// </summary>
    void OnHpBarValueChange(ObjBehaviour obj);

    /// <summary>
    /// 头顶信息tick
    /// </summary>
    void Tick_HeadInfo(ObjBehaviour obj);

    /// <summary>
    /// 能否进入占卜
    /// </summary>
    bool CanOccupy();
    
    /// <summary>
    /// 开始占卜
    /// </summary>
    void ClickOccupy();
    
    /// <summary>
    /// 开始采集
    /// </summary>
    void ClickCollect();

    void ClickDig();
    /// <summary>
    /// 头顶UI 对应的玩家状态
    /// </summary>
    HeadTaskState GetPlayerHeadState(ObjBehaviour obj);
    HeadTaskState GetNpcHeadState(ObjBehaviour obj);

    void OnTouchNpc(ObjBehaviour obj);

    void SetNpcTextTitle(ObjBehaviour obj);

    /// <summary>
    /// 头顶buff显示
    /// </summary>
    int GetMonsterAttachParticalID(MonsterBase mbase);

    /// <summary>
    /// 获取是否自动上坐骑
    /// </summary>
    /// <returns>是否自动上坐骑</returns>
    bool AutoOnHorse();

    /// <summary>
    /// 御龙诀-地图内特效是否能出现
    /// </summary>
    bool DragonFightEffectEnable();

    /// <summary>
    /// 创造怪物的Effect，创造动态怪物使用
    /// </summary>
    ObjAppearData CreateLocalMonsterAppear(MonsterBase mbase, ObjData data);

    float GetCameraLayerDistanceParam();
    /// <summary>
    /// 行走时要播放脚印特效
    /// </summary>
    bool CheckFootStep();

    /// <summary>
    /// NPC模型根据Navgation High进行Y轴高度的矫正，全局修改场景的不建议此方法使用
    /// </summary>
    float GetNpcAddjustHeight();
}
