/*
 * Describes a record carrying ch_equip_id, order_by and is_replace, and keeps one lazily built
 * PBBase description of it. GetPBMsgInfo fills a static CPBMessageInfo with names, this type and
 * three numbered fields, then returns it on this and every later call. The three values are kept
 * in nullable fields.
 */
namespace PackChEquip
{
	public class M2C_CH_EQUIP_CHAOS_CONFIRM : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _ch_equip_id;
		private int? _order_by;
		private bool? _is_replace;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_CH_EQUIP_CHAOS_CONFIRM()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Only the first call builds the description; every later call skips to the return.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(42414);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(43976);
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_EQUIP_CHAOS_CONFIRM);
				// Same names and types as in C2M_CH_EQUIP_CHAOS_CONFIRM without equip_id, so
				// order_by moves to field 2 and is_replace to field 3.
				PBBase.CPBFieldInfo field = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21890), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(field);
				field = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17526), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(field);
				// The bool field passes 17 and typeof(bool), matching is_replace in the request
				// message.
				field = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(43952), false, false, null, typeof(bool), 17, false, false);
				gs_PBMsgInfo.AddFldInfo(field);
				// Runs after the third field is added, closing the build.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int ch_equip_id
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ch_equip_id.Value; }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _ch_equip_id = value; }
		}

		public int order_by
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _order_by.Value; }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _order_by = value; }
		}

		public bool is_replace
		{
			// Reading is_replace before it was set throws InvalidOperationException from the empty
			// bool?.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _is_replace.Value; }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _is_replace = value; }
		}

	}
}
