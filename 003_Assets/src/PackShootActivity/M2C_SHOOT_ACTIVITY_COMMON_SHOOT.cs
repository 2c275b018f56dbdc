/*
 * Holds one shoot result for package PackShootActivity: the same three int values as the request,
 * a hit flag and an optional nested M2C_SHOOT_ACTIVITY_COMMON_SHOOT_INFO named next_shoot. On its
 * first call, GetPBMsgInfo builds one static descriptor and registers each field with its number,
 * name, CLR type and wire type. It then calls AddFldInfoFinished, and later calls return the
 * cached object. The nested field needs the descriptor of its own type, so building this one also
 * calls that type's GetPBMsgInfo.
 */
using PBBase;
namespace PackShootActivity
{
	// tags: CS2TS_FILE PackShootActivity.M2C_SHOOT_ACTIVITY_COMMON_SHOOT
	public class M2C_SHOOT_ACTIVITY_COMMON_SHOOT : PBBase.IPBData
	{
		#region Property Definition //inserted by PBLIB
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<int> _act_type;
		public int act_type {
			// As with the other int and bool properties here, reading before a set throws
			// InvalidOperationException, because the getter calls Value on the nullable field.
			get { return this._act_type.Value; }
			set { this._act_type = new System.Nullable<int>(value);; }
		}
		
		private System.Nullable<int> _id;
		public int id {
			get { return this._id.Value; }
			set { this._id = new System.Nullable<int>(value);; }
		}
		
		private System.Nullable<int> _bullet_type;
		public int bullet_type {
			get { return this._bullet_type.Value; }
			set { this._bullet_type = new System.Nullable<int>(value);; }
		}
		
		private System.Nullable<bool> _is_hit;
		public bool is_hit {
			get { return this._is_hit.Value; }
			set { this._is_hit = new System.Nullable<bool>(value);; }
		}
		
		private M2C_SHOOT_ACTIVITY_COMMON_SHOOT_INFO _next_shoot;
		/// <summary>
		/// next_shoot is a plain reference with no Value call, so it reads null when absent instead
		/// of throwing.
		/// </summary>
		public M2C_SHOOT_ACTIVITY_COMMON_SHOOT_INFO next_shoot {
			get { return this._next_shoot; }
			set { this._next_shoot = value; }
		}
		#endregion Protocol Property Definition
		public M2C_SHOOT_ACTIVITY_COMMON_SHOOT()
		{
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo == null) {
				M2C_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				M2C_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.strPkgName = "PackShootActivity";
				M2C_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.strMsgName = "M2C_SHOOT_ACTIVITY_COMMON_SHOOT";
				M2C_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHOOT_ACTIVITY_COMMON_SHOOT);
				PBBase.CPBFieldInfo field = null;
				field = new PBBase.CPBFieldInfo(1, "act_type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.AddFldInfo(field);
				field = new PBBase.CPBFieldInfo(2, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.AddFldInfo(field);
				field = new PBBase.CPBFieldInfo(3, "bullet_type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.AddFldInfo(field);
				// Field numbers run 1, 2, 3, 5, 6 with no 4. They are not positional: is_hit is
				// registered fourth but carries number 5, and the number is what identifies the
				// field in the encoded message.
				field = new PBBase.CPBFieldInfo(5, "is_hit", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				M2C_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.AddFldInfo(field);
				// For a message field the fifth argument carries the nested type's descriptor
				// instead of null, the data type is PBDT_MESSAGE, and the fourth argument is true
				// as for other fields that may be absent.
				field = new PBBase.CPBFieldInfo(6, "next_shoot", false, true, PackShootActivity.M2C_SHOOT_ACTIVITY_COMMON_SHOOT_INFO.GetPBMsgInfo(), typeof(PackShootActivity.M2C_SHOOT_ACTIVITY_COMMON_SHOOT_INFO), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				M2C_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.AddFldInfo(field);
				M2C_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo;
		}
	}
}
