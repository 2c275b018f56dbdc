/*
 * Wraps a list of ChPetBaowuChip records in one message field. GetPBMsgInfo registers field 1 as
 * PBDT_MESSAGE with List<ChPetBaowuChip> as its type and passes ChPetBaowuChip.GetPBMsgInfo() as
 * the nested layout, so describing this message first builds the chip metadata if it does not yet
 * exist. The arr_baowu_chip property has no default list and reads as null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;
using mVjiDBJbRPt2wl7USA;

namespace PackChPetBaowuChip
{
	public class M2C_BAOWU_CHIP_LIST_GET : IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_BAOWU_CHIP_LIST_GET()
		{
			UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_BAOWU_CHIP_LIST_GET.gs_PBMsgInfo == null)
			{
				M2C_BAOWU_CHIP_LIST_GET.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_BAOWU_CHIP_LIST_GET.gs_PBMsgInfo.strPkgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53802);
				M2C_BAOWU_CHIP_LIST_GET.gs_PBMsgInfo.strMsgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53954);
				M2C_BAOWU_CHIP_LIST_GET.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BAOWU_CHIP_LIST_GET);
				// The third and fourth arguments are both true here, while the single chip field
				// in M2C_BAOWU_CHIP_UPDATE passes false for both with the same nested info.
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(54004), true, true, ChPetBaowuChip.GetPBMsgInfo(), typeof(List<ChPetBaowuChip>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				M2C_BAOWU_CHIP_LIST_GET.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				M2C_BAOWU_CHIP_LIST_GET.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_BAOWU_CHIP_LIST_GET.gs_PBMsgInfo;
		}

		public List<ChPetBaowuChip> arr_baowu_chip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._arr_baowu_chip;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._arr_baowu_chip = value;
			}
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private List<ChPetBaowuChip> _arr_baowu_chip;
	}
}
