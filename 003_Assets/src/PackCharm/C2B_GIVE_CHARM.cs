/*
 * Describes a four-field message (a ulong gcid and three ints: itemid, itemnum and goldnum) and
 * holds their values. GetPBMsgInfo builds one static descriptor on its first call and returns it
 * unchanged afterward. Every property stores its value in a nullable backing field, so a getter
 * throws InvalidOperationException until its setter has run. Code that reads all four therefore
 * needs each one assigned first.
 */
using System.Runtime.CompilerServices;

namespace PackCharm
{
	public class C2B_GIVE_CHARM : PBBase.IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2B_GIVE_CHARM()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (C2B_GIVE_CHARM.gs_PBMsgInfo == null)
			{
				C2B_GIVE_CHARM.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2B_GIVE_CHARM.gs_PBMsgInfo.strPkgName = "game";
				C2B_GIVE_CHARM.gs_PBMsgInfo.strMsgName = "C2B_GIVE_CHARM";
				C2B_GIVE_CHARM.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GIVE_CHARM);
				// Tags 1 through 4 follow the property order, and none of these fields carries a
				// nested descriptor.
				C2B_GIVE_CHARM.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong), 19, false, false));
				C2B_GIVE_CHARM.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "itemid", false, false, null, typeof(int), 12, false, false));
				C2B_GIVE_CHARM.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, "itemnum", false, false, null, typeof(int), 12, false, false));
				C2B_GIVE_CHARM.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(4, "goldnum", false, false, null, typeof(int), 12, false, false));
				// Follows the last AddFldInfo call, so all four fields are in place before the
				// list is closed.
				C2B_GIVE_CHARM.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2B_GIVE_CHARM.gs_PBMsgInfo;
		}

		public ulong gcid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._gcid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._gcid = new ulong?(value);
			}
		}

		public int itemid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._itemid.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._itemid = new int?(value);
			}
		}

		public int itemnum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._itemnum.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._itemnum = new int?(value);
			}
		}

		public int goldnum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._goldnum.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._goldnum = new int?(value);
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// A null value here is what separates an unset field from an assigned zero, such as
		/// itemnum set to 0.
		/// </summary>
		private ulong? _gcid;

		private int? _itemid;

		private int? _itemnum;

		private int? _goldnum;
	}
}
