/*
 * Pairs an activity item id with a voucher total, both stored as nullable Int32 so that reading an
 * unset value fails rather than returning zero. GetPBMsgInfo builds one static descriptor on first
 * use. It sets the package name, the message name and this type, adds fields 1 and 2, then calls
 * AddFldInfoFinished, and repeated calls reuse the same object.
 */
using System;
using System.Security;
using PBBase;

namespace PackOpeActivity
{
	//消息结构体信息
	public class ChOpeActVoucherTotal : PBBase.IPBData
	{
		/// <summary>
		/// Every instance shares this one descriptor, which stays null until GetPBMsgInfo first
		/// runs.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		private Nullable<Int32> _activity_item_id = null;
		private Nullable<Int32> _voucher_total = null;


		//构造函数
		public ChOpeActVoucherTotal()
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
					gs_PBMsgInfo.strMsgName = "ChOpeActVoucherTotal";
					gs_PBMsgInfo.tpCreateMsg = typeof(ChOpeActVoucherTotal);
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
			
					//添加字段 voucher_total 消费代金券金额（充值消费获取代金券数量）
					fldInfo = new CPBFieldInfo(
						2,	//字段编号
						"voucher_total",	//字段名 消费代金券金额
						false,		//是否重复
						false,		//是否自定义类型
						null,		//自定义类型字符串
						typeof(Int32),	//字段类型
						12,	//字段类型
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

		//获取消费代金券金额字段的值（充值消费获取代金券数量）
		public Int32 voucher_total
		{
			get
			{
				// If voucher_total was never set, this throws InvalidOperationException, while a
				// value set to 0 reads back as 0.
				return(_voucher_total.Value);
			}
			set
			{
				_voucher_total = value;
			}
		}

	}
}
