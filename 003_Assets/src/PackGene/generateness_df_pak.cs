/*
 * Defines seven message classes in the game_gene_df_pak package, each holding one or two int or
 * bool values and exposing a lazily built CPBMessageInfo that describes its type, name and fields.
 * Values live in nullable backing fields, which lets an unset field be told apart from one set to
 * zero or false, while the public properties expose plain values. GetPBMsgInfo fills in the
 * metadata on its first call by adding field descriptors in field-number order and then calling
 * AddFldInfoFinished. Later calls return the cached object.
 */
using PBBase;

namespace PackGene
{
	public class M2C_GENE_CHONGZU_CONFIRM : IPBData
	{
		/// <summary>
		/// This is shared by every instance of the class and stays null until the first
		/// GetPBMsgInfo call fills it.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Null means the field was never assigned, and the property setter is the only code in
		/// this class that gives it a value.
		/// </summary>
		private int? _ch_gene_id;
		private bool? _is_confirm;
		public int ch_gene_id
		{
			// Reading this before any assignment throws InvalidOperationException, because
			// Nullable<int>.Value has nothing to return, so callers must set or receive the field
			// first.
			get
			{
				return this._ch_gene_id.Value;
			}
			set
			{
				// Wrapping the value in a new int? marks the field as present, so assigning 0
				// still counts as set, unlike the null initial state.
				this._ch_gene_id = new int?(value);
			}
		}
		public bool is_confirm
		{
			get
			{
				// Same rule as ch_gene_id: reading an is_confirm that was never set throws rather
				// than yielding false.
				return this._is_confirm.Value;
			}
			set
			{
				this._is_confirm = new bool?(value);
			}
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// The metadata is built only while the cached reference is null, so every later call
			// returns the same object and any descriptor change here affects all users of this
			// message type.
			if (M2C_GENE_CHONGZU_CONFIRM.gs_PBMsgInfo == null)
			{
                M2C_GENE_CHONGZU_CONFIRM.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_GENE_CHONGZU_CONFIRM.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GENE_CHONGZU_CONFIRM);
				M2C_GENE_CHONGZU_CONFIRM.gs_PBMsgInfo.strMsgName = "M2C_GENE_CHONGZU_CONFIRM";
				M2C_GENE_CHONGZU_CONFIRM.gs_PBMsgInfo.strPkgName = "game_gene_df_pak";
				// The arguments are field number 1, the name ch_gene_id, four false flags, a null
				// slot, the CLR type int and code 12. Every field in this file uses this shape,
				// with only the number, name, type and code changing.
				CPBFieldInfo field = new CPBFieldInfo(1, "ch_gene_id", false, false, null, typeof(int), 12, false, false);
                M2C_GENE_CHONGZU_CONFIRM.gs_PBMsgInfo.AddFldInfo(field);
				// Field 2 is the bool, so it pairs typeof(bool) with code 17 instead of the code
				// 12 that every int field in this file uses.
				field = new CPBFieldInfo(2, "is_confirm", false, false, null, typeof(bool), 17, false, false);
                M2C_GENE_CHONGZU_CONFIRM.gs_PBMsgInfo.AddFldInfo(field);
                // This must come after every AddFldInfo call for the message, since it is the step
                // that ends the field list.
                M2C_GENE_CHONGZU_CONFIRM.gs_PBMsgInfo.AddFldInfoFinished();
			}
            return M2C_GENE_CHONGZU_CONFIRM.gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// A single-field message carrying only pos, with the same layout as M2C_GENE_XIEDAI_OPEN
	/// below, differing only in class and message name.
	/// </summary>
	public class C2M_GENE_XIEDAI_OPEN : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private int? _pos;
		public int pos
		{
			get
			{
				return this._pos.Value;
			}
			set
			{
				this._pos = new int?(value);
			}
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_GENE_XIEDAI_OPEN.gs_PBMsgInfo == null)
			{
                C2M_GENE_XIEDAI_OPEN.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_GENE_XIEDAI_OPEN.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GENE_XIEDAI_OPEN);
				C2M_GENE_XIEDAI_OPEN.gs_PBMsgInfo.strMsgName = "C2M_GENE_XIEDAI_OPEN";
				C2M_GENE_XIEDAI_OPEN.gs_PBMsgInfo.strPkgName = "game_gene_df_pak";
				// pos is registered as field number 1, and its name here matches the property it
				// describes.
				CPBFieldInfo field = new CPBFieldInfo(1, "pos", false, false, null, typeof(int), 12, false, false);
                C2M_GENE_XIEDAI_OPEN.gs_PBMsgInfo.AddFldInfo(field);
                C2M_GENE_XIEDAI_OPEN.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_GENE_XIEDAI_OPEN.gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// Mirror of C2M_GENE_XIEDAI_OPEN with an identical pos field, but its own static cache means
	/// the two types never share a CPBMessageInfo.
	/// </summary>
	public class M2C_GENE_XIEDAI_OPEN : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private int? _pos;
		public int pos
		{
			get
			{
				return this._pos.Value;
			}
			set
			{
				this._pos = new int?(value);
			}
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_GENE_XIEDAI_OPEN.gs_PBMsgInfo == null)
			{
                M2C_GENE_XIEDAI_OPEN.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_GENE_XIEDAI_OPEN.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GENE_XIEDAI_OPEN);
				M2C_GENE_XIEDAI_OPEN.gs_PBMsgInfo.strMsgName = "M2C_GENE_XIEDAI_OPEN";
				M2C_GENE_XIEDAI_OPEN.gs_PBMsgInfo.strPkgName = "game_gene_df_pak";
				CPBFieldInfo field = new CPBFieldInfo(1, "pos", false, false, null, typeof(int), 12, false, false);
                M2C_GENE_XIEDAI_OPEN.gs_PBMsgInfo.AddFldInfo(field);
                M2C_GENE_XIEDAI_OPEN.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_GENE_XIEDAI_OPEN.gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// Two int fields, pos as field 1 and ch_gene_id as field 2. Each can be set independently, and
	/// reading one that was left unset throws.
	/// </summary>
	public class C2M_GENE_XIEDAI : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private int? _pos;
		private int? _ch_gene_id;
		public int pos
		{
			get
			{
				return this._pos.Value;
			}
			set
			{
				this._pos = new int?(value);
			}
		}
		public int ch_gene_id
		{
			get
			{
				return this._ch_gene_id.Value;
			}
			set
			{
				this._ch_gene_id = new int?(value);
			}
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_GENE_XIEDAI.gs_PBMsgInfo == null)
			{
                C2M_GENE_XIEDAI.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_GENE_XIEDAI.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GENE_XIEDAI);
				C2M_GENE_XIEDAI.gs_PBMsgInfo.strMsgName = "C2M_GENE_XIEDAI";
				C2M_GENE_XIEDAI.gs_PBMsgInfo.strPkgName = "game_gene_df_pak";
				CPBFieldInfo field = new CPBFieldInfo(1, "pos", false, false, null, typeof(int), 12, false, false);
                C2M_GENE_XIEDAI.gs_PBMsgInfo.AddFldInfo(field);
				// The local now points to a new descriptor, and the first one was already passed
				// to AddFldInfo on the line before.
				field = new CPBFieldInfo(2, "ch_gene_id", false, false, null, typeof(int), 12, false, false);
                C2M_GENE_XIEDAI.gs_PBMsgInfo.AddFldInfo(field);
                C2M_GENE_XIEDAI.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_GENE_XIEDAI.gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// Same two-field layout as C2M_GENE_XIEDAI, kept as its own type with its own name and cache.
	/// </summary>
	public class M2C_GENE_XIEDAI : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private int? _pos;
		private int? _ch_gene_id;
		public int pos
		{
			get
			{
				return this._pos.Value;
			}
			set
			{
				this._pos = new int?(value);
			}
		}
		public int ch_gene_id
		{
			get
			{
				return this._ch_gene_id.Value;
			}
			set
			{
				this._ch_gene_id = new int?(value);
			}
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_GENE_XIEDAI.gs_PBMsgInfo == null)
			{
                M2C_GENE_XIEDAI.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_GENE_XIEDAI.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GENE_XIEDAI);
				M2C_GENE_XIEDAI.gs_PBMsgInfo.strMsgName = "M2C_GENE_XIEDAI";
				M2C_GENE_XIEDAI.gs_PBMsgInfo.strPkgName = "game_gene_df_pak";
				CPBFieldInfo field = new CPBFieldInfo(1, "pos", false, false, null, typeof(int), 12, false, false);
                M2C_GENE_XIEDAI.gs_PBMsgInfo.AddFldInfo(field);
				field = new CPBFieldInfo(2, "ch_gene_id", false, false, null, typeof(int), 12, false, false);
                M2C_GENE_XIEDAI.gs_PBMsgInfo.AddFldInfo(field);
                M2C_GENE_XIEDAI.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_GENE_XIEDAI.gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// Carries a single count, extend_num, as int field 1, and nothing in this class checks it for
	/// zero or negative values.
	/// </summary>
	public class C2M_GENE_PACKAGE_EXTEND : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private int? _extend_num;
		public int extend_num
		{
			get
			{
				return this._extend_num.Value;
			}
			set
			{
				this._extend_num = new int?(value);
			}
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_GENE_PACKAGE_EXTEND.gs_PBMsgInfo == null)
			{
                C2M_GENE_PACKAGE_EXTEND.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_GENE_PACKAGE_EXTEND.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GENE_PACKAGE_EXTEND);
				C2M_GENE_PACKAGE_EXTEND.gs_PBMsgInfo.strMsgName = "C2M_GENE_PACKAGE_EXTEND";
				C2M_GENE_PACKAGE_EXTEND.gs_PBMsgInfo.strPkgName = "game_gene_df_pak";
				CPBFieldInfo field = new CPBFieldInfo(1, "extend_num", false, false, null, typeof(int), 12, false, false);
                C2M_GENE_PACKAGE_EXTEND.gs_PBMsgInfo.AddFldInfo(field);
                C2M_GENE_PACKAGE_EXTEND.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_GENE_PACKAGE_EXTEND.gs_PBMsgInfo;
		}
	}

	/// <summary>
	/// Counterpart of C2M_GENE_PACKAGE_EXTEND with the same extend_num field and number, registered
	/// under its own message name.
	/// </summary>
	public class M2C_GENE_PACKAGE_EXTEND : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private int? _extend_num;
		public int extend_num
		{
			get
			{
				return this._extend_num.Value;
			}
			set
			{
				this._extend_num = new int?(value);
			}
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_GENE_PACKAGE_EXTEND.gs_PBMsgInfo == null)
			{
                M2C_GENE_PACKAGE_EXTEND.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_GENE_PACKAGE_EXTEND.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GENE_PACKAGE_EXTEND);
				// The message name string is spelled the same as the class name, following the
				// pattern of every class in this file.
				M2C_GENE_PACKAGE_EXTEND.gs_PBMsgInfo.strMsgName = "M2C_GENE_PACKAGE_EXTEND";
				M2C_GENE_PACKAGE_EXTEND.gs_PBMsgInfo.strPkgName = "game_gene_df_pak";
				CPBFieldInfo field = new CPBFieldInfo(1, "extend_num", false, false, null, typeof(int), 12, false, false);
                M2C_GENE_PACKAGE_EXTEND.gs_PBMsgInfo.AddFldInfo(field);
                M2C_GENE_PACKAGE_EXTEND.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_GENE_PACKAGE_EXTEND.gs_PBMsgInfo;
		}
	}
}
