/*
 * Describes a group that holds one byte quality value and a list of nested PetData entries. On the
 * first call, GetPBMsgInfo builds the metadata, which also builds PetData's metadata. It then
 * caches the result for later calls.
 */
using System.Collections.Generic;
using PBBase;

namespace PackPetRefresh
{
	public class PetBaseList : IPBData
	{
		public PetBaseList()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (PetBaseList.gs_PBMsgInfo == null)
			{
				PetBaseList.gs_PBMsgInfo = new CPBMessageInfo();
				PetBaseList.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(143728);
				PetBaseList.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(144426);
				PetBaseList.gs_PBMsgInfo.tpCreateMsg = typeof(PetBaseList);
				// The name key 44324 lies far from the 143xxx to 144xxx range that the other field
				// names in this package use.
				CPBFieldInfo field = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44324), false, false, null, typeof(byte), 14, false, false);
				PetBaseList.gs_PBMsgInfo.AddFldInfo(field);
				// This list field registers PetData's metadata with typeof(List<PetData>) and type
				// code 21, so each element is handled as a nested message.
				field = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(144452), true, true, PetData.GetPBMsgInfo(), typeof(List<PetData>), 21, false, false);
				PetBaseList.gs_PBMsgInfo.AddFldInfo(field);
				PetBaseList.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PetBaseList.gs_PBMsgInfo;
		}

		public byte quality
		{
			get
			{
				// This throws InvalidOperationException if read before quality has been assigned.
				return this._quality.Value;
			}
			set
			{
				this._quality = new byte?(value);
			}
		}

		public List<PetData> arr_pet
		{
			get
			{
				// This is null until it is assigned, because the constructor does not create a
				// list.
				return this._arr_pet;
			}
			set
			{
				this._arr_pet = value;
			}
		}

		private byte? _quality;

		private List<PetData> _arr_pet;

		private static CPBMessageInfo gs_PBMsgInfo;
	}
}
