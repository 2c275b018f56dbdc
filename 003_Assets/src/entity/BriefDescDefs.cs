using System.Runtime.Remoting;
using UnityEngine;

namespace entity 
{
	//简短的名称描述
	//用于缩短许多类型名称的DESC TABLE
	public class BriefDescDefs 
	{
		// 简短描述类型
		public const int BRIEF_DESC_SORT_TEST = 0 ;		// 测试
		public const int BRIEF_DESC_SORT_TITLE = 1 ;	// 法术名
	}
}
