/*
 * Describes a message with a bool, an int and three optional virus values, and builds a cached
 * descriptor of their field numbers and wire types for the PBBase serializer. is_zombie and
 * shengcun_prof expose plain values. virus_speed, virus_value and virus_tm return their Nullable
 * backing fields directly, so callers can tell whether each one was set.
 */
using System;
using PBBase;

namespace PackShengcun
{
	public class PKM2C_SHENGCUN_CH_INFO : PBBase.IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo = null;
		private System.Nullable<bool> _is_zombie = null;
		public bool is_zombie
		{
			// Throws InvalidOperationException if read before is_zombie is assigned; shengcun_prof
			// behaves the same way.
			get{ return _is_zombie.Value; }
			set{ _is_zombie = new System.Nullable<bool>(value); }
		}
		private System.Nullable<int> _shengcun_prof = null;
		public int shengcun_prof
		{
			get{ return _shengcun_prof.Value; }
			set{ _shengcun_prof = new System.Nullable<int>(value); }
		}
		private System.Nullable<float> _virus_speed = null;
		/// <summary>
		/// Returns null instead of throwing when no value was set, unlike the two properties above;
		/// virus_value and virus_tm work the same way.
		/// </summary>
		public System.Nullable<float> virus_speed
		{
			get{ return _virus_speed; }
			set{ _virus_speed = value; }
		}
		private System.Nullable<float> _virus_value = null;
		public System.Nullable<float> virus_value
		{
			get{ return _virus_value; }
			set{ _virus_value = value; }
		}
		private System.Nullable<uint> _virus_tm = null;
		public System.Nullable<uint> virus_tm
		{
			get{ return _virus_tm; }
			set{ _virus_tm = value; }
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBMessageInfo msgInfo = null;
			CPBFieldInfo fldInfo = null;
			
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "PackShengcun.PKM2C_SHENGCUN_CH_INFO";
				gs_PBMsgInfo.strPkgName = "PackShengcun";
				gs_PBMsgInfo.tpCreateMsg = typeof(PackShengcun.PKM2C_SHENGCUN_CH_INFO);
				
				fldInfo = new PBBase.CPBFieldInfo(1, "is_zombie",
				                                  false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				fldInfo = new PBBase.CPBFieldInfo(2, "shengcun_prof",
				                                  false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				// Fields 3 to 5 differ from fields 1 and 2 only in the second flag, which matches
				// their Nullable properties.
				fldInfo = new PBBase.CPBFieldInfo(3, "virus_speed",
				                                  false, true, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				fldInfo = new PBBase.CPBFieldInfo(4, "virus_value",
				                                  false, true, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				fldInfo = new PBBase.CPBFieldInfo(5, "virus_tm",
				                                  false, true, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				// Runs once, after all five fields have been added in field-number order.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			msgInfo = gs_PBMsgInfo;
			return msgInfo;
		}
	}
}
