/*
 * Defines a message with one unsigned 64-bit field, gcid, numbered 1. GetPBMsgInfo builds its
 * descriptor and caches it in gs_PBMsgInfo. The gcid property hides a nullable backing field
 * behind a plain ulong.
 */
namespace PackFriend
{
	public class C2PKB_FRIEND_BLACK_ADD_CROSS_SERVER : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private ulong? _gcid;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2PKB_FRIEND_BLACK_ADD_CROSS_SERVER()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fieldInfo = null;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_FRIEND_BLACK_ADD_CROSS_SERVER);
				gs_PBMsgInfo.strMsgName = "C2PKB_FRIEND_BLACK_ADD_CROSS_SERVER";
				gs_PBMsgInfo.strPkgName = "PackFriend";
				// Registered as typeof(ulong), the type the property exposes, not as ulong?.
				fieldInfo = new PBBase.CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong), 19, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public ulong gcid
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if gcid was never assigned, because _gcid
				// starts as null. A value of 0 must be set explicitly.
				return _gcid.Value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_gcid = value;
			}
		}
	}
}
