/// <summary>
/// 联运 (渠道) 首次安装上报的阶段, 顺序即上报的 phase_num
/// </summary>
public enum LianYunPhase
{
	Begin_Sdk_InitSdk = 1,
	End_Sdk_InitSdk,
	Begin_Base_Start,
	End_Base_Start,
	Done,
}
