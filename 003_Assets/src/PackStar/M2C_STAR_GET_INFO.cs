/*
 * Describes a PackStar response of four ints: id, star_num, gx_id and gx_level. Each property
 * stores into its own int? field. GetPBMsgInfo registers all four in that order, numbered 1 to 4,
 * then caches the finished info in gs_PBMsgInfo.
 */
using PBBase;

namespace PackStar
{
	public class M2C_STAR_GET_INFO : PBBase.IPBData
	{
		/// <summary>
		/// Like the other three properties, the getter unwraps an int? with Value. Reading a field
		/// that was never set throws InvalidOperationException rather than returning 0.
		/// </summary>
		public int id
		{
			get
			{
				return this._id.Value;
			}
			set
			{
				this._id = new int?(value);
			}
		}

		public int star_num
		{
			get
			{
				return this._star_num.Value;
			}
			set
			{
				this._star_num = new int?(value);
			}
		}

		public int gx_id
		{
			get
			{
				return this._gx_id.Value;
			}
			set
			{
				this._gx_id = new int?(value);
			}
		}

		public int gx_level
		{
			get
			{
				return this._gx_level.Value;
			}
			set
			{
				this._gx_level = new int?(value);
			}
		}

		public M2C_STAR_GET_INFO()
		{
		}

		/// <summary>
		/// All four field entries pass the same flags and type arguments. Only the number and name
		/// differ, and they follow the order in which the properties are declared.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_STAR_GET_INFO.gs_PBMsgInfo == null)
			{
				M2C_STAR_GET_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				M2C_STAR_GET_INFO.gs_PBMsgInfo.strPkgName = "PackStar";
				M2C_STAR_GET_INFO.gs_PBMsgInfo.strMsgName = "M2C_STAR_GET_INFO";
				PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(1, "id", false, false, null, typeof(int), 12, false, false);
				M2C_STAR_GET_INFO.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				PBBase.CPBFieldInfo fieldInfo2 = new PBBase.CPBFieldInfo(2, "star_num", false, false, null, typeof(int), 12, false, false);
				M2C_STAR_GET_INFO.gs_PBMsgInfo.AddFldInfo(fieldInfo2);
				PBBase.CPBFieldInfo fieldInfo3 = new PBBase.CPBFieldInfo(3, "gx_id", false, false, null, typeof(int), 12, false, false);
				M2C_STAR_GET_INFO.gs_PBMsgInfo.AddFldInfo(fieldInfo3);
				PBBase.CPBFieldInfo fieldInfo4 = new PBBase.CPBFieldInfo(4, "gx_level", false, false, null, typeof(int), 12, false, false);
				M2C_STAR_GET_INFO.gs_PBMsgInfo.AddFldInfo(fieldInfo4);
				M2C_STAR_GET_INFO.gs_PBMsgInfo.AddFldInfoFinished();
				M2C_STAR_GET_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_STAR_GET_INFO);
			}
			return M2C_STAR_GET_INFO.gs_PBMsgInfo;
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// A null here marks a field that has not been assigned. Setting it through the property
		/// always stores a non-null value.
		/// </summary>
		private int? _id;

		private int? _star_num;

		private int? _gx_id;

		private int? _gx_level;
	}
}
