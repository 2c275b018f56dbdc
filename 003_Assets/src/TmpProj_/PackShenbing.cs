/*
 * Declares the PackShenbing message classes for the PBBase library, each with a CPBMessageInfo
 * that GetPBMsgInfo builds once and caches, plus properties over nullable backing fields.
 * element_power holds three ints; shenbing_info holds ints, a list of element_power, two optional
 * bools and a string; C2M_SHENBING_GET declares no fields; M2C_SHENBING_GET holds a list of
 * shenbing_info. Metadata builds chain through the nesting: the first
 * M2C_SHENBING_GET.GetPBMsgInfo call builds shenbing_info's, which builds element_power's. Int
 * getters throw when unset, while list, bool? and string getters return null.
 */
using System;
using System.Collections.Generic;

using pbc = global::PBBase;
namespace PackShenbing
{
	//====== element_power ======
	public class element_power : pbc::IPBData
	{
		/// <summary>
		/// Cached after the first GetPBMsgInfo call; every later call returns this same object
		/// without rebuilding it.
		/// </summary>
		static pbc::CPBMessageInfo gs_PBMsgInfo;
		public static pbc::CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
			  gs_PBMsgInfo = new pbc::CPBMessageInfo();
			  gs_PBMsgInfo.strMsgName = "element_power";
			  gs_PBMsgInfo.strPkgName = "PackShenbing";

			  gs_PBMsgInfo.tpCreateMsg = typeof(global::PackShenbing.element_power);
			  {
				// Tags 1 to 3 are paired with element, star and exp in that order, each registered
				// as a non-repeated int32.
				var fldInfo = new pbc::CPBFieldInfo(1, "element", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
			  }

			  {
				var fldInfo = new pbc::CPBFieldInfo(2, "star", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
			  }

			  {
				var fldInfo = new pbc::CPBFieldInfo(3, "exp", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
			  }

			  gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		private int? _element = null;
		public int element
		{
		  get
		  {
				// Calls .Value on an int? that starts null, so reading element before setting it
				// throws InvalidOperationException; after element = 3 the getter returns 3.
				return _element.Value;
		  }
		  set { _element = value; }
		}

		private int? _star = null;
		public int star
		{
		  get
		  {
				return _star.Value;
		  }
		  set { _star = value; }
		}

		private int? _exp = null;
		public int exp
		{
		  get
		  {
				return _exp.Value;
		  }
		  set { _exp = value; }
		}

	}

	//====== shenbing_info ======
	public class shenbing_info : pbc::IPBData
	{
		static pbc::CPBMessageInfo gs_PBMsgInfo;
		public static pbc::CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
			  gs_PBMsgInfo = new pbc::CPBMessageInfo();
			  gs_PBMsgInfo.strMsgName = "shenbing_info";
			  gs_PBMsgInfo.strPkgName = "PackShenbing";

			  gs_PBMsgInfo.tpCreateMsg = typeof(global::PackShenbing.shenbing_info);
			  {
				var fldInfo = new pbc::CPBFieldInfo(1, "sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
			  }

			  {
				// Repeated message field at tag 2; element_power.GetPBMsgInfo() is called here, so
				// element_power's cached metadata exists once this build finishes.
				var fldInfo = new pbc::CPBFieldInfo(2, "elements", true, true, global::PackShenbing.element_power.GetPBMsgInfo(), typeof(List<global::PackShenbing.element_power>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
			  }

			  {
				var fldInfo = new pbc::CPBFieldInfo(3, "level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
			  }

			  {
				// Bool field registered with the first flag false and the second true, a
				// combination none of the int fields use; the property below is bool?, so an unset
				// value reads as null rather than false.
				var fldInfo = new pbc::CPBFieldInfo(4, "tunshi", false, true, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
			  }

			  {
				var fldInfo = new pbc::CPBFieldInfo(5, "name", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
			  }

			  {
				var fldInfo = new pbc::CPBFieldInfo(6, "ts_close", false, true, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
			  }

			  gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		private int? _sort_id = null;
		public int sort_id
		{
		  get
		  {
				return _sort_id.Value;
		  }
		  set { _sort_id = value; }
		}

		private List<global::PackShenbing.element_power> _elements = null;
		public List<global::PackShenbing.element_power> elements
		{
		  get
		  {
				return _elements;
		  }
		  set { _elements = value; }
		}

		private int? _level = null;
		public int level
		{
		  get
		  {
				return _level.Value;
		  }
		  set { _level = value; }
		}

		private bool? _tunshi = null;
		public bool? tunshi
		{
		  get
		  {
				return _tunshi;
		  }
		  set { _tunshi = value; }
		}

		/// <summary>
		/// An unset name reads as null; nothing substitutes an empty string.
		/// </summary>
		private string _name = null;
		public string name
		{
		  get
		  {
				return _name;
		  }
		  set { _name = value; }
		}

		private bool? _ts_close = null;
		public bool? ts_close
		{
		  get
		  {
				return _ts_close;
		  }
		  set { _ts_close = value; }
		}

	}

	//====== C2M_SHENBING_GET ======
	public class C2M_SHENBING_GET : pbc::IPBData
	{
		static pbc::CPBMessageInfo gs_PBMsgInfo;
		public static pbc::CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
			  gs_PBMsgInfo = new pbc::CPBMessageInfo();
			  gs_PBMsgInfo.strMsgName = "C2M_SHENBING_GET";
			  gs_PBMsgInfo.strPkgName = "PackShenbing";

			  gs_PBMsgInfo.tpCreateMsg = typeof(global::PackShenbing.C2M_SHENBING_GET);
			  // No AddFldInfo calls precede this, so the message is finished with zero fields and
			  // the class exposes no properties.
			  gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

	}

	//====== M2C_SHENBING_GET ======
	public class M2C_SHENBING_GET : pbc::IPBData
	{
		static pbc::CPBMessageInfo gs_PBMsgInfo;
		public static pbc::CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
			  gs_PBMsgInfo = new pbc::CPBMessageInfo();
			  gs_PBMsgInfo.strMsgName = "M2C_SHENBING_GET";
			  gs_PBMsgInfo.strPkgName = "PackShenbing";

			  gs_PBMsgInfo.tpCreateMsg = typeof(global::PackShenbing.M2C_SHENBING_GET);
			  {
				// Tag 1 holds the repeated shenbing_info list; building this metadata triggers
				// shenbing_info's build and, through it, element_power's.
				var fldInfo = new pbc::CPBFieldInfo(1, "shenbing", true, true, global::PackShenbing.shenbing_info.GetPBMsgInfo(), typeof(List<global::PackShenbing.shenbing_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
			  }

			  gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// Returns null, not an empty list, until a list is assigned.
		/// </summary>
		private List<global::PackShenbing.shenbing_info> _shenbing = null;
		public List<global::PackShenbing.shenbing_info> shenbing
		{
		  get
		  {
				return _shenbing;
		  }
		  set { _shenbing = value; }
		}

	}

}
