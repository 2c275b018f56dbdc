/*
 * Holds the four values of one shoot request in package PackShootActivity and describes them for
 * the PBBase message layer. Each value sits in a nullable backing field. On its first call,
 * GetPBMsgInfo builds a static descriptor that maps field numbers 1 to 4 to the property names and
 * wire types, and later calls return that same object. The descriptor also records the class type
 * in tpCreateMsg; the class has a public parameterless constructor.
 */
using PBBase;
namespace PackShootActivity
{
	// tags: CS2TS_FILE PackShootActivity.C2M_SHOOT_ACTIVITY_COMMON_SHOOT
	public class C2M_SHOOT_ACTIVITY_COMMON_SHOOT : PBBase.IPBData
	{
		#region Property Definition //inserted by PBLIB
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<int> _act_type;
		public int act_type {
			// Reading act_type, id or bullet_type before it has been set calls Value on an empty
			// Nullable and throws InvalidOperationException.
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
		
		private System.Nullable<int> _param;
		/// <summary>
		/// param is the only member exposed as a nullable, so callers can leave it unset and read
		/// null instead of getting an exception.
		/// </summary>
		public System.Nullable<int> param {
			get { return this._param; }
			set { this._param = value; }
		}
		#endregion Protocol Property Definition
		public C2M_SHOOT_ACTIVITY_COMMON_SHOOT()
		{
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo == null) {
				C2M_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2M_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.strPkgName = "PackShootActivity";
				C2M_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.strMsgName = "C2M_SHOOT_ACTIVITY_COMMON_SHOOT";
				C2M_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHOOT_ACTIVITY_COMMON_SHOOT);
				PBBase.CPBFieldInfo field = null;
				field = new PBBase.CPBFieldInfo(1, "act_type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				C2M_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.AddFldInfo(field);
				field = new PBBase.CPBFieldInfo(2, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				C2M_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.AddFldInfo(field);
				field = new PBBase.CPBFieldInfo(3, "bullet_type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				C2M_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.AddFldInfo(field);
				// The fourth constructor argument is true only for param, the member that may stay
				// null; the other three fields pass false there.
				field = new PBBase.CPBFieldInfo(4, "param", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				C2M_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.AddFldInfo(field);
				// AddFldInfoFinished comes after every AddFldInfo call, once the field list is
				// complete, and runs only inside the null check.
				C2M_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_SHOOT_ACTIVITY_COMMON_SHOOT.gs_PBMsgInfo;
		}
	}
}
