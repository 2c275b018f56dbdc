/// <summary>
/// 运营活动面板的公共接口: 子页面通过根面板取当前的活动组id
/// </summary>
public interface OpeActCommInterface
{
	int GetOpeActGroupId();
}
