/*
 * Matches C2M_CH_PET_UP_QUALITY field for field. It uses the same package lookup and the same two
 * INT32 fields numbered 1 and 2 with the same name lookups, and keeps cpid and pet_id in nullable
 * backing fields. Only the message-name lookup and the tpCreateMsg type differ. GetPBMsgInfo
 * builds its CPBMessageInfo on the first call and returns that cached object afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;
using mVjiDBJbRPt2wl7USA;

namespace PackChPet
{
	public class M2C_CH_PET_UP_QUALITY : IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_CH_PET_UP_QUALITY()
		{
			UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Each class keeps its own gs_PBMsgInfo, so this cache is separate from the one in
			// C2M_CH_PET_UP_QUALITY even though the field layout is the same.
			if (M2C_CH_PET_UP_QUALITY.gs_PBMsgInfo == null)
			{
				M2C_CH_PET_UP_QUALITY.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_CH_PET_UP_QUALITY.gs_PBMsgInfo.strPkgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(50392);
				M2C_CH_PET_UP_QUALITY.gs_PBMsgInfo.strMsgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53756);
				M2C_CH_PET_UP_QUALITY.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_UP_QUALITY);
				// The typeof(int) and PBDT_INT32 given here match the int type of the cpid and
				// pet_id properties below.
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53744), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_CH_PET_UP_QUALITY.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(2, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22788), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_CH_PET_UP_QUALITY.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				M2C_CH_PET_UP_QUALITY.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_CH_PET_UP_QUALITY.gs_PBMsgInfo;
		}

		public int cpid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._cpid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._cpid = new int?(value);
			}
		}

		public int pet_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// pet_id was never assigned while the backing int? is still null, so reading it
				// now throws InvalidOperationException.
				return this._pet_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._pet_id = new int?(value);
			}
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _cpid;

		private int? _pet_id;
	}
}
