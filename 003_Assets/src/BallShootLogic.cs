/// <summary>
/// 运营活动面板里的射球活动页 (panel_type_id 42): 页面由它的 prefab 自带, 面板只把它挂上
/// </summary>
public class BallShootLogic : mygui2.UILogic
{
}
