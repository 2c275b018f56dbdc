/*
 * Describes a request that carries one int32, train_times, as field number 1. GetPBMsgInfo
 * registers that field into a cached static descriptor on the first call and returns the same
 * descriptor on every later call.
 */
using System;
using PBBase;


namespace PackLoverRing
{
	/// <summary>
	/// 在LoverRingPanel面板训练lover戒指
	/// </summary>
	public class C2M_LOVER_RING_TRAIN : IPBData
	{
		//pb 描述
		private static CPBMessageInfo gs_PBMsgInfo;
		
		//data前端定义
		private int? _train_times;

		//constructor
		public C2M_LOVER_RING_TRAIN()
		{
		}
	
		//pb描述初始化
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo pblstFlds = null;
			
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				
				gs_PBMsgInfo.strPkgName = "PackLoverRing";
				gs_PBMsgInfo.strMsgName = "C2M_LOVER_RING_TRAIN";
				
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_LOVER_RING_TRAIN);
				
				// The name string matches the property below, and typeof(int) is paired with
				// PBDT_INT32.
				pblstFlds = new CPBFieldInfo(1, "train_times", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pblstFlds);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		//data属性设置
		public int train_times
		{
			// Reading before any set throws, because the nullable backing field has no value.
			get { return _train_times.Value; }
			set { _train_times = value; }
		}
	}
}
