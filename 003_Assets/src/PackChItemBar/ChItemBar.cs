/*
 * Describes one entry holding a byte order_by and two optional ints, equip_id and ch_equip_id,
 * plus its cached PBBase description. GetPBMsgInfo builds the static CPBMessageInfo on first use
 * with three numbered fields and returns it afterwards. Unlike the other records shown, equip_id
 * and ch_equip_id are exposed as int? and can be read while unset.
 */
namespace PackChItemBar
{
	public class ChItemBar : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private byte? _order_by;
		private int? _equip_id;
		private int? _ch_equip_id;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ChItemBar()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// The description is built only while the static field is still null.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44162);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44254);
				gs_PBMsgInfo.tpCreateMsg = typeof(ChItemBar);
				// order_by is field 1 and a byte here, passing 14, though it uses the same name
				// key 17526 as the int order_by in the PackChEquip messages.
				PBBase.CPBFieldInfo field = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17526), false, false, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(field);
				// Fields 2 and 3 pass true as the fourth argument, where every other field shown
				// passes false, and their properties are nullable.
				field = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16634), false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(field);
				field = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21890), false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(field);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public byte order_by
		{
			// Throws InvalidOperationException when order_by is read before being set.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _order_by.Value; }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _order_by = value; }
		}

		public int? equip_id
		{
			// Returns null when equip_id was never set, so callers must check HasValue before
			// using it.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _equip_id; }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _equip_id = value; }
		}

		public int? ch_equip_id
		{
			// Like equip_id, returns null while ch_equip_id is unset instead of throwing.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ch_equip_id; }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _ch_equip_id = value; }
		}

	}
}
