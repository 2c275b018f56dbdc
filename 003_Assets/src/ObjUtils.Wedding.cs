// 结婚过场动画里客户端自建对象用到的职业与阵营
internal static partial class ObjUtils
{
	// 职业 (RoleAppearData.prof)
	public enum Prof
	{
		GJ = 1,				// value not fixed by the code
	}

	// 阵营 (ObjData.zhenyin): 客户端自建对象的操作等级
	public enum OperateLevel
	{
		NotHostile = 101,	// 非敌对, 位置由过场动画控制 value not fixed by the code
		Host = 102,			// 藏起来的对象 value not fixed by the code
	}
}
