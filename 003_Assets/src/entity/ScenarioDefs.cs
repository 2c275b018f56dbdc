/************************************************************
 * 剧情枚举标记
 ************************************************************/
namespace entity {
/// <summary>
/// Movement phase types for called units in scenarios: 0 is a normal fixed leader move, 1 is the
/// leader circling, 2 is sitting to rest at random.
/// </summary>
public class ScenarioDefs
{
	
	/**
	 * 0. 队长一般固定移动
	 */
	public const int CALL_M_PHASE_TYPE_NORMAL = 0;
	
	
	/**
	 * 1. 队长绕圈
	 */
	public const int CALL_M_PHASE_TYPE_CIRCLE = 1;
	
	
	/**
	 * 2. 坐下休息随机
	 */
	public const int CALL_M_PHASE_TYPE_SIT_RAND = 2;
		
}
	
}
