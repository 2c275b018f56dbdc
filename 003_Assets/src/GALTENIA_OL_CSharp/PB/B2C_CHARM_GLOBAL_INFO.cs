/*
 * Holds one PackCharm message with a status byte, a nick string and two int times, and describes
 * its own layout through a static CPBMessageInfo. GetPBMsgInfo builds that descriptor on its first
 * call, registers the four fields with ids 1 to 4, finishes it, and returns the cached object on
 * later calls.
 */
using System;
using System.Runtime.CompilerServices;

using PBBase;

namespace PackCharm
{
	public class B2C_CHARM_GLOBAL_INFO : IPBData
	{
		private byte? _status;
		private string _first_nick;
		private int? _next_starttime;
		private int? _now_endtime;

		/// <summary>
		/// Shared by all instances; stays null until the first GetPBMsgInfo call builds it.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_CHARM_GLOBAL_INFO()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "B2C_CHARM_GLOBAL_INFO";
				gs_PBMsgInfo.strPkgName = "PackCharm";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHARM_GLOBAL_INFO);

				CPBFieldInfo objFldInfo;

				// Each entry pairs a field id and a name that spells a property below with its CLR
				// type and the matching PBMSG_DATATYPE constant, here byte with PBDT_UINT8.
				objFldInfo = new CPBFieldInfo(1, "status", false, false, null, typeof(byte),
					(int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);
				objFldInfo = new CPBFieldInfo(2, "first_nick", false, true, null, typeof(string),
					(int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);
				objFldInfo = new CPBFieldInfo(3, "next_starttime", false, true, null, typeof(int),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);
				objFldInfo = new CPBFieldInfo(4, "now_endtime", false, true, null, typeof(int),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);

				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

		public byte status
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Calling Value on an unset nullable throws InvalidOperationException, so status
				// must be assigned before it is read.
				return _status.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_status = value;
			}
		}

		public string first_nick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _first_nick;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_first_nick = value;
			}
		}

		/// <summary>
		/// Exposed as int?, so an unset time reads back as null instead of throwing.
		/// </summary>
		public int? next_starttime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _next_starttime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_next_starttime = value;
			}
		}

		public int? now_endtime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _now_endtime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_now_endtime = value;
			}
		}
	}
}
