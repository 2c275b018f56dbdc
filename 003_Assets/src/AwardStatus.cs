using UnityEngine;

// 领取状态定义
public class AwardStatus
{
	public const int canGet    = 1;// 领取状态
	public const int haveGet   = 2;// 已领状态
	public const int cannotGet = 3;// 不能领取
}
