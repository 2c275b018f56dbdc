/*
 * Describes an outgoing record with three integer values, ch_equip_id, equip_id and renew_day, and
 * builds, on first request, a description of them that PBBase uses. GetPBMsgInfo fills one static
 * CPBMessageInfo with a package name, a message name, the type to create and one CPBFieldInfo per
 * value, then returns that same object on every later call. Each value is held in a nullable
 * field, so a new instance starts with nothing set.
 */
namespace PackChEquip
{
	public class C2M_CH_EQUIP_AVATAR_RENEW : PBBase.IPBData
	{
		/// <summary>
		/// Shared by every instance of this message; it stays null until the first GetPBMsgInfo
		/// call fills it.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _ch_equip_id;
		private int? _equip_id;
		private int? _renew_day;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_CH_EQUIP_AVATAR_RENEW()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Only the first call builds the description; later calls go straight to the return.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(42414);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44032);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_EQUIP_AVATAR_RENEW);
				// Field numbers run 1, 2, 3 in property order; the name key 21890 is also used for
				// ch_equip_id in the other messages shown.
				PBBase.CPBFieldInfo field = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21890), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(field);
				field = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16634), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(field);
				field = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44086), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(field);
				// Runs once, after all three fields have been added.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int ch_equip_id
		{
			// Reading before a value was assigned throws InvalidOperationException, because Value
			// is taken from an empty int?.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ch_equip_id.Value; }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _ch_equip_id = value; }
		}

		public int equip_id
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _equip_id.Value; }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _equip_id = value; }
		}

		public int renew_day
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _renew_day.Value; }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _renew_day = value; }
		}

	}
}
