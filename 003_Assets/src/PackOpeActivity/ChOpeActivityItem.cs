/**
 *	添加运营活动条目信息
 */

using System;
using System.Security;
using PBBase;

namespace PackOpeActivity
{
	//消息结构体信息
	public class ChOpeActivityItem : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		private Nullable<Int32> _activity_item_id = null;
		private Nullable<Int32> _join_times = null;
		private Nullable<Int32> _today_join_times = null;
		private Nullable<Int32> _join_last_time = null;
		private Nullable<Byte> _state = null;


		//构造函数
		public ChOpeActivityItem()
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
					gs_PBMsgInfo.strMsgName = "ChOpeActivityItem";
					gs_PBMsgInfo.tpCreateMsg = typeof(ChOpeActivityItem);
				}
		
				//添加消息字段
				{
					//添加字段 activity_item_id 运营活动条目id
					CPBFieldInfo fldInfo = new CPBFieldInfo(
						1,	//字段编号
						"activity_item_id",	//字段名 运营活动条目id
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
					gs_PBMsgInfo.AddFldInfo(fldInfo);
			
					//添加字段 today_join_times 今日参加次数
					fldInfo = new CPBFieldInfo(
						3,	//字段编号
						"today_join_times",	//字段名 今日参加次数
						false,		//是否重复
						false,		//是否自定义类型
						null,		//自定义类型字符串
						typeof(Int32),	//字段类型
						12,	//字段类型
						false,
						false
					);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
			
					//添加字段 join_last_time 参加最后时间
					fldInfo = new CPBFieldInfo(
						4,	//字段编号
						"join_last_time",	//字段名 参加最后时间
						false,		//是否重复
						false,		//是否自定义类型
						null,		//自定义类型字符串
						typeof(Int32),	//字段类型
						12,	//字段类型
						false,
						false
					);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
			
					//添加字段 state 状态
					fldInfo = new CPBFieldInfo(
						5,	//字段编号
						"state",	//字段名 状态
						false,		//是否重复
						true,		//是否自定义类型
						null,		//自定义类型字符串
						typeof(Byte),	//字段类型
						14,	//字段类型
						false,
						false
					);
					gs_PBMsgInfo.AddFldInfo(fldInfo);
			
					//添加字段定义完成
					gs_PBMsgInfo.AddFldInfoFinished();
				}
			}
		
			return gs_PBMsgInfo;
		}
		

		//获取活动条目ID字段的值（运营活动条目id）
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
				return(_join_times.Value);
			}
			set
			{
				_join_times = value;
			}
		}

		//获取今日参加次数字段的值（今日参加次数）
		public Int32 today_join_times
		{
			get
			{
				return(_today_join_times.Value);
			}
			set
			{
				_today_join_times = value;
			}
		}

		//获取参加最后时间字段的值（参加最后时间）
		public Int32 join_last_time
		{
			get
			{
				return(_join_last_time.Value);
			}
			set
			{
				_join_last_time = value;
			}
		}

		//获取状态字段的值（状态）
		public Byte? state
		{
			get
			{
				return(_state);
			}
			set
			{
				_state = value;
			}
		}

	}
}
