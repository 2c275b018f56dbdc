/*
 * Describes a message holding a ChSimple record, an optional horse_id and a list of ChPetSimple
 * entries, and stores them. GetPBMsgInfo builds the shared schema on its first call. It pulls the
 * nested schemas from ChSimple and ChPetSimple so those message fields can be described. horse_id
 * is the one scalar here exposed as Nullable, so callers can tell an unset value from 0.
 */
using System;
using System.Collections.Generic;
using PBBase;

using PackChPet;

namespace PackViewCharacter
{
	public class PKM2C_CHARACTERS_VIEW_OTHER: PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		
		public PKM2C_CHARACTERS_VIEW_OTHER()
		{
			
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackView";
				gs_PBMsgInfo.strMsgName = "PKM2C_CHARACTERS_VIEW_OTHER";
				gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_CHARACTERS_VIEW_OTHER);
				
				{
					PBBase.CPBFieldInfo pbFldInfo = new PBBase.CPBFieldInfo(
						1,
						"character_simple",
						false,
						false,
						ChSimple.GetPBMsgInfo(),
						typeof(ChSimple),
						(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE);
					gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				}
				{
					// The second flag is true here but false for character_simple. To match this,
					// the horse_id property returns the Nullable itself instead of unwrapping it.
					PBBase.CPBFieldInfo pbFldInfo = new PBBase.CPBFieldInfo(
						2,
						"horse_id",
						false,
						true,
						null,
						typeof(System.Int32),
						(int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
					gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				}
				{
					PBBase.CPBFieldInfo pbFldInfo = new PBBase.CPBFieldInfo(
						3,
						"pet_simple",
						true,
						true,
						PackChPet.ChPetSimple.GetPBMsgInfo(),
						typeof(System.Collections.Generic.List<PackChPet.ChPetSimple>),
						(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE);
					gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				}
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		// character_simple
		private ChSimple _character_simple;
		public ChSimple character_simple
		{
			get
			{
				// Null until assigned.
				return _character_simple;
			}
			set
            {
				_character_simple = value;
			}
		}
		// horse_id
		private System.Nullable<int> _horse_id;
		public System.Nullable<int> horse_id
		{
			get
			{
				// Returns null when no horse_id was set, rather than throwing as the view_gcid
				// getters in this namespace do.
				return _horse_id;
			}
			set
            {
				_horse_id = value;
			}
		}
		// pet_simple
		private System.Collections.Generic.List<PackChPet.ChPetSimple> _pet_simple;
		public System.Collections.Generic.List<PackChPet.ChPetSimple> pet_simple
		{
			get
			{
				// Null until assigned; no empty list is created here.
				return _pet_simple;
			}
			set
            {
				_pet_simple = value;
			}
		}
	}
}
