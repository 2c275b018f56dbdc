/*
 * Defines the chip record that the list and update messages in PackChPetBaowuChip embed. It has
 * three scalar fields, two INT32 and one INT16, each stored in a nullable backing field behind an
 * int or short property. The outer messages call its GetPBMsgInfo while building their own
 * metadata, so this cache is filled the first time this class or either outer message is
 * described.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;
using mVjiDBJbRPt2wl7USA;

namespace PackChPetBaowuChip
{
	public class ChPetBaowuChip : IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChPetBaowuChip()
		{
			UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// The info is built once. Every later caller, including the nested field entries of
			// the outer messages, receives this same object.
			if (ChPetBaowuChip.gs_PBMsgInfo == null)
			{
				ChPetBaowuChip.gs_PBMsgInfo = new CPBMessageInfo();
				ChPetBaowuChip.gs_PBMsgInfo.strPkgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53802);
				ChPetBaowuChip.gs_PBMsgInfo.strMsgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53842);
				ChPetBaowuChip.gs_PBMsgInfo.tpCreateMsg = typeof(ChPetBaowuChip);
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23464), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				ChPetBaowuChip.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(2, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(53874), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				ChPetBaowuChip.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// Field 3 is declared as typeof(short) with PBDT_INT16 to match the short type of
				// stack_num, so its values fall between -32768 and 32767.
				cpbfieldInfo = new CPBFieldInfo(3, global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(49052), false, false, null, typeof(short), (int)PBBase.PBMSG_DATATYPE.PBDT_INT16, false, false);
				ChPetBaowuChip.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				ChPetBaowuChip.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return ChPetBaowuChip.gs_PBMsgInfo;
		}

		public int cid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._cid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._cid = new int?(value);
			}
		}

		public int chip_equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._chip_equip_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._chip_equip_id = new int?(value);
			}
		}

		public short stack_num
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Like cid and chip_equip_id, stack_num throws InvalidOperationException when read
				// before it is set.
				return this._stack_num.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._stack_num = new short?(value);
			}
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _cid;

		private int? _chip_equip_id;

		private short? _stack_num;
	}
}
