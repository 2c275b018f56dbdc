/*
 * Describes TuJianJiBanData in package PackTuJianNew, a message with two int fields: jiban_id as
 * field 1 and level as field 2. GetPBMsgInfo builds the descriptor on the first call, adds both
 * fields in number order, and finishes it. On later calls it returns the cached instance.
 */
using System;

using PBBase;

namespace PackTuJianNew
{
    /// <summary>
    /// TuJianJiBanData
    /// </summary>
    public class TuJianJiBanData: IPBData
    {
        public TuJianJiBanData()
		{
		}		
		
        static CPBMessageInfo gs_PBMsgInfo;		

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The cache is null only before the first call.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "TuJianJiBanData";
                gs_PBMsgInfo.strPkgName = "PackTuJianNew";
                gs_PBMsgInfo.tpCreateMsg = typeof(TuJianJiBanData);				

                {
                    CPBFieldInfo stFldInfo;

					{
					    // 羁绊ID
					    stFldInfo = new CPBFieldInfo(1, "jiban_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                        gs_PBMsgInfo.AddFldInfo(stFldInfo);
					}
					

					{
					    // 羁绊等级
					    stFldInfo = new CPBFieldInfo(2, "level", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                        gs_PBMsgInfo.AddFldInfo(stFldInfo);
					}
					

                    gs_PBMsgInfo.AddFldInfoFinished();
                }
            }

            return gs_PBMsgInfo; 
        }
		
		/// <summary>
		/// Both properties are backed by nullable ints, so reading jiban_id or level before it is
		/// set throws InvalidOperationException. Setting either one to 0 still makes it readable.
		/// </summary>
		private System.Int32? _jiban_id;
		public System.Int32 jiban_id
		{
			get	{ return _jiban_id.Value; }
			set	{ _jiban_id = value; }
		}						
		
		private System.Int32? _level;
		public System.Int32 level
		{
			get	{ return _level.Value; }
			set	{ _level = value; }
		}						
    }
}
