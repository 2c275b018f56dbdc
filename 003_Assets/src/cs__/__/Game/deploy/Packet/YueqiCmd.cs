/*
 * Describes the PackYueqi messages so that a PBBase serializer can handle them. Each class
 * implements PBBase.IPBData and pairs typed properties with a static GetPBMsgInfo that builds a
 * CPBMessageInfo once. That descriptor holds the package name, the message name, the class to
 * create, and one CPBFieldInfo per field with its tag number and wire type. Nested messages link
 * their descriptors together. So M2C_YUEQI_STRONG pulls in M2C_YUEQI_GET_CH_INFO, which pulls in
 * yueqi_xilian, which pulls in xilian_info, and the first call builds that whole chain. The two
 * C2M classes carry no fields, only their names.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackYueqi
{
	/// <summary>
	/// Leaf message with four scalar fields. It is used as the element type of
	/// yueqi_xilian.xilians.
	/// </summary>
	public class xilian_info : PBBase.IPBData
	{
		/// <summary>
		/// Per-class descriptor cache. It stays null until the first GetPBMsgInfo call and then
		/// keeps that same object.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// The value-type fields are nullable, so a field that was never assigned can be told apart
		/// from one set to zero.
		/// </summary>
		private int? _sort_id;
		private int? _quality;
		private string _effect_type;
		private float? _effect_value;
		public xilian_info()
		{
		}


		/// <summary>
		/// Builds the descriptor on the first call and returns the cached one after that. Fields
		/// are added in tag order 1 to 4, and AddFldInfoFinished is called only after the last
		/// AddFldInfo. A new field needs a new tag number and must be added before that call.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if( xilian_info.gs_PBMsgInfo == null )
			{
				xilian_info.gs_PBMsgInfo = new CPBMessageInfo();
				xilian_info.gs_PBMsgInfo.strPkgName = "PackYueqi";
				xilian_info.gs_PBMsgInfo.strMsgName = "xilian_info";
				xilian_info.gs_PBMsgInfo.tpCreateMsg = typeof(xilian_info);

				// Each scalar field passes false, false and null for the second to fourth
				// arguments. Its CLR type and PBMSG_DATATYPE must match the property, for example
				// typeof(int) with PBDT_INT32.
				CPBFieldInfo pBFieldInfo = new CPBFieldInfo( (int)(uint)(1), "sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				xilian_info.gs_PBMsgInfo.AddFldInfo( pBFieldInfo );
				pBFieldInfo = new CPBFieldInfo( (int)(uint)(2), "quality", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				xilian_info.gs_PBMsgInfo.AddFldInfo( pBFieldInfo );
				pBFieldInfo = new CPBFieldInfo( (int)(uint)(3), "effect_type", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false );
				xilian_info.gs_PBMsgInfo.AddFldInfo( pBFieldInfo );
				pBFieldInfo = new CPBFieldInfo( (int)(uint)(4), "effect_value", false, false, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false );
				xilian_info.gs_PBMsgInfo.AddFldInfo( pBFieldInfo );

				xilian_info.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return xilian_info.gs_PBMsgInfo;


		}

		/// <summary>
		/// Reading this before it is assigned throws InvalidOperationException, because the getter
		/// takes .Value of an empty nullable. The same holds for every int, float and bool property
		/// in these classes.
		/// </summary>
		public int sort_id
		{
			get
			{
				return _sort_id.Value;
			}

			set
			{
				_sort_id = value;
			}

		}

		public int quality
		{
			get
			{
				return _quality.Value;
			}

			set
			{
				_quality = value;
			}

		}

		/// <summary>
		/// Unlike the numeric properties, this returns null when unset instead of throwing.
		/// </summary>
		public string effect_type
		{
			get
			{
				return _effect_type;
			}

			set
			{
				_effect_type = value;
			}

		}

		public float effect_value
		{
			get
			{
				return _effect_value.Value;
			}

			set
			{
				_effect_value = value;
			}

		}



	}
	/// <summary>
	/// Message holding level data and a repeated list of xilian_info entries.
	/// </summary>
	public class yueqi_xilian : PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private int? _level;
		private int? _own;
		private List<xilian_info> _xilians;
		private int? _open_num;
		private bool? _is_full;
		public yueqi_xilian()
		{
		}


		public static CPBMessageInfo GetPBMsgInfo()
		{
			if( yueqi_xilian.gs_PBMsgInfo == null )
			{
				yueqi_xilian.gs_PBMsgInfo = new CPBMessageInfo();
				yueqi_xilian.gs_PBMsgInfo.strPkgName = "PackYueqi";
				yueqi_xilian.gs_PBMsgInfo.strMsgName = "yueqi_xilian";
				yueqi_xilian.gs_PBMsgInfo.tpCreateMsg = typeof(yueqi_xilian);

				CPBFieldInfo pBFieldInfo = new CPBFieldInfo( (int)(uint)(1), "level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				yueqi_xilian.gs_PBMsgInfo.AddFldInfo( pBFieldInfo );
				pBFieldInfo = new CPBFieldInfo( (int)(uint)(2), "own", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				yueqi_xilian.gs_PBMsgInfo.AddFldInfo( pBFieldInfo );
				// The repeated field passes true, true and the element's descriptor, where scalar
				// fields pass false, false and null. Calling xilian_info.GetPBMsgInfo here builds
				// that descriptor before this one is finished.
				pBFieldInfo = new CPBFieldInfo( (int)(uint)(3), "xilians", true, true, PackYueqi.xilian_info.GetPBMsgInfo(), typeof(List<xilian_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false );
				yueqi_xilian.gs_PBMsgInfo.AddFldInfo( pBFieldInfo );
				pBFieldInfo = new CPBFieldInfo( (int)(uint)(4), "open_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				yueqi_xilian.gs_PBMsgInfo.AddFldInfo( pBFieldInfo );
				pBFieldInfo = new CPBFieldInfo( (int)(uint)(5), "is_full", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false );
				yueqi_xilian.gs_PBMsgInfo.AddFldInfo( pBFieldInfo );

				yueqi_xilian.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return yueqi_xilian.gs_PBMsgInfo;


		}

		public int level
		{
			get
			{
				return _level.Value;
			}

			set
			{
				_level = value;
			}

		}

		public int own
		{
			get
			{
				return _own.Value;
			}

			set
			{
				_own = value;
			}

		}

		/// <summary>
		/// The constructor creates no list, so this is null until a list is assigned.
		/// </summary>
		public List<xilian_info> xilians
		{
			get
			{
				return _xilians;
			}

			set
			{
				_xilians = value;
			}

		}

		public int open_num
		{
			get
			{
				return _open_num.Value;
			}

			set
			{
				_open_num = value;
			}

		}

		public bool is_full
		{
			get
			{
				return _is_full.Value;
			}

			set
			{
				_is_full = value;
			}

		}



	}
	/// <summary>
	/// Message carrying level, star and exp plus a repeated list of yueqi_xilian. It is also
	/// embedded whole in M2C_YUEQI_STRONG.
	/// </summary>
	public class M2C_YUEQI_GET_CH_INFO : PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private int? _level;
		private int? _star;
		private int? _exp;
		private List<yueqi_xilian> _xilian;
		public M2C_YUEQI_GET_CH_INFO()
		{
		}


		public static CPBMessageInfo GetPBMsgInfo()
		{
			if( M2C_YUEQI_GET_CH_INFO.gs_PBMsgInfo == null )
			{
				M2C_YUEQI_GET_CH_INFO.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_YUEQI_GET_CH_INFO.gs_PBMsgInfo.strPkgName = "PackYueqi";
				M2C_YUEQI_GET_CH_INFO.gs_PBMsgInfo.strMsgName = "M2C_YUEQI_GET_CH_INFO";
				M2C_YUEQI_GET_CH_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_YUEQI_GET_CH_INFO);

				CPBFieldInfo pBFieldInfo = new CPBFieldInfo( (int)(uint)(1), "level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				M2C_YUEQI_GET_CH_INFO.gs_PBMsgInfo.AddFldInfo( pBFieldInfo );
				pBFieldInfo = new CPBFieldInfo( (int)(uint)(2), "star", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				M2C_YUEQI_GET_CH_INFO.gs_PBMsgInfo.AddFldInfo( pBFieldInfo );
				pBFieldInfo = new CPBFieldInfo( (int)(uint)(3), "exp", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				M2C_YUEQI_GET_CH_INFO.gs_PBMsgInfo.AddFldInfo( pBFieldInfo );
				// This descriptor depends on yueqi_xilian, which in turn depends on xilian_info.
				// Building this one therefore builds three descriptors in all.
				pBFieldInfo = new CPBFieldInfo( (int)(uint)(4), "xilian", true, true, PackYueqi.yueqi_xilian.GetPBMsgInfo(), typeof(List<yueqi_xilian>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false );
				M2C_YUEQI_GET_CH_INFO.gs_PBMsgInfo.AddFldInfo( pBFieldInfo );

				M2C_YUEQI_GET_CH_INFO.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_YUEQI_GET_CH_INFO.gs_PBMsgInfo;


		}

		public int level
		{
			get
			{
				return _level.Value;
			}

			set
			{
				_level = value;
			}

		}

		public int star
		{
			get
			{
				return _star.Value;
			}

			set
			{
				_star = value;
			}

		}

		public int exp
		{
			get
			{
				return _exp.Value;
			}

			set
			{
				_exp = value;
			}

		}

		/// <summary>
		/// Null until assigned, like yueqi_xilian.xilians.
		/// </summary>
		public List<yueqi_xilian> xilian
		{
			get
			{
				return _xilian;
			}

			set
			{
				_xilian = value;
			}

		}



	}
	/// <summary>
	/// Request message with no fields, so its descriptor holds only the package name, message name
	/// and type.
	/// </summary>
	public class C2M_YUEQI_STRONG : PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		public C2M_YUEQI_STRONG()
		{
		}


		public static CPBMessageInfo GetPBMsgInfo()
		{
			if( C2M_YUEQI_STRONG.gs_PBMsgInfo == null )
			{
				C2M_YUEQI_STRONG.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_YUEQI_STRONG.gs_PBMsgInfo.strPkgName = "PackYueqi";
				C2M_YUEQI_STRONG.gs_PBMsgInfo.strMsgName = "C2M_YUEQI_STRONG";
				C2M_YUEQI_STRONG.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_YUEQI_STRONG);

				// AddFldInfoFinished is still called even though no fields were added.
				C2M_YUEQI_STRONG.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_YUEQI_STRONG.gs_PBMsgInfo;


		}



	}
	/// <summary>
	/// Message wrapping one M2C_YUEQI_GET_CH_INFO plus a bool flag.
	/// </summary>
	public class M2C_YUEQI_STRONG : PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private M2C_YUEQI_GET_CH_INFO _yueqi;
		private bool? _is_ok;
		public M2C_YUEQI_STRONG()
		{
		}


		public static CPBMessageInfo GetPBMsgInfo()
		{
			if( M2C_YUEQI_STRONG.gs_PBMsgInfo == null )
			{
				M2C_YUEQI_STRONG.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_YUEQI_STRONG.gs_PBMsgInfo.strPkgName = "PackYueqi";
				M2C_YUEQI_STRONG.gs_PBMsgInfo.strMsgName = "M2C_YUEQI_STRONG";
				M2C_YUEQI_STRONG.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_YUEQI_STRONG);

				// A single embedded message passes false, false like a scalar, but still supplies
				// the nested descriptor and PBDT_MESSAGE.
				CPBFieldInfo pBFieldInfo = new CPBFieldInfo( (int)(uint)(1), "yueqi", false, false, PackYueqi.M2C_YUEQI_GET_CH_INFO.GetPBMsgInfo(), typeof(M2C_YUEQI_GET_CH_INFO), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false );
				M2C_YUEQI_STRONG.gs_PBMsgInfo.AddFldInfo( pBFieldInfo );
				pBFieldInfo = new CPBFieldInfo( (int)(uint)(2), "is_ok", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false );
				M2C_YUEQI_STRONG.gs_PBMsgInfo.AddFldInfo( pBFieldInfo );

				M2C_YUEQI_STRONG.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_YUEQI_STRONG.gs_PBMsgInfo;


		}

		/// <summary>
		/// Holds a reference to the nested message and returns null when it was never set.
		/// </summary>
		public M2C_YUEQI_GET_CH_INFO yueqi
		{
			get
			{
				return _yueqi;
			}

			set
			{
				_yueqi = value;
			}

		}

		/// <summary>
		/// Throws InvalidOperationException if read before it is set, since the getter takes
		/// .Value.
		/// </summary>
		public bool is_ok
		{
			get
			{
				return _is_ok.Value;
			}

			set
			{
				_is_ok = value;
			}

		}



	}
	/// <summary>
	/// Another request message with no fields, built the same way as C2M_YUEQI_STRONG.
	/// </summary>
	public class C2M_YUEQI_UPGRADE : PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		public C2M_YUEQI_UPGRADE()
		{
		}


		public static CPBMessageInfo GetPBMsgInfo()
		{
			if( C2M_YUEQI_UPGRADE.gs_PBMsgInfo == null )
			{
				C2M_YUEQI_UPGRADE.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_YUEQI_UPGRADE.gs_PBMsgInfo.strPkgName = "PackYueqi";
				C2M_YUEQI_UPGRADE.gs_PBMsgInfo.strMsgName = "C2M_YUEQI_UPGRADE";
				C2M_YUEQI_UPGRADE.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_YUEQI_UPGRADE);

				// As in C2M_YUEQI_STRONG, the descriptor is closed without any field entries.
				C2M_YUEQI_UPGRADE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_YUEQI_UPGRADE.gs_PBMsgInfo;


		}



	}
}
