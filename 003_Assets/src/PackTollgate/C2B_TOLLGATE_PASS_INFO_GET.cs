/*
 * Describes a message made of two integer lists, scene_ids and uptimes. GetPBMsgInfo builds the
 * field schema on its first call and keeps it in a static. Unlike the B2C message it has no nested
 * message, so both fields pass null for the element schema.
 */
using System.Collections.Generic;

namespace PackTollgate
{
	public class C2B_TOLLGATE_PASS_INFO_GET : PBBase.IPBData
	{
		// 获取PB消息
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(181724);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_TOLLGATE_PASS_INFO_GET);
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(179312);	
				{
					PBBase.CPBFieldInfo pBFldInfo = new PBBase.CPBFieldInfo(1,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(181780),true,true,null,typeof(System.Collections.Generic.List<int>),(short)12,false,false);
					gs_PBMsgInfo.AddFldInfo(pBFldInfo);
					
					// Field 2 is built like field 1: a repeated int list with type code 12 and
					// both flags true.
					pBFldInfo = new PBBase.CPBFieldInfo(2,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(181802),true,true,null,typeof(System.Collections.Generic.List<int>),(short)12,false,false);
					gs_PBMsgInfo.AddFldInfo(pBFldInfo);
				}
				gs_PBMsgInfo.AddFldInfoFinished();	
			}		
			return gs_PBMsgInfo;
		}
		
		
		/// <summary>
		/// Both lists start empty. Nothing in this class keeps their lengths equal, so any pairing
		/// of scene ids with uptimes is left to the code that fills them.
		/// </summary>
		private System.Collections.Generic.List<int> _scene_ids = new System.Collections.Generic.List<int>();
		public System.Collections.Generic.List<int> scene_ids
		{
			get { return this._scene_ids; }
			set { _scene_ids = value; }
		}
		
		private System.Collections.Generic.List<int> _uptimes = new System.Collections.Generic.List<int>();
		public System.Collections.Generic.List<int> uptimes
		{
			get { return this._uptimes; }
			set { _uptimes = value; }
		}
	}
}
