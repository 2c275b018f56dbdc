/*
 * Carries one int, dragon_appear_id, and builds its PBBase message description the first time
 * GetPBMsgInfo is called. That description is cached statically and reused by later calls.
 */
using PBBase;
using System;


namespace PackDragon
{
	public class M2C_CH_DRAGON_APPEAR_DRESS : IPBData
	{ 
		//构造函数
		public M2C_CH_DRAGON_APPEAR_DRESS()
		{
		}
		
		
		//数据
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		private Nullable<int> _dragon_appear_id = null;
		public int dragon_appear_id
		{
			set
			{
				_dragon_appear_id = value;
			}
			get
			{
				// Reading this property before any set throws InvalidOperationException, because
				// the Nullable<int> is still null.
				return _dragon_appear_id.Value;
			}
		}
		

		//获取消息结构
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				
				gs_PBMsgInfo.strPkgName = "PackDragon";
				gs_PBMsgInfo.strMsgName = "M2C_CH_DRAGON_APPEAR_DRESS";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_DRAGON_APPEAR_DRESS);

				// The field is registered as tag 1 with type PBDT_INT32. It has no nested message
				// info, so null is passed in that position.
				CPBFieldInfo PBFldInfo_dragon_appear_id = new CPBFieldInfo(1, "dragon_appear_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(PBFldInfo_dragon_appear_id);
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}
	}
}
