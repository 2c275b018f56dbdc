/// <summary>
/// 运营活动面板里的帮助指引页 (panel_type_id 16): 页面由它的 prefab 自带, 面板只把它挂上
/// </summary>
public class HelpGuidLogic : mygui2.UILogic
{
}
