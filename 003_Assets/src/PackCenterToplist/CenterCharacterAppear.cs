/*
 * Holds one character's appearance as eight numbered fields: weapon, avatar and wing ids as int,
 * gender and prof as byte, and three colour or style values. The static descriptor lists them in
 * field-number order and is shared by any message that nests this type, such as the "appear" field
 * of B2C_TOPLIST_CENTER_FC_CHARACTER_APPEAR. Each value is stored as Nullable, so an unassigned
 * field stays distinguishable from zero.
 */
using System;
using PBBase;
namespace PackCenterToplist {
	public class CenterCharacterAppear : IPBData {
		private static CPBMessageInfo gs_PBMsgInfo;
		
		public CenterCharacterAppear()
		{
			Init();
		}
		public static CPBMessageInfo GetPBMsgInfo() {
			if ( gs_PBMsgInfo == null ) {
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(CenterCharacterAppear);
				gs_PBMsgInfo.strMsgName = "CenterCharacterAppear";
				gs_PBMsgInfo.strPkgName = "PackCenterToplist";
				CPBFieldInfo pbFldInfo = new CPBFieldInfo(1, "weaponid", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				pbFldInfo = new CPBFieldInfo(2, "avatar", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				pbFldInfo = new CPBFieldInfo(3, "wing_base_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				pbFldInfo = new CPBFieldInfo(4, "gender", false, false, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				pbFldInfo = new CPBFieldInfo(5, "prof", false, false, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				// Fields 6 to 8 differ from fields 1 to 5 only in the fourth argument being true,
				// and they are the ones whose properties expose Nullable<int> instead of a plain
				// value.
				pbFldInfo = new CPBFieldInfo(6, "hair_color", false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				pbFldInfo = new CPBFieldInfo(7, "hairstyle", false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				pbFldInfo = new CPBFieldInfo(8, "cloth_color", false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		private Nullable<int> _weaponid;

		private Nullable<int> _avatar;

		private Nullable<int> _wing_base_id;

		private Nullable<byte> _gender;

		private Nullable<byte> _prof;

		private Nullable<int> _hair_color;

		private Nullable<int> _hairstyle;

		private Nullable<int> _cloth_color;
		/// <summary>
		/// The first five getters return .Value, so reading any of them before it is set throws
		/// InvalidOperationException.
		/// </summary>
		public int weaponid {
			get {
				return _weaponid.Value;
			}
			set {
				_weaponid = value;
			}
		}
		public int avatar {
			get {
				return _avatar.Value;
			}
			set {
				_avatar = value;
			}
		}
		public int wing_base_id {
			get {
				return _wing_base_id.Value;
			}
			set {
				_wing_base_id = value;
			}
		}
		public byte gender {
			get {
				return _gender.Value;
			}
			set {
				_gender = value;
			}
		}
		public byte prof {
			get {
				return _prof.Value;
			}
			set {
				_prof = value;
			}
		}
		/// <summary>
		/// Unlike the fields above, these return the Nullable itself, so callers get null when the
		/// value was never set and must check HasValue.
		/// </summary>
		public Nullable<int> hair_color {
			get {
				return _hair_color;
			}
			set {
				_hair_color = value;
			}
		}
		public Nullable<int> hairstyle {
			get {
				return _hairstyle;
			}
			set {
				_hairstyle = value;
			}
		}
		public Nullable<int> cloth_color {
			get {
				return _cloth_color;
			}
			set {
				_cloth_color = value;
			}
		}
	}
}
