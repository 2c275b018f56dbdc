/*
 * Holds a single int, dragon_id, and exposes a lazily built PBBase descriptor for it. The
 * descriptor names the package and message, the type to create, and one int32 field with tag 1.
 */
using PBBase;
using System;


namespace PackDragon
{
	public class C2M_CH_DRAGON_UPSTAR : IPBData
	{ 
		//构造函数
		public C2M_CH_DRAGON_UPSTAR()
		{
		}
		
		
		//数据
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		private Nullable<int> _dragon_id = null;
		public int dragon_id
		{
			set
			{
				_dragon_id = value;
			}
			get
			{
				// The backing Nullable<int> stays null until set, so reading early throws
				// InvalidOperationException.
				return _dragon_id.Value;
			}
		}
		

		//获取消息结构
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				
				// These names and the type below are fixed for this class and set only when the
				// descriptor is first created.
				gs_PBMsgInfo.strPkgName = "PackDragon";
				gs_PBMsgInfo.strMsgName = "C2M_CH_DRAGON_UPSTAR";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_DRAGON_UPSTAR);

				CPBFieldInfo PBFldInfo_dragon_id = new CPBFieldInfo(1, "dragon_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(PBFldInfo_dragon_id);
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}
	}
}
