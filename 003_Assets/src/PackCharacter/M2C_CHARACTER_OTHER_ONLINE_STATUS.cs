/*
 * Declares a message with two value fields, an unsigned 64-bit gcid and a Boolean bOnline. Its
 * cached descriptor lists them as fields 1 and 2, in that order, before it is sealed. Both values
 * sit in Nullable backing fields, so a new instance starts with neither set.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackCharacter
{
	public class M2C_CHARACTER_OTHER_ONLINE_STATUS: PBBase.IPBData
	{
		//implement IPBData

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_CHARACTER_OTHER_ONLINE_STATUS()
		{

		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = @"M2C_CHARACTER_OTHER_ONLINE_STATUS";
				gs_PBMsgInfo.strPkgName = @"PackCharacter";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHARACTER_OTHER_ONLINE_STATUS);
				gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, @"gcid", false, false, null, typeof(System.UInt64), 19, false, false));
				gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, @"bOnline", false, false, null, typeof(System.Boolean), 17, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}//end of GetPBMsgInfo()

		//field to access
		public System.UInt64 gcid
		{
			// Reading gcid before it has been assigned throws InvalidOperationException, because
			// the getter takes .Value of an empty Nullable.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{return _gcid.Value;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set{ _gcid = value;}
		}
		public System.Boolean bOnline
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{return _bOnline.Value;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set{ _bOnline = value;}
		}

		//private values
		private System.Nullable<System.UInt64> _gcid;
		/// <summary>
		/// Like _gcid, _bOnline stays null until its setter runs, so reading bOnline fails before
		/// assignment.
		/// </summary>
		private System.Nullable<System.Boolean> _bOnline;
	};//end of class M2C_CHARACTER_OTHER_ONLINE_STATUS
}//end of namespace PackCharacter
