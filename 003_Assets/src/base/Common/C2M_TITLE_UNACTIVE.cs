/*
 * Describes a message carrying one required id; GetPBMsgInfo builds the field table on the first
 * call, caches it statically, and returns that same instance afterwards.
 */
using UnityEngine;
using PBBase;
namespace PackTitle{
	public class C2M_TITLE_UNACTIVE : IPBData{
				
		private static CPBMessageInfo gs_PBMsgInfo;
		
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null){
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "Game";
				gs_PBMsgInfo.strMsgName = "C2M_TITLE_UNACTIVE";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TITLE_UNACTIVE);
				/*
				 required uint32 id = 1;
				*/
				{
					CPBFieldInfo info = new CPBFieldInfo(1,"id",false,false
									,null,typeof(uint),16,false,false);
					gs_PBMsgInfo.AddFldInfo(info);
				}
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
				
		/*
		 required uint32 id = 1;
		*/
		private uint? _id;
		public uint id
		{
			// Reading id before it is assigned throws InvalidOperationException, since the null
			// backing value is cast to uint.
			get{ return (uint)_id; }
			set{ _id = value; }
		}

	}
}
