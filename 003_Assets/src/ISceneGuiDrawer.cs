/// <summary>
/// 在场景视图里为 SceneGuiNode 画调试图形
/// </summary>
public interface ISceneGuiDrawer
{
	void OnSceneGUI(SceneGuiNode node, IHandles handles);
}
