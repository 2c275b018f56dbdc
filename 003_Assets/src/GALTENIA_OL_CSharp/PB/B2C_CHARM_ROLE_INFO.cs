/*
 * Holds one PackCharm message with a join status, a voice key, a charm value, a change time, a
 * gcid and a give count. GetPBMsgInfo registers the six fields once, with ids 1 to 6 in the same
 * order as the backing fields, and caches the finished descriptor. Every value property keeps a
 * nullable backing field but is exposed as non-nullable.
 */
using System;
using System.Runtime.CompilerServices;

using PBBase;

namespace PackCharm
{
	public class B2C_CHARM_ROLE_INFO : IPBData
	{
		private byte? _join_status;
		private string _voicekey;
		private int? _charm_value;
		private int? _voicechangetime;
		private ulong? _gcid;
		private int? _givenum;

		/// <summary>
		/// Shared by every instance of this class and filled only by GetPBMsgInfo.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_CHARM_ROLE_INFO()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "B2C_CHARM_ROLE_INFO";
				gs_PBMsgInfo.strPkgName = "PackCharm";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHARM_ROLE_INFO);

				CPBFieldInfo objFldInfo;

				objFldInfo = new CPBFieldInfo(1, "join_status", false, false, null, typeof(byte),
					(int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);
				// voicekey is the only entry in this message registered with true as its fourth
				// argument; the other five pass false there.
				objFldInfo = new CPBFieldInfo(2, "voicekey", false, true, null, typeof(string),
					(int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);
				objFldInfo = new CPBFieldInfo(3, "charm_value", false, false, null, typeof(int),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);
				objFldInfo = new CPBFieldInfo(4, "voicechangetime", false, false, null, typeof(int),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);
				// gcid is the only 64-bit field here: ulong pairs with PBDT_UINT64.
				objFldInfo = new CPBFieldInfo(5, "gcid", false, false, null, typeof(ulong),
					(int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);
				objFldInfo = new CPBFieldInfo(6, "givenum", false, false, null, typeof(int),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);

				// Runs only on the first call, after every field is added; later calls return the
				// finished descriptor directly.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

		public byte join_status
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Value throws when join_status was never set; the same holds for charm_value,
				// voicechangetime, gcid and givenum, since unlike the times in
				// B2C_CHARM_GLOBAL_INFO none of these is exposed as nullable.
				return _join_status.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_join_status = value;
			}
		}

		public string voicekey
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// voicekey is a plain string, so an unset key reads back as null.
				return _voicekey;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_voicekey = value;
			}
		}

		public int charm_value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _charm_value.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_charm_value = value;
			}
		}

		public int voicechangetime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _voicechangetime.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_voicechangetime = value;
			}
		}

		public ulong gcid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _gcid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_gcid = value;
			}
		}

		public int givenum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _givenum.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_givenum = value;
			}
		}
	}
}
