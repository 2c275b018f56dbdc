/*
 * Describes a one-value record holding a byte item_type and lazily builds its static PBBase
 * description. GetPBMsgInfo creates the CPBMessageInfo once, adds a single byte field numbered 1,
 * and returns the cached object.
 */
namespace PackChItemBar
{
	public class C2M_CHITEM_BAR_GET : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private byte? _item_type;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_CHITEM_BAR_GET()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				// Package key 44162 differs from the PackChEquip messages and is shared with
				// ChItemBar.
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44162);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44192);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_BAR_GET);
				// A byte field passes 14 and typeof(byte), where int fields pass 12.
				PBBase.CPBFieldInfo field = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44232), false, false, null, typeof(byte), 14, false, false);
				gs_PBMsgInfo.AddFldInfo(field);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public byte item_type
		{
			// Throws InvalidOperationException if item_type was never assigned.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _item_type.Value; }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _item_type = value; }
		}

	}
}
