/*
 * Supplies the rules of the outdoor PK scene to the scene system and registers itself with it on
 * app init. It turns off money revival, shows only a leave button, labels heads with the gang
 * title and splits sides by zhenyin.
 */
using mygui2;

class  OutDoorPkControl : SceneBehavior
{
    OutDoorPkModel _model;
    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(63, this);
    }
    public override bool HasTmpTitle(ObjBehaviour obj, out int title_id)
    {
        title_id = 0;
        return false;
    }
    public override void EnterScene()
    {
    }

    public override void LeaveScene()
    {
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.OutDoorPk;
    }

    public override ReliveConf GetShowRelive()
    {
        ReliveConf vReliveConf = new ReliveConf();
        // Only money revival is turned off here; the other fields keep whatever ReliveConf's
        // constructor gives them.
        vReliveConf.MoneyRelive = false;
        return vReliveConf;
    }

    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        ObjCampType vCamp;
        // Sides depend only on zhenyin: values 1 and 1 give Friend, and 1 and 2 give Enemy.
        bool vIsSameTeam = self.zhenyin == target.zhenyin;
        if (vIsSameTeam)
        {
            vCamp = ObjCampType.Friend;
        }
        else
        {
            vCamp = ObjCampType.Enemy;
        }

        return vCamp;
    }
    public override void OnClickLeave()
    {
        PluginMM.scene.ShowLeaveBehaviour(null, null);
    }
    
    
}
