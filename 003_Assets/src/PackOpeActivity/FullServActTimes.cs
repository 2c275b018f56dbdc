/**
 *	全服活动参加次数
 */


using System;
using System.Security;
using PBBase;

namespace PackOpeActivity
{
	//消息结构体信息
	public class FullServActTimes : PBBase.IPBData
	{
		/// <summary>
		/// All instances share this descriptor. GetPBMsgInfo fills it on its first call and returns
		/// the same object from then on.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		/// <summary>
		/// Both backing fields start as null, which marks them as not yet set, unlike a set value
		/// of zero.
		/// </summary>
		private Nullable<Int32> _activity_item_id = null;
		private Nullable<Int32> _join_times = null;


		//构造函数
		public FullServActTimes()
		{}

		//获取自身信息结构体
		static public PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			//如果尚未初始化,则初始化
			if (gs_PBMsgInfo == null)
			{
				//添加消息对象
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				{
					gs_PBMsgInfo.strPkgName = "PackOpeActivity";
					gs_PBMsgInfo.strMsgName = "FullServActTimes";
					// The descriptor records this class's type next to the package and message
					// names.
					gs_PBMsgInfo.tpCreateMsg = typeof(FullServActTimes);
				}
		
				//添加消息字段
				{
					//添加字段 activity_item_id 活动条目ID
					CPBFieldInfo fldInfo = new CPBFieldInfo(
						1,	//字段编号
						"activity_item_id",	//字段名 活动条目ID
						false,		//是否重复
						false,		//是否自定义类型
						null,		//自定义类型字符串
						typeof(Int32),	//字段类型
						12,	//字段类型
						false,
						false
					);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
			
					//添加字段 join_times 参加次数
					fldInfo = new CPBFieldInfo(
						2,	//字段编号
						"join_times",	//字段名 参加次数
						false,		//是否重复
						false,		//是否自定义类型
						null,		//自定义类型字符串
						typeof(Int32),	//字段类型
						12,	//字段类型
						false,
						false
					);
					// Fields 1 and 2 are both added before AddFldInfoFinished closes the list.
					gs_PBMsgInfo.AddFldInfo(fldInfo);
			
					//添加字段定义完成
					gs_PBMsgInfo.AddFldInfoFinished();
				}
			}
		
			return gs_PBMsgInfo;
		}
		

		//获取活动条目ID字段的值（活动条目ID）
		public Int32 activity_item_id
		{
			get
			{
				return(_activity_item_id.Value);
			}
			set
			{
				_activity_item_id = value;
			}
		}

		//获取参加次数字段的值（参加次数）
		public Int32 join_times
		{
			get
			{
				// If join_times was never assigned, this throws InvalidOperationException.
				return(_join_times.Value);
			}
			set
			{
				_join_times = value;
			}
		}

	}
}
