#pragma warning disable 1591

namespace PackGuoShi
{
	using System.Collections.Generic;
	using scg = global::System.Collections.Generic;

	public class one_guoshi : PBBase.IPBData 
	{
		/// <summary>
		/// Static, so one description is shared by every one_guoshi instance; it stays null until
		/// the first GetPBMsgInfo call.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// Nullable backing field: null means never assigned, which the getter below does not
		/// tolerate.
		/// </summary>
		private int? _level;
		private int? _guoshi_type;
		private int? _score;

		public one_guoshi()
		{
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Only the first call builds the description; later calls return the cached object.
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(one_guoshi);
				gs_PBMsgInfo.strMsgName = "one_guoshi"; gs_PBMsgInfo.strPkgName = "PackGuoShi";
				// Arguments are field number 1, field name, two flags that are false for every
				// scalar here, null nested info because an int32 is not a message, CLR type int
				// and wire type PBDT_INT32.
				PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(2, "guoshi_type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(3, "score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Every message type here ends registration with this call, even C2M_GUOSHI_INFO,
				// which adds no fields.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		#region Properties
		public int level
		{
			get
			{
				// Value throws InvalidOperationException when _level is still null, that is, when
				// level was never set.
				return _level.Value;
			}
			set
			{
				_level = value;
			}
		}
		
		
		public int guoshi_type
		{
			get
			{
				return _guoshi_type.Value;
			}
			set
			{
				_guoshi_type = value;
			}
		}
		
		
		public int score
		{
			get
			{
				return _score.Value;
			}
			set
			{
				_score = value;
			}
		}
		
		#endregion
		
	}

	public class M2C_GUOSHI_INFO : PBBase.IPBData 
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		public M2C_GUOSHI_INFO()
		{
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GUOSHI_INFO);
				gs_PBMsgInfo.strMsgName = "M2C_GUOSHI_INFO"; gs_PBMsgInfo.strPkgName = "PackGuoShi";
				// The list field passes true for both flags that are false on scalar fields, and
				// gets the element description from one_guoshi.GetPBMsgInfo(), which builds it if
				// needed; the CLR type is List<one_guoshi>.
				PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "guoshis", true, true,   one_guoshi.GetPBMsgInfo() , typeof(List<one_guoshi>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		#region Properties
		/// <summary>
		/// Auto-property with no initializer, so it is null until assigned.
		/// </summary>
		public List<one_guoshi> guoshis
		{
			get;
			set;
		}
		
		#endregion
		
	}

	public class C2M_GUOSHI_INFO : PBBase.IPBData 
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		public C2M_GUOSHI_INFO()
		{
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GUOSHI_INFO);
				gs_PBMsgInfo.strMsgName = "C2M_GUOSHI_INFO"; gs_PBMsgInfo.strPkgName = "PackGuoShi";
				// No AddFldInfo calls come before this, so the description has an empty field
				// list.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		#region Properties
		#endregion
		
	}

	public class C2M_GUOSHI_INJECT : PBBase.IPBData 
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// Same nullable rule as one_guoshi: each getter throws until its field is set.
		/// </summary>
		private int? _guoshi_type;
		private int? _blood_num;

		public C2M_GUOSHI_INJECT()
		{
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GUOSHI_INJECT);
				gs_PBMsgInfo.strMsgName = "C2M_GUOSHI_INJECT"; gs_PBMsgInfo.strPkgName = "PackGuoShi";
				PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "guoshi_type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(2, "blood_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		#region Properties
		public int guoshi_type
		{
			get
			{
				return _guoshi_type.Value;
			}
			set
			{
				_guoshi_type = value;
			}
		}
		
		
		public int blood_num
		{
			get
			{
				// Throws InvalidOperationException if blood_num was never assigned.
				return _blood_num.Value;
			}
			set
			{
				_blood_num = value;
			}
		}
		
		#endregion
		
	}

	public class M2C_GUOSHI_INJECT : PBBase.IPBData 
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		public M2C_GUOSHI_INJECT()
		{
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GUOSHI_INJECT);
				gs_PBMsgInfo.strMsgName = "M2C_GUOSHI_INJECT"; gs_PBMsgInfo.strPkgName = "PackGuoShi";
				// A single nested one_guoshi: both flags false and CLR type one_guoshi, unlike the
				// list field in M2C_GUOSHI_INFO.
				PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "guoshi",false, false,  one_guoshi.GetPBMsgInfo(), typeof(one_guoshi), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		#region Properties
		/// <summary>
		/// Null until assigned.
		/// </summary>
		public one_guoshi guoshi
		{
			get;
			set;
		}
		
		#endregion
		
	}

	public class C2M_GUOSHI_UP_LEVEL : PBBase.IPBData 
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		private int? _guoshi_type;

		public C2M_GUOSHI_UP_LEVEL()
		{
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GUOSHI_UP_LEVEL);
				gs_PBMsgInfo.strMsgName = "C2M_GUOSHI_UP_LEVEL"; gs_PBMsgInfo.strPkgName = "PackGuoShi";
				// The only field, number 1, an int32 with no nested description.
				PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "guoshi_type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		#region Properties
		public int guoshi_type
		{
			get
			{
				// Throws InvalidOperationException if guoshi_type was never assigned.
				return _guoshi_type.Value;
			}
			set
			{
				_guoshi_type = value;
			}
		}
		#endregion
		
	}

	public class M2C_GUOSHI_UP_LEVEL : PBBase.IPBData 
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		public M2C_GUOSHI_UP_LEVEL()
		{
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GUOSHI_UP_LEVEL);
				gs_PBMsgInfo.strMsgName = "M2C_GUOSHI_UP_LEVEL"; gs_PBMsgInfo.strPkgName = "PackGuoShi";
				// Same field shape as M2C_GUOSHI_INJECT: one nested one_guoshi under number 1.
				PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "guoshi",false, false,  one_guoshi.GetPBMsgInfo(), typeof(one_guoshi), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		#region Properties
		/// <summary>
		/// Null until assigned.
		/// </summary>
		public one_guoshi guoshi
		{
			get;
			set;
		}
		
		#endregion
		
	}
}
