/*
 * Defines a message with one string field, unique_key, numbered 1. GetPBMsgInfo builds the
 * descriptor in gs_PBMsgInfo only while that is still null. It registers the field, closes the
 * field list with AddFldInfoFinished, and then returns the cached object.
 */
namespace PackFriend
{
	public class C2B_FRIEND_BLACK_DELETE : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Stays null until the unique_key setter runs, and the getter returns it unchanged.
		/// </summary>
		private string _unique_key;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2B_FRIEND_BLACK_DELETE()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fieldInfo = null;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FRIEND_BLACK_DELETE);
				gs_PBMsgInfo.strMsgName = "C2B_FRIEND_BLACK_DELETE";
				gs_PBMsgInfo.strPkgName = "PackFriend";
				// Both flags are false here, the same as for the single string friend_unique_key
				// in C2B_FRIEND_PRESENT_EQUIP.
				fieldInfo = new PBBase.CPBFieldInfo(1, "unique_key", false, false, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public string unique_key
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _unique_key;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_unique_key = value;
			}
		}
	}
}
