/*
 * Describes a two-field message, a required id and an optional old_active_id, whose field table
 * GetPBMsgInfo builds on the first call and then returns from a static cache.
 */
using UnityEngine;
using PBBase;
namespace PackTitle{
	public class C2M_TITLE_ACTIVE : IPBData{
				
		private static CPBMessageInfo gs_PBMsgInfo;
		
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null){
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "Game";
				gs_PBMsgInfo.strMsgName = "C2M_TITLE_ACTIVE";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TITLE_ACTIVE);
				/*
				 required uint32 id = 1;
				*/
				{
					CPBFieldInfo info = new CPBFieldInfo(1,"id",false,false
									,null,typeof(uint),16,false,false);
					gs_PBMsgInfo.AddFldInfo(info);
				}
				
				/*
				 optional uint32 old_active_id = 2;
				*/
				{
					CPBFieldInfo info = new CPBFieldInfo(2,"old_active_id",false,true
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
			// The cast throws InvalidOperationException while id is unset, so assign it before
			// reading.
			get{ return (uint)_id; }
			set{ _id = value; }
		}
	
				
		/*
		 optional uint32 old_active_id = 2;
		*/
		private uint? _old_active_id;
		/// <summary>
		/// Stays nullable, so null means the optional field was never given.
		/// </summary>
		public uint? old_active_id
		{
			get{ return _old_active_id; }
			set{ _old_active_id = value; }
		}

	}
}
