/*
 * Describes two message types of the PackChPet package for the PBBase layer. On the first call to
 * its static GetPBMsgInfo, each class builds one shared schema naming its package, message and
 * creatable type, and listing numbered fields; later calls reuse that schema. Instances only hold
 * values in private nullable backing fields. PetEffectsEx exposes all four of its fields as
 * nullable floats, while ChPetShengeItem exposes non-nullable bytes whose getters throw until they
 * are set.
 */
using PBBase;
namespace PackChPet
{
	public class PetEffectsEx : PBBase.IPBData
	{
		/// <summary>
		/// Built lazily by GetPBMsgInfo and shared by all instances; it stays null until the first
		/// call.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;
		public PetEffectsEx()
		{
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackChPet";
				gs_PBMsgInfo.strMsgName = "PetEffectsEx";
				gs_PBMsgInfo.tpCreateMsg = typeof(PetEffectsEx);
				global::PBBase.CPBFieldInfo pBFieldInfo;
				// Field numbers run 1 to 4 in the order added; the fourth flag is true for each,
				// matching the nullable float property each field is exposed as.
				pBFieldInfo = new global::PBBase.CPBFieldInfo((short)1, "rune_reduce_harm_perc", false, true, null, typeof(float), 18, false, false);
				gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
				pBFieldInfo = new global::PBBase.CPBFieldInfo((short)2, "rune_maxharm_by_target_maxhp", false, true, null, typeof(float), 18, false, false);
				gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
				pBFieldInfo = new global::PBBase.CPBFieldInfo((short)3, "rune_no_dead", false, true, null, typeof(float), 18, false, false);
				gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
				pBFieldInfo = new global::PBBase.CPBFieldInfo((short)4, "harm_perc", false, true, null, typeof(float), 18, false, false);
				gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
				// Called once, after every field is added, closing the field list before the
				// schema is cached and returned.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		public float? rune_reduce_harm_perc
		{
			get
			{
				return this._rune_reduce_harm_perc;
			}
			set
			{
				this._rune_reduce_harm_perc = value;
			}
		}
		public float? rune_maxharm_by_target_maxhp
		{
			get
			{
				return this._rune_maxharm_by_target_maxhp;
			}
			set
			{
				this._rune_maxharm_by_target_maxhp = value;
			}
		}
		public float? rune_no_dead
		{
			get
			{
				return this._rune_no_dead;
			}
			set
			{
				this._rune_no_dead = value;
			}
		}
		public float? harm_perc
		{
			get
			{
				return this._harm_perc;
			}
			set
			{
				this._harm_perc = value;
			}
		}
		private float? _rune_reduce_harm_perc;
		private float? _rune_maxharm_by_target_maxhp;
		private float? _rune_no_dead;
		private float? _harm_perc;
	}
	public class ChPetShengeItem : PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		public ChPetShengeItem()
		{
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackChPet";
				gs_PBMsgInfo.strMsgName = "ChPetShengeItem";
				gs_PBMsgInfo.tpCreateMsg = typeof(ChPetShengeItem);
				global::PBBase.CPBFieldInfo pBFieldInfo;
				// Unlike in PetEffectsEx, the fourth flag is false here, matching properties that
				// are read as non-nullable bytes.
				pBFieldInfo = new global::PBBase.CPBFieldInfo((short)1, "order_by", false, false, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
				pBFieldInfo = new global::PBBase.CPBFieldInfo((short)2, "level", false, false, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		public byte order_by
		{
			get
			{
				// Reading _order_by.Value throws InvalidOperationException if order_by was never
				// assigned, so set it before reading.
				return this._order_by.Value;
			}
			set
			{
				this._order_by = value;
			}
		}
		public byte level
		{
			get
			{
				return this._level.Value;
			}
			set
			{
				this._level = value;
			}
		}
		private byte? _order_by;
		private byte? _level;
	}
}
