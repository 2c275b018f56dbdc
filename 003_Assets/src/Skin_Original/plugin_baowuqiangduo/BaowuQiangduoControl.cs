/*
 * Scene behaviour for the treasure-chip rob scene, which runs a simulated arena fight against a
 * chosen target. OnAppInit registers it under the rob scene sort id and subscribes OnStartPK to
 * the chip model's PK-start event. EnterScene sets the fixed spawn points, shows the chip panel,
 * creates m_task and asks the model for the chip list and rob info. OnStartPK hides the panel and
 * runs the simulated fight inside m_task, and the fight's result goes back to the chip model.
 * LeaveScene hides the panels, clears arena attributes, stops the task and drops it.
 */
using UnityEngine;
using System.Collections.Generic;

class BaowuQiangduoControl : SceneBehavior
{
    public BaowuQiangduoModel model;
    PetBaowuChipControl _chip_control;

    Vector3 MainPostion;
    Vector3 TargetPostion;

    Vector3 MainPetPostion;
    Vector3 TargetPetPostion;

    /// <summary>
    /// Created in EnterScene and set to null in LeaveScene; OnStartPK and OnPressBack use it
    /// without a null check, so they rely on being called while the scene is entered.
    /// </summary>
    Task m_task;

    public override void OnAppInit()
    {
        _chip_control = PluginMM.petBaowuChipControl;
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_BAOWU_ROB, this);
        // Subscribed once at app init and never removed here, so each PK start raised by the chip
        // model reaches OnStartPK.
        PluginMM.petBaowuChipControl.model.OnStartPK += OnStartPK;
    }

    void InitPostion()
    {
        // Role positions sit one unit from their pets, for example the own role at x 10.5 and its
        // pet at x 9.5; both sides share z 18 for roles and z 16.5 for pets.
        MainPetPostion = new Vector3(9.5f, 0, 16.5f);
        TargetPetPostion = new Vector3(56f, 0, 16.5f);
        MainPostion = new Vector3(10.5f, 0, 18);
        TargetPostion = new Vector3(54f, 0, 18);
    }

    public override ReliveConf GetShowRelive()
    {
        return null;
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.FightScene;
    }



    public override void EnterBehavior()
    {
    }



    public override void EnterScene()
    {
        VFWatcher.OnHit(this, "SceneBaowuQiangDuo");
        InitPostion();
        PluginMM.petBaowuChipControl.ShowMainPanel();
        m_task = new Task(true);
        PluginMM.petBaowuChipControl.model.GetMyChipList();
        PluginMM.petBaowuChipControl.model.GetRobInfo();
    }



    public override void LeaveScene()
    {
        PluginMM.petBaowuChipControl.HideMainPanel();
        PluginMM.petBaowuChipControl.HideQiangduoPanel();
        PluginMM.petBaowuChipControl.model.ClearAgaginPanel();


        //清除模拟战斗中的属性
        PluginMM.arena.model.ArenaAttribDict.Clear();

        // The task is stopped only when it is still running, before the reference is dropped.
        if (m_task != null && m_task.IsRunning)
        {
            m_task.Stop();
        }
        m_task = null;
    }





    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.AutoPlay | MainButtonMode.RedName
              | MainButtonMode.Bag
              ;

    }

    public override bool CanAutoplayUseLianji()
    {
        return true;
    }

    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        ObjCampType type = ObjCampType.Enemy;
        // Equal flags mean the same side: the main pet against the main role gives true and true,
        // so Friend; the main role against another player gives true and false, so Enemy; two
        // other players both give false, so Friend.
        if (PluginMM.mainRole.IsMainRoleOrPet(self) == PluginMM.mainRole.IsMainRoleOrPet(target))
        {
            type = ObjCampType.Friend;
        }
        return type;
    }



    /////////////////////////////////////////////////////

    void OnStartPK(PackArena.ChArenaDetail target_info, int equip_id, int cid)
    {

        
        // A nick is found by the target id together with the equip id; when none is found,
        // target_info keeps its own nick.
        string nick = PluginMM.petBaowuChipControl.model.GetRobNick(target_info.id, equip_id);
        if (nick != null)//判断是否存在装备
        {
            target_info.nick = nick;
        }
        _chip_control.HideMainPanel();

        // The points are added as own role, own pet, target role, target pet, and SimulatePK
        // receives them in that order.
        List<Vector3> target_positions = new List<Vector3>();

        target_positions.Add(MainPostion);
        target_positions.Add(MainPetPostion);
        target_positions.Add(TargetPostion);
        target_positions.Add(TargetPetPostion);

        int _equip_id = equip_id;
        int _cid = cid;
        // The callback sends the chip's equip id, cid and the win flag to ChipRobFinish once the
        // simulated fight ends.
        m_task.Start(PluginMM.arena.SimulatePK(target_info, target_positions, 
        (bool is_win) =>
        {
            PluginMM.petBaowuChipControl.model.ChipRobFinish(_equip_id, _cid, is_win);
        }, true));
    }

    public override bool OnPressBack()
    {
        // A back press during a running fight calls OnClickLeave and counts as handled; otherwise
        // it returns false.
        if (m_task.IsRunning)
        {
            OnClickLeave();
            return true;
        }
        return false;
    }
}
