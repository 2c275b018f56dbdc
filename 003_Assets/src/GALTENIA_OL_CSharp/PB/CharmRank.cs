/*
 * Holds one ranking entry of package PackCharm: gcid, nick, gender, prof, rank and charm_value.
 * GetPBMsgInfo builds a descriptor on its first call, registering six fields with ids 1 to 6 in
 * declaration order, each with false in every boolean argument, then caches it in gs_PBMsgInfo.
 * Every value property is backed by a nullable field but exposed as non-nullable, so reading one
 * before it is set throws, while nick simply returns null.
 */
using System;
using System.Runtime.CompilerServices;

using PBBase;

namespace PackCharm
{
	public class CharmRank : IPBData
	{
		private ulong? _gcid;
		private string _nick;
		private byte? _gender;
		private byte? _prof;
		private int? _rank;
		private int? _charm_value;

		/// <summary>
		/// Shared by all CharmRank instances; null until the first GetPBMsgInfo call.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CharmRank()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "CharmRank";
				gs_PBMsgInfo.strPkgName = "PackCharm";
				gs_PBMsgInfo.tpCreateMsg = typeof(CharmRank);

				CPBFieldInfo objFldInfo;

				objFldInfo = new CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong),
					(int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);
				objFldInfo = new CPBFieldInfo(2, "nick", false, false, null, typeof(string),
					(int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);
				// gender and prof are both single bytes paired with PBDT_UINT8; an int value
				// cannot be assigned to them without an explicit cast.
				objFldInfo = new CPBFieldInfo(3, "gender", false, false, null, typeof(byte),
					(int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);
				objFldInfo = new CPBFieldInfo(4, "prof", false, false, null, typeof(byte),
					(int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);
				// rank and charm_value are signed 32-bit ints paired with PBDT_INT32.
				objFldInfo = new CPBFieldInfo(5, "rank", false, false, null, typeof(int),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);
				objFldInfo = new CPBFieldInfo(6, "charm_value", false, false, null, typeof(int),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(objFldInfo);

				// Reached only on the first call; later calls skip straight to the return.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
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

		public string nick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _nick;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_nick = value;
			}
		}

		public byte gender
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _gender.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_gender = value;
			}
		}

		public byte prof
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _prof.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_prof = value;
			}
		}

		public int rank
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if rank was never assigned, as do the gcid,
				// gender, prof and charm_value getters.
				return _rank.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_rank = value;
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
	}
}
