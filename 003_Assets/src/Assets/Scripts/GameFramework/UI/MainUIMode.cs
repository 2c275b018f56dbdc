/*
 * Describes which main-screen panels are shown as a [Flags] bitmask: each panel member takes its
 * own single bit, and each scene mode ORs panels or other modes together. A panel is part of a
 * mode when (mode & panel) != 0. The bits in use are 0–7, 10, 14, 18, 20, 21 and 25–30, and bit 31
 * and the gaps are free; a new panel needs an unused bit, or a test would match two panels. For
 * example, STD_STATE = TopMenu | BottomMenu = 128 + 134217728 = 134217856.
 */
using System;

/// <summary>
/// 主界面模式
/// </summary>
[Flags]
public enum MainUIMode
{
    //////////////////////////////////////////////////////////////////////////
    //: 面板定义
    //: 角色信息
    RoleInfo        = 1 << 0,
    //: 宠物信息
    PetInfo         = 1 << 1,
    //: 队伍信息
    TeamInfo        = 1 << 2,
    //: 队伍列表
    TeamList        = 1 << 3,
    //: 功能预告
    FuncPreview     = 1 << 4,
    //: 目标信息
    TargetInfo      = 1 << 5,
    //: 小地图
    SmallMap        = 1 << 6,
    //: 菜单面板
    TopMenu         = 1 << 7,
    //: 任务条
    TaskBar         = 1 << 10,
    //: B_右侧条
    RightMenu       = 1 << 14,
    //: 移动条
    MoveBar         = 1 << 18,
    //: 底部条
    BottomBar       = 1 << 20,
    //: 聊天列表
    ChatList        = 1 << 21,
    //: 右边提示条 ---小的按钮集中
    RightTipBar     = 1 << 25,

    //////////////////////////////////////////////////////////////////////////
    //: 扩展

    //技能栏
    
    SkillBar= 1 << 26,
    //底部菜单
    BottomMenu      = 1 << 27,
    //变身条
    BianshenBar     = 1 << 28,
    
    //现神条，对战中持有现神类型的武器，激活现神技
    GodBar          = 1 << 29,
    
    //参剑技条，挂机状态下，显示参剑技
    Shenjianbar     = 1 << 30,

    //菜单可见的标准状态 (MenuIconFlyPanel 图标飞入菜单)
    STD_STATE       = TopMenu | BottomMenu,

    /// <summary>
    /// None has no bits, so ANDing any mode with it gives 0, and HasFlag(None) is true for every
    /// value.
    /// </summary>
    None            = 0,
    MainCity        = RoleInfo | TeamInfo | FuncPreview | TopMenu | TaskBar | RightMenu | MoveBar | BottomBar
	                    | ChatList | RightTipBar | BottomMenu,
    
    /// <summary>
    /// FightScene is reused by BESTTEAM, Tollgate, Subline, TianMo, JiazuPre, Jiazu and the OutDoor
    /// group, and through OutDoor and TianMo by the gang and war modes, so editing its panels
    /// changes all of them.
    /// </summary>
    FightScene      = RoleInfo | PetInfo | TeamList | TargetInfo | MoveBar | BottomBar 
                        | ChatList | SkillBar,
    	             
    BESTTEAM        = FightScene | BianshenBar | GodBar,

    Zombie			= RoleInfo | TargetInfo | SmallMap | MoveBar | BottomBar | ChatList | SkillBar,

    LoveTask        = RoleInfo | TeamList | TargetInfo | SmallMap | MoveBar | BottomBar | ChatList | SkillBar | BianshenBar | GodBar,
    Tollgate        = FightScene | SmallMap,
		
    /// <summary>
    /// These five share one value, as do several later aliases, and Enum.ToString on such a value
    /// may return any of the equal names, so compare values rather than names.
    /// </summary>
    Empire          = FightScene | SmallMap | BianshenBar | GodBar,
    MoRi            = FightScene | SmallMap | BianshenBar | GodBar,
    Shengyu         = FightScene | SmallMap | BianshenBar | GodBar,
    OutDoor         = FightScene | SmallMap | BianshenBar | GodBar,		
    DiJiLinwei      = FightScene | SmallMap | BianshenBar | GodBar,
    /// <summary>
    /// OutDoorBenfu is OutDoor with TaskBar and FuncPreview added.
    /// </summary>
    OutDoorBenfu    = OutDoor | TaskBar | FuncPreview,

    
    Subline         = FightScene,

    g3v3Scene       = RoleInfo | PetInfo | TargetInfo | MoveBar | BottomBar | ChatList | SkillBar | BianshenBar | GodBar,
    g2v2Scene       = RoleInfo | PetInfo | TargetInfo | SmallMap | MoveBar | BottomBar | ChatList | SkillBar,
	HerowayScene	= g2v2Scene | BianshenBar | GodBar,
    TianMo7			= g3v3Scene,
    TianMo          = FightScene | BianshenBar | GodBar,
    TianMoWar       = OutDoor,
	
    CreateRole          = RoleInfo | TargetInfo | MoveBar | SkillBar,
    Scenario            = RoleInfo | PetInfo | TargetInfo | MoveBar | BottomBar | SkillBar,	
    /// <summary>
    /// This is the only mode that includes Shenjianbar.
    /// </summary>
    gangbattleFinal		= HerowayScene | Shenjianbar,
    undercroft			= g2v2Scene,
    xunlong	= Zombie,// 寻龙夺宝宝塔
    xunlongpre = RoleInfo | TargetInfo | MoveBar | BottomBar | ChatList | SkillBar,// 寻龙夺宝训练场
    gangdragon = MoveBar | BottomBar | ChatList | SkillBar,
    Wedding = RoleInfo | MoveBar | BottomBar,

    GangWar = OutDoor,
    GangWarBoss = TianMo,

    ShengBei = OutDoor,
    DianJiang = OutDoor,
    JunBei = OutDoor,

    JiazuPre = FightScene,
    Jiazu = FightScene,
    nvshenparty = MoveBar | BottomBar,
    GangBoss = xunlongpre,
    EventScene = Zombie,
    OutDoorPk = Zombie | BianshenBar | GodBar,
    ActTollgate = Zombie,
    /// <summary>
    /// HorseRace and MiHui show just the bottom bar.
    /// </summary>
    HorseRace = BottomBar,
    MiHui = BottomBar,
    //////////////////////////////////////////////////////////////////////////
    //: 组合
    //: 主界面
    _Combine_MainUIPanel    = RoleInfo | PetInfo | TeamInfo | TeamList | TargetInfo | SmallMap | TopMenu 
                                | BottomBar | ChatList | SkillBar | BottomMenu,
    
    //: 左侧
    _Combine_LeftPanel      = TaskBar,
};
