/*
 * Carries a single ChPetBaowuChip as field 1 of type PBDT_MESSAGE and reuses the chip's cached
 * CPBMessageInfo as the nested layout. The chpet_baowu_chip property stores the reference it is
 * given. A caller that changes the chip after assigning it therefore changes what this message
 * holds, and an unassigned property reads as null.
 */
using System.Runtime.CompilerServices;
using PBBase;
using mVjiDBJbRPt2wl7USA;

namespace PackChPetBaowuChip
{
	public class M2C_BAOWU_CHIP_UPDATE : IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_BAOWU_CHIP_UPDATE()
		{
			UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_BAOWU_CHIP_UPDATE.gs_PBMsgInfo == null)
			{
				M2C_BAOWU_CHIP_UPDATE.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_BAOWU_CHIP_UPDATE.gs_PBMsgInfo.strPkgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53802);
				M2C_BAOWU_CHIP_UPDATE.gs_PBMsgInfo.strMsgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(54036);
				M2C_BAOWU_CHIP_UPDATE.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BAOWU_CHIP_UPDATE);
				// ChPetBaowuChip.GetPBMsgInfo() builds the chip metadata here if no other message
				// has done so yet. The typeof argument is the chip type itself rather than a List.
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(54082), false, false, ChPetBaowuChip.GetPBMsgInfo(), typeof(ChPetBaowuChip), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				M2C_BAOWU_CHIP_UPDATE.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				M2C_BAOWU_CHIP_UPDATE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_BAOWU_CHIP_UPDATE.gs_PBMsgInfo;
		}

		public ChPetBaowuChip chpet_baowu_chip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._chpet_baowu_chip;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._chpet_baowu_chip = value;
			}
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private ChPetBaowuChip _chpet_baowu_chip;
	}
}
