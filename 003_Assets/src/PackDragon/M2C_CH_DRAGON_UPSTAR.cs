/*
 * Holds one nested ChDragon value and lazily builds a cached PBBase description whose single
 * field, tag 1, is typed as a message and points at ChDragon's descriptor.
 */
using PBBase;


namespace PackDragon
{
	public class M2C_CH_DRAGON_UPSTAR : IPBData
	{ 
		//构造函数
		public M2C_CH_DRAGON_UPSTAR()
		{
		}
		
		
		//数据
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		private ChDragon _ch_dragon = null;
		public ChDragon ch_dragon
		{
			set
			{
				_ch_dragon = value;
			}
			get
			{
				// Returns null when no ChDragon has been assigned.
				return _ch_dragon;
			}
		}
		

		//获取消息结构
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				
				gs_PBMsgInfo.strPkgName = "PackDragon";
				gs_PBMsgInfo.strMsgName = "M2C_CH_DRAGON_UPSTAR";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_DRAGON_UPSTAR);

				// The nested descriptor is obtained from ChDragon.GetPBMsgInfo() before the field
				// is added. The type pairs typeof(ChDragon) with PBDT_MESSAGE.
				CPBFieldInfo PBFldInfo_ch_dragon = new CPBFieldInfo(1, "ch_dragon", false, false, ChDragon.GetPBMsgInfo(), typeof(ChDragon), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(PBFldInfo_ch_dragon);
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}
	}
}
