/*
 * Declares a field-less request and a response that carries the uint values title_id and intimacy.
 * Each GetPBMsgInfo builds its CPBMessageInfo on the first call: it sets the message and package
 * names, records the class type, adds field descriptors in field-number order and finishes with
 * AddFldInfoFinished. The static gs_PBMsgInfo then keeps that descriptor, and every later call
 * returns the same instance.
 */
using System;
using PBBase;
namespace PackLoverTitle
{
	#region Request
	public class C2B_LOVER_TITLE_INFO:IPBData
	{
		public   static  CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo retPBInfo;
			// The request has no fields, so only AddFldInfoFinished runs after the names and type
			// are set.
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2B_LOVER_TITLE_INFO";
				gs_PBMsgInfo.strPkgName = "PackLoverTitle";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_LOVER_TITLE_INFO);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			retPBInfo = gs_PBMsgInfo;
			return retPBInfo;
		}
		static CPBMessageInfo gs_PBMsgInfo;
	}
	#endregion

	#region Response
	public class B2C_LOVER_TITLE_INFO:IPBData
	{
		
		
		public   static  CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo tmpFldInfo;
			CPBMessageInfo retPBInfo;
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "B2C_LOVER_TITLE_INFO";
				gs_PBMsgInfo.strPkgName = "PackLoverTitle";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_LOVER_TITLE_INFO);
				tmpFldInfo = new CPBFieldInfo(1, "title_id",  false, false, null, typeof(uint), 16,  false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
				tmpFldInfo = new CPBFieldInfo(2, "intimacy",  false, false, null, typeof(uint), 16,  false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			retPBInfo = gs_PBMsgInfo;
			return retPBInfo;
		}
		static CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<uint>   _title_id;
		
		public uint title_id
		{
			// The getter unwraps the nullable backing field, so reading it before any value is
			// assigned throws InvalidOperationException.
			get{ return _title_id.Value;}
			set{ _title_id =value;}
		}
		
		private System.Nullable<uint>   _intimacy;
		
		public uint intimacy
		{
			get{ return _intimacy.Value;}
			set{ _intimacy =value;}
		}
		
	}
	#endregion
}
