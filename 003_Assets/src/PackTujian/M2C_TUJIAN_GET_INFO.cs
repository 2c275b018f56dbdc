/*
 * Describes a message carrying one field, finished. It lazily builds a single shared descriptor
 * that registers that field as number 1, with a Hashtable type and an int32 data type.
 */
using System.Collections;

using PBBase;

namespace PackTujian
{
    /// <summary>
    /// 图鉴_M2C_返回
    // M2C_TUJIAN_GET_INFO
    /// </summary>
    public class M2C_TUJIAN_GET_INFO: IPBData
    {
        public M2C_TUJIAN_GET_INFO()
		{
		}		
		
        static CPBMessageInfo gs_PBMsgInfo;		

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only on the first call, and later calls return the cached
            // instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "M2C_TUJIAN_GET_INFO";
                gs_PBMsgInfo.strPkgName = "PackTujian";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TUJIAN_GET_INFO);				

                {
                    CPBFieldInfo stFldInfo;

					{
					    // 完成专门的键值对方式，由key （是整数）来查找value（是json str）
					    stFldInfo = new CPBFieldInfo(1, "finished", false, true, null, typeof(Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
                        gs_PBMsgInfo.AddFldInfo(stFldInfo);
					}

                    // New fields go above this call, so it stays after every AddFldInfo.
                    gs_PBMsgInfo.AddFldInfoFinished();
                }
            }

            return gs_PBMsgInfo; 
        }
		
		/// <summary>
		/// Null until assigned, and the getter returns it unchanged.
		/// </summary>
		private Hashtable _finished;
		public Hashtable finished
		{
			get	{ return _finished; }
			set	{ _finished = value; }
		}				
    }
}
