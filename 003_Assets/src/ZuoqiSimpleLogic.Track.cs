using System.Collections.Generic;

public partial class ZuoqiSimpleLogic
{
	// 更新过程的记录 (调试用)
	List<string> track = new List<string>();
}
