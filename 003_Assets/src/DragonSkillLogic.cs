using mygui2;

// 坐骑技能界面 (DragonMainPanel 的一页)
public class DragonSkillLogic : UILogic
{
}
