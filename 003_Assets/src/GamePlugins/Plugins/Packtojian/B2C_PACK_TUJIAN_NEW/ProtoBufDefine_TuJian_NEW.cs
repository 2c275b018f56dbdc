/*
 * Describes TuJianNewData in package PackTuJianNew, a message with int fields tujian_id (1) and
 * level (2), laid out the same way as TuJianJiBanData. GetPBMsgInfo creates the shared descriptor
 * once, registers both fields, and calls AddFldInfoFinished last. On later calls it hands back the
 * cached object.
 */
using System;

using PBBase;

namespace PackTuJianNew
{
    /// <summary>
    /// TuJianNewData
    /// </summary>
    public class TuJianNewData: IPBData
    {
        public TuJianNewData()
		{
		}		
		
        static CPBMessageInfo gs_PBMsgInfo;		

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The first call fills the static cache. Because the cache is static, all
            // TuJianNewData instances share one descriptor.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "TuJianNewData";
                gs_PBMsgInfo.strPkgName = "PackTuJianNew";
                gs_PBMsgInfo.tpCreateMsg = typeof(TuJianNewData);				

                {
                    CPBFieldInfo stFldInfo;

					{
					    // 图鉴id
					    stFldInfo = new CPBFieldInfo(1, "tujian_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                        gs_PBMsgInfo.AddFldInfo(stFldInfo);
					}
					

					{
					    // 图鉴等级
					    stFldInfo = new CPBFieldInfo(2, "level", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                        gs_PBMsgInfo.AddFldInfo(stFldInfo);
					}
					

                    gs_PBMsgInfo.AddFldInfoFinished();
                }
            }

            return gs_PBMsgInfo; 
        }
		
		/// <summary>
		/// An unset tujian_id or level throws when read through .Value. Any assigned int, including
		/// 0, reads back normally.
		/// </summary>
		private System.Int32? _tujian_id;
		public System.Int32 tujian_id
		{
			get	{ return _tujian_id.Value; }
			set	{ _tujian_id = value; }
		}						
		
		private System.Int32? _level;
		public System.Int32 level
		{
			get	{ return _level.Value; }
			set	{ _level = value; }
		}						
    }
}
