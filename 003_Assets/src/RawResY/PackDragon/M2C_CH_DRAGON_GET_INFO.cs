/*
 * Describes a message that carries a list of ChDragon records plus two optional int16 values,
 * reach_level and reach_star. Building its descriptor calls ChDragon.GetPBMsgInfo, which in turn
 * builds dragon_skill's. So if no descriptor exists yet, the first call here creates all three
 * cached descriptors.
 */
using System;
using System.Collections.Generic;
namespace PackDragon
{    //M2C_CH_DRAGON_GET_INFO
    public class M2C_CH_DRAGON_GET_INFO : PBBase.IPBData
	{
		public M2C_CH_DRAGON_GET_INFO ()
		{
		}
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackDragon";
				gs_PBMsgInfo.strMsgName = "M2C_CH_DRAGON_GET_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof( M2C_CH_DRAGON_GET_INFO );
				
				PBBase.CPBFieldInfo pbfiNew = null;
				//	repeated ChDragon ch_dragons = 1 ;
				pbfiNew = new PBBase.CPBFieldInfo( 1, "ch_dragons", true, true, ChDragon.GetPBMsgInfo(), typeof( System.Collections.Generic.List<ChDragon> ), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false );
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
		private System.Collections.Generic.List<ChDragon> _ch_dragons;
		public System.Collections.Generic.List<ChDragon> ch_dragons
		{
			get
			{
				// Null until a list is assigned; here an empty list and null are distinct values.
				return (System.Collections.Generic.List<ChDragon>)_ch_dragons;
			}
			set
			{ 
				_ch_dragons = value;
			}
		}
		
		private System.Int16? _reach_level;
		public System.Int16? reach_level
		{
			get
			{
				// Null when unset, whatever the schema default of 0 says.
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
