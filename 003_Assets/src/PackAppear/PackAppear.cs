/*
 * Declares message types in the PackAppear package, each implementing PBBase.IPBData and
 * describing its own layout through a static GetPBMsgInfo method. On the first call, that method
 * builds a CPBMessageInfo holding the package name, the message name, the class to instantiate and
 * one CPBFieldInfo per field, then seals it with AddFldInfoFinished. Later calls return the cached
 * object. Instances hold only the field values, behind public properties. The two classes with an
 * appear field embed the descriptor of PackAppear.Appear, so building their descriptor also calls
 * Appear.GetPBMsgInfo.
 */
using PBBase;

namespace PackAppear
{
	/// <summary>
	/// Single-field message carrying an int named avatar, numbered 1 in its descriptor.
	/// </summary>
	public class C2M_APPEAR_SWITCH_AVATA : PBBase.IPBData
	{

		/// <summary>
		/// Descriptor shared by every instance of this class. It stays null until GetPBMsgInfo
		/// first runs and is not rebuilt afterwards.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Null means avatar was never assigned. Assigning 0 still makes it non-null, so zero and
		/// unset stay distinct.
		/// </summary>
		private int? _avatar;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_APPEAR_SWITCH_AVATA()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Lazy build: only the first call fills the descriptor, and each later call goes
			// straight to the return with the same object.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackAppear";
				gs_PBMsgInfo.strMsgName = "C2M_APPEAR_SWITCH_AVATA";
				// Records this class as the type to create for the message; each class in this
				// file points at itself here.
				gs_PBMsgInfo.tpCreateMsg = typeof(global::PackAppear.C2M_APPEAR_SWITCH_AVATA);
				// The arguments give field number 1, the name, a null nested descriptor because
				// the field is a plain int, the type int, and the code 12 that each int field in
				// this file also uses.
				PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "avatar", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Closes the field list once every AddFldInfo call has run, so the descriptor
				// returned below is complete.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int avatar
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Reads Nullable.Value, so getting avatar before it has been set throws
				// InvalidOperationException instead of returning 0.
				return _avatar.Value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Stores the value in the nullable field, which marks avatar as set from now on.
				_avatar = value;
			}
		}
	}

	/// <summary>
	/// Single-field message whose field 1 is a nested PackAppear.Appear message rather than a
	/// scalar.
	/// </summary>
	public class M2C_APPEAR_SWITCH_AVATA : PBBase.IPBData
	{

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Plain reference, unlike the nullable scalars elsewhere in this file: an unset value
		/// reads back as null instead of throwing.
		/// </summary>
		private global::PackAppear.Appear _appear;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_APPEAR_SWITCH_AVATA()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackAppear";
				gs_PBMsgInfo.strMsgName = "M2C_APPEAR_SWITCH_AVATA";
				gs_PBMsgInfo.tpCreateMsg = typeof(global::PackAppear.M2C_APPEAR_SWITCH_AVATA);
				// Passes Appear's own descriptor as the nested message info, so
				// Appear.GetPBMsgInfo runs before this descriptor is finished. The code 21 goes
				// with both Appear-typed fields in this file.
				PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "appear", false, false, global::PackAppear.Appear.GetPBMsgInfo(), typeof(global::PackAppear.Appear), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public global::PackAppear.Appear appear
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Returns null when appear was never set, so callers must check it before use.
				return _appear;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_appear = value;
			}
		}
	}

	/// <summary>
	/// Same shape as C2M_APPEAR_SWITCH_AVATA, with the int field named shenbing.
	/// </summary>
	public class C2M_APPEAR_SWITCH_SHENBING : PBBase.IPBData
	{

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _shenbing;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_APPEAR_SWITCH_SHENBING()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackAppear";
				gs_PBMsgInfo.strMsgName = "C2M_APPEAR_SWITCH_SHENBING";
				gs_PBMsgInfo.tpCreateMsg = typeof(global::PackAppear.C2M_APPEAR_SWITCH_SHENBING);
				// Identical to the avatar descriptor except for the name; field numbers start at 1
				// in each message independently.
				PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "shenbing", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int shenbing
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if shenbing was never assigned.
				return _shenbing.Value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_shenbing = value;
			}
		}
	}

	/// <summary>
	/// Carries the same nested Appear field as M2C_APPEAR_SWITCH_AVATA, under its own message name
	/// and its own static descriptor.
	/// </summary>
	public class M2C_APPEAR_SWITCH_SHENBING : PBBase.IPBData
	{

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private global::PackAppear.Appear _appear;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_APPEAR_SWITCH_SHENBING()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackAppear";
				gs_PBMsgInfo.strMsgName = "M2C_APPEAR_SWITCH_SHENBING";
				gs_PBMsgInfo.tpCreateMsg = typeof(global::PackAppear.M2C_APPEAR_SWITCH_SHENBING);
				// Same field layout as the other appear message: number 1, nested Appear
				// descriptor, code 21.
				PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "appear", false, false, global::PackAppear.Appear.GetPBMsgInfo(), typeof(global::PackAppear.Appear), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public global::PackAppear.Appear appear
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _appear;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Keeps the reference as given; a null value leaves the field unset.
				_appear = value;
			}
		}
	}

	/// <summary>
	/// Two-field message holding the unsigned values qihun_yifu and qihun_wuqi, numbered 1 and 2.
	/// </summary>
	public class M2C_APPEAR_GET_QIHUN : PBBase.IPBData
	{

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Each uint field tracks set and unset on its own, so setting one leaves the other null.
		/// </summary>
		private uint? _qihun_yifu;
		private uint? _qihun_wuqi;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_APPEAR_GET_QIHUN()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackAppear";
				gs_PBMsgInfo.strMsgName = "M2C_APPEAR_GET_QIHUN";
				gs_PBMsgInfo.tpCreateMsg = typeof(global::PackAppear.M2C_APPEAR_GET_QIHUN);
				// Fields are added in number order, 1 then 2. The code 16 goes with uint here,
				// where the int fields use 12.
				PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "qihun_yifu", false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// The local fldInfo is reused, but it now points to a new CPBFieldInfo, so the one
				// already added for field 1 is not changed.
				fldInfo = new PBBase.CPBFieldInfo(2, "qihun_wuqi", false, false, null, typeof(uint), 16, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public uint qihun_yifu
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException until qihun_yifu has been set, even if
				// qihun_wuqi has.
				return _qihun_yifu.Value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_qihun_yifu = value;
			}
		}

		public uint qihun_wuqi
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Same rule for qihun_wuqi: reading it before assignment throws.
				return _qihun_wuqi.Value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_qihun_wuqi = value;
			}
		}
	}

	/// <summary>
	/// Request carrying a single int, qihun_id.
	/// </summary>
	public class C2M_APPEAR_BUY_QIHUN : PBBase.IPBData
	{

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _qihun_id;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_APPEAR_BUY_QIHUN()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackAppear";
				gs_PBMsgInfo.strMsgName = "C2M_APPEAR_BUY_QIHUN";
				gs_PBMsgInfo.tpCreateMsg = typeof(global::PackAppear.C2M_APPEAR_BUY_QIHUN);
				// Same layout as the field of M2C_APPEAR_BUY_QIHUN: number 1, name qihun_id, int,
				// code 12. The two classes differ only in message name and created type.
				PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "qihun_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int qihun_id
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _qihun_id.Value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_qihun_id = value;
			}
		}
	}

	/// <summary>
	/// Has the identical single field qihun_id; its own static descriptor keeps it separate from
	/// the request type.
	/// </summary>
	public class M2C_APPEAR_BUY_QIHUN : PBBase.IPBData
	{

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Like the request's field, this stays null until assigned.
		/// </summary>
		private int? _qihun_id;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_APPEAR_BUY_QIHUN()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackAppear";
				gs_PBMsgInfo.strMsgName = "M2C_APPEAR_BUY_QIHUN";
				gs_PBMsgInfo.tpCreateMsg = typeof(global::PackAppear.M2C_APPEAR_BUY_QIHUN);
				PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "qihun_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int qihun_id
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if this message's qihun_id was never set.
				return _qihun_id.Value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_qihun_id = value;
			}
		}
	}

	/// <summary>
	/// Single-int message carrying spirit_id as field 1.
	/// </summary>
	public class C2M_APPEAR_SWITCH_SPIRIT : PBBase.IPBData
	{

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _spirit_id;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_APPEAR_SWITCH_SPIRIT()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackAppear";
				gs_PBMsgInfo.strMsgName = "C2M_APPEAR_SWITCH_SPIRIT";
				gs_PBMsgInfo.tpCreateMsg = typeof(global::PackAppear.C2M_APPEAR_SWITCH_SPIRIT);
				// Nested descriptor is null and the type is int, matching every other int field in
				// this file.
				PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "spirit_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int spirit_id
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Reading spirit_id before any assignment throws InvalidOperationException.
				return _spirit_id.Value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_spirit_id = value;
			}
		}
	}
}
