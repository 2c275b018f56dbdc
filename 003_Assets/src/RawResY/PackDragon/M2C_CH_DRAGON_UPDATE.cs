/*
 * Describes a message that carries one optional ChDragon record plus the same optional int16
 * reach_level and reach_star fields as M2C_CH_DRAGON_GET_INFO, with the same field numbers. Its
 * descriptor embeds ChDragon's, so the first call also builds that descriptor and dragon_skill's.
 */
using System;
namespace PackDragon
{    //M2C_CH_DRAGON_UPDATE
    public class M2C_CH_DRAGON_UPDATE : PBBase.IPBData
	{
		public M2C_CH_DRAGON_UPDATE ()
		{
		}
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackDragon";
				gs_PBMsgInfo.strMsgName = "M2C_CH_DRAGON_UPDATE";
				gs_PBMsgInfo.tpCreateMsg = typeof( M2C_CH_DRAGON_UPDATE );
				
				PBBase.CPBFieldInfo pbfiNew = null;
				//	optional ChDragon ch_dragon = 1 ;
				pbfiNew = new PBBase.CPBFieldInfo( 1, "ch_dragon", false, true, ChDragon.GetPBMsgInfo(), typeof( ChDragon ), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false );
				gs_PBMsgInfo.AddFldInfo(pbfiNew);
				
				//	optional int16 reach_level = 2 [default = 0];
				pbfiNew = new PBBase.CPBFieldInfo( 2, "reach_level", false, true, null, typeof( System.Int16 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT16, false, false );
				gs_PBMsgInfo.AddFldInfo(pbfiNew);
				
				//	optional int16 reach_star = 3 [default = 0];
				pbfiNew = new PBBase.CPBFieldInfo( 3, "reach_star", false, true, null, typeof( System.Int16 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT16, false, false );
				gs_PBMsgInfo.AddFldInfo(pbfiNew);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		//	Accessable Field Instance
		private ChDragon _ch_dragon;
		public ChDragon ch_dragon
		{
			get
			{
				// Returns null when no record was set. The stored instance itself is returned, so
				// changes made through it affect this message.
				return (ChDragon)_ch_dragon;
			}
			set
			{ 
				_ch_dragon = value;
			}
		}
		
		private System.Int16? _reach_level;
		public System.Int16? reach_level
		{
			get
			{
				return (System.Int16?)_reach_level;
			}
			set
			{ 
				_reach_level = value;
			}
		}
		
		private System.Int16? _reach_star;
		public System.Int16? reach_star
		{
			get
			{
				return (System.Int16?)_reach_star;
			}
			set
			{ 
				_reach_star = value;
			}
		}
		
	}

}
