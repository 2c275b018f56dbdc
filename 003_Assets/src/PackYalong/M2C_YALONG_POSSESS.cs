/*
 * Describes a message carrying sort_id, ch_yalong_id and a repeated list of nested Possess
 * messages. GetPBMsgInfo builds the static descriptor once. For field 3 it calls
 * Possess.GetPBMsgInfo first, so the nested descriptor exists before it is attached to the list
 * field. The two scalars use nullable backing fields, while the list is held by reference.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackYalong
{
	public class M2C_YALONG_POSSESS : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_YALONG_POSSESS()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo() 
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackYalong";
				gs_PBMsgInfo.strMsgName = "M2C_YALONG_POSSESS";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_YALONG_POSSESS);
				PBBase.CPBFieldInfo cpbfieldInfo = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(2, "ch_yalong_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// This is the only field here that passes a nested descriptor instead of null. It
				// also passes List<Possess> as its type and code 21, where the int fields use 12.
				cpbfieldInfo = new PBBase.CPBFieldInfo(3, "possess", true, true, Possess.GetPBMsgInfo(), typeof(List<Possess>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		
		public int sort_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if sort_id was never set; ch_yalong_id behaves
				// the same way.
				return this._sort_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._sort_id = new int?(value);
			}
		}

		
		public int ch_yalong_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ch_yalong_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ch_yalong_id = new int?(value);	
			}
		}

		public List<Possess> possess
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Null until assigned. The setter keeps the given list instance rather than a
				// copy.
				return this._possess;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._possess = value;
			}
		}
		

		private int? _sort_id;

		private int? _ch_yalong_id;

		private List<Possess> _possess;
	}
}
