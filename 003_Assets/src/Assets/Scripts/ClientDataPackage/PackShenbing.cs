/*
 * Defines message classes for the PackShenbing package, each with a lazily built static
 * CPBMessageInfo that lists the class's fields by number, name, CLR type and wire data type.
 * xilian_info is the shared record type: M2C_SHENBING_XILIAN_GET and M2C_SHENBING_XILIAN each
 * carry a list of it, and it in turn nests xilian_effects, so building one descriptor also builds
 * the descriptors it refers to. The int fields are kept as nullable backing fields, so a property
 * that was never assigned throws when read instead of returning zero.
 */
using System      ;
using System.Collections.Generic;
using PBBase      ;

namespace PackShenbing
{
	//ŤőÜŤīŤĮŚśĚ°
	public class xilian_info : IPBData
	{
		/// <summary>
		/// Cached descriptor for this class, null until the first GetPBMsgInfo call builds it; each
		/// class keeps its own copy.
		/// </summary>
		static CPBMessageInfo gs_PBMsgInfo = null;

		/// <summary>
		/// Nullable so an unset value can be told apart from zero; the public property exposes it
		/// as a plain int.
		/// </summary>
		private System.Nullable<int> _sort_id;
		private xilian_effects _addi_effect;
		private List<xilian_effects> _chaos_effects;
		private List<xilian_effects> _save_effects;

		//šńś‚īęŚŹ
		public xilian_info(){}
		
		/// <summary>
		/// Builds the descriptor on the first call and returns the cached one afterwards. Fields
		/// are added in order 1 to 4; the nested xilian_effects descriptor is fetched first and
		/// passed in for each message-typed field.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo          = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShenbing";
				gs_PBMsgInfo.strMsgName = "xilian_info";

				CPBFieldInfo PBFieldInfo = null;
				
				PBFieldInfo = new CPBFieldInfo((int)1, "sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(PBFieldInfo);

				PBFieldInfo = new CPBFieldInfo((int)2, "addi_effect", false, false, xilian_effects.GetPBMsgInfo(), typeof(xilian_effects), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
				
				// The two list fields pass true for both flags after the name and are typed as
				// List, while the single fields pass false.
				PBFieldInfo = new CPBFieldInfo((int)3, "chaos_effects", true, true, xilian_effects.GetPBMsgInfo(), typeof(List<xilian_effects>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
				
				PBFieldInfo = new CPBFieldInfo((int)4, "save_effects", true, true, xilian_effects.GetPBMsgInfo(), typeof(List<xilian_effects>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
				
				
				// The creatable type is set and AddFldInfoFinished is called only after every
				// AddFldInfo call, so these two steps stay last when fields are added.
				gs_PBMsgInfo.tpCreateMsg       = typeof(xilian_info);					
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		//Śąõ
		public int sort_id
		{
			// Reading Value on an unassigned nullable throws InvalidOperationException, so sort_id
			// must be set before it is read.
			get { return _sort_id.Value; }
			set { _sort_id = value; }
		}
		
		//Ś§Ě?
		public xilian_effects addi_effect
		{
			get { return _addi_effect; }
			set { _addi_effect = value; }
		}

		
		//śķÁ
		public List<xilian_effects> chaos_effects
		{
			// Starts as null, not an empty list; the setter stores the given list reference as is.
			get { return _chaos_effects; }
			set { _chaos_effects = value; }
		}

		
		//šŅŚ≠Ę
		public List<xilian_effects> save_effects
		{
			get { return _save_effects; }
			set { _save_effects = value; }
		}

		
	}
	
	//śƶąŤĮŚśĚ°
	public class C2M_SHENBING_XILIAN_GET : IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo = null;
		
		
		
		//šńś‚īęŚŹ
		public C2M_SHENBING_XILIAN_GET(){}
		
		/// <summary>
		/// Makes no AddFldInfo calls, so this descriptor carries only the package name, the message
		/// name and the type to create.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo          = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShenbing";
				gs_PBMsgInfo.strMsgName = "C2M_SHENBING_XILIAN_GET";
				
				
				gs_PBMsgInfo.tpCreateMsg       = typeof(C2M_SHENBING_XILIAN_GET);					
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
	}
	
	//śĮĒÁĹ™śõįŤīŤĮŚśĚ°
	public class M2C_SHENBING_XILIAN_GET : IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo = null;

		private List<xilian_info> _xilians;

		//šńś‚īęŚŹ
		public M2C_SHENBING_XILIAN_GET(){}
		
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo          = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShenbing";
				gs_PBMsgInfo.strMsgName = "M2C_SHENBING_XILIAN_GET";

				CPBFieldInfo PBFieldInfo = null;
				
				// Calling xilian_info.GetPBMsgInfo here also builds the xilian_effects descriptor
				// through it, so one call fills the whole chain of caches.
				PBFieldInfo = new CPBFieldInfo((int)1, "xilians", true, true, xilian_info.GetPBMsgInfo(), typeof(List<xilian_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
				
				
				gs_PBMsgInfo.tpCreateMsg       = typeof(M2C_SHENBING_XILIAN_GET);					
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		//śČÄśúČťúÄŤ¶ĀŚł¶šłäŚľĻÁ™óšŅ°śĀĮšľ†ŤĺďŤīŤĮŚśĚ°
		public List<xilian_info> xilians
		{
			// Null until assigned, like the other list properties in this file.
			get { return _xilians; }
			set { _xilians = value; }
		}

		
	}
	
	//ÁĻõŤįćŤĮŚśĚ°
	public class C2M_SHENBING_XILIAN : IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo = null;

		private System.Nullable<int> _sort_id;
		private System.Nullable<int> _gold_num;

		//šńś‚īęŚŹ
		public C2M_SHENBING_XILIAN(){}
		
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo          = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShenbing";
				gs_PBMsgInfo.strMsgName = "C2M_SHENBING_XILIAN";

				CPBFieldInfo PBFieldInfo = null;
				
				// sort_id is field 1 and gold_num field 2; both are INT32 with no nested
				// descriptor.
				PBFieldInfo = new CPBFieldInfo((int)1, "sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
				
				PBFieldInfo = new CPBFieldInfo((int)2, "gold_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
				
				
				gs_PBMsgInfo.tpCreateMsg       = typeof(C2M_SHENBING_XILIAN);					
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		//śŹíťôÜŚ§ö?
		public int sort_id
		{
			get { return _sort_id.Value; }
			set { _sort_id = value; }
		}
		
		//Ť¶ĀŚłĀŚłĀśēįťáè
		public int gold_num
		{
			// Throws when gold_num was never assigned, as with every nullable-backed property
			// here.
			get { return _gold_num.Value; }
			set { _gold_num = value; }
		}

		
	}
	
	//ÁĻõŤįćŤĮŚśĚ°
	public class M2C_SHENBING_XILIAN : IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo = null;

		private System.Nullable<int> _sort_id;
		private List<xilian_info> _xilians;
		private System.Nullable<int> _err_id;

		//šńś‚īęŚŹ
		public M2C_SHENBING_XILIAN(){}
		
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo          = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShenbing";
				gs_PBMsgInfo.strMsgName = "M2C_SHENBING_XILIAN";

				CPBFieldInfo PBFieldInfo = null;
				
				// sort_id, the xilians list and err_id take field numbers 1, 2 and 3 in that
				// order.
				PBFieldInfo = new CPBFieldInfo((int)1, "sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
				
				PBFieldInfo = new CPBFieldInfo((int)2, "xilians", true, true, xilian_info.GetPBMsgInfo(), typeof(List<xilian_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
				
				PBFieldInfo = new CPBFieldInfo((int)3, "err_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
				
				
				gs_PBMsgInfo.tpCreateMsg       = typeof(M2C_SHENBING_XILIAN);					
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		//Śąõ
		public int sort_id
		{
			get { return _sort_id.Value; }
			set { _sort_id = value; }
		}
		
		//śĮĒÁĹ™śõįŤīŤĮŚśĚ°
		public List<xilian_info> xilians
		{
			get { return _xilians; }
			set { _xilians = value; }
		}

		
		//ťĒôŤĮĮÁ†?
		public int err_id
		{
			// err_id has no default: reading it on a reply where it was not set throws.
			get { return _err_id.Value; }
			set { _err_id = value; }
		}

		
	}
	
	//Á°ģŤģ§ŚĹďŚČćśĖįŤīŤĮŚśĚ°
	public class C2M_SHENBING_XILINA_CONFIRM : IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo = null;

		private System.Nullable<int> _sort_id;
		private System.Nullable<int> _order_by;

		//šńś‚īęŚŹ
		public C2M_SHENBING_XILINA_CONFIRM(){}
		
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo          = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShenbing";
				// The message name string is the class name exactly as spelled.
				gs_PBMsgInfo.strMsgName = "C2M_SHENBING_XILINA_CONFIRM";

				CPBFieldInfo PBFieldInfo = null;
				
				PBFieldInfo = new CPBFieldInfo((int)1, "sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
				
				// order_by is field 2, an INT32 next to sort_id as field 1.
				PBFieldInfo = new CPBFieldInfo((int)2, "order_by", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
				
				
				gs_PBMsgInfo.tpCreateMsg       = typeof(C2M_SHENBING_XILINA_CONFIRM);					
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		//Śąõ
		public int sort_id
		{
			get { return _sort_id.Value; }
			set { _sort_id = value; }
		}
		
		//śĖįŤīŤĮŚporder_by 0šļļŚŹ£ÁöĄ 1Á¨¨ŚŹĎśŹíŤĮ∑Ś§ö?
		public int order_by
		{
			// Throws InvalidOperationException when order_by was not assigned before the read.
			get { return _order_by.Value; }
			set { _order_by = value; }
		}

		
	}
}
