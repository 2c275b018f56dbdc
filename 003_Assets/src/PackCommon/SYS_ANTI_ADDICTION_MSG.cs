/*
 * Defines three message classes for the PBBase layer, each describing itself through a static
 * CPBMessageInfo that holds a package name, a message name, the type to create and its numbered
 * fields. B2C_SYS_CONFIG_SAVE has no fields, while the other two each carry one int32 field,
 * number 1, stored in a nullable int. Each class builds its metadata on the first GetPBMsgInfo
 * call and caches it in gs_PBMsgInfo, adding any field with AddFldInfo before calling
 * AddFldInfoFinished.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackCommon
{
	public class B2C_SYS_CONFIG_SAVE : IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_SYS_CONFIG_SAVE()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// The metadata is built only while the cache is null, so later calls return the same
			// instance.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				// All three messages pass the same key, 60714, for the package name, and only the
				// message-name key differs.
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(60714);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62192);
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SYS_CONFIG_SAVE);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
	}

	public class C2B_SYS_CONFIG_ANTI_ADDICTION : IPBData
	{
		public int online_seconds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reading before any assignment throws InvalidOperationException, because the
				// nullable backing field has no value yet.
				return this._online_seconds.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._online_seconds = new int?(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2B_SYS_CONFIG_ANTI_ADDICTION()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(60714);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62234);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SYS_CONFIG_ANTI_ADDICTION);
				// Registers field number 1 with CLR type int and wire type PBDT_INT32.
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62296), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Null until the setter runs, which marks the field as unset.
		/// </summary>
		private int? _online_seconds;
	}

	public class B2C_SYS_CONFIG_ANTI_ADDICTION : IPBData
	{
		public int status
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if read before status has been assigned.
				return this._status.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._status = new int?(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_SYS_CONFIG_ANTI_ADDICTION()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(60714);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(62328);
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SYS_CONFIG_ANTI_ADDICTION);
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16704), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _status;
	}
}
