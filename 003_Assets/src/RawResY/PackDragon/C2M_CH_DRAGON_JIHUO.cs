/*
 * Declares a message type with one required int32 field, dragon_id, as field number 1.
 * GetPBMsgInfo builds its descriptor on first call and caches it in a static field, and the
 * property keeps its value in a nullable backing field.
 */
using System;
namespace PackDragon
{    //C2M_CH_DRAGON_JIHUO
    public class C2M_CH_DRAGON_JIHUO : PBBase.IPBData
	{
		public C2M_CH_DRAGON_JIHUO ()
		{
		}
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackDragon";
				gs_PBMsgInfo.strMsgName = "C2M_CH_DRAGON_JIHUO";
				gs_PBMsgInfo.tpCreateMsg = typeof( C2M_CH_DRAGON_JIHUO );
				
				PBBase.CPBFieldInfo pbfiNew = null;
				//	required int32 dragon_id = 1 ;
				pbfiNew = new PBBase.CPBFieldInfo( 1, "dragon_id", false, false, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo(pbfiNew);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		//	Accessable Field Instance
		private System.Int32? _dragon_id;
		public System.Int32 dragon_id
		{
			get
			{
				// Casting an unset nullable throws InvalidOperationException, so dragon_id must be
				// assigned before it is read.
				return (System.Int32)_dragon_id;
			}
			set
			{ 
				_dragon_id = value;
			}
		}
		
	}

}
