/*
 * Carries a single unsigned 64-bit value, view_gcid, as field 1, with a descriptor built on the
 * first call and kept in a static field for later calls.
 */
using System;
using PBBase;
namespace PackCenterToplist {
	public class C2B_TOPLIST_CENTER_FC_CHARACTER_APPEAR : IPBData {
		private static CPBMessageInfo gs_PBMsgInfo;
		
		public C2B_TOPLIST_CENTER_FC_CHARACTER_APPEAR()
		{
			Init();
		}
		public static CPBMessageInfo GetPBMsgInfo() {
			if ( gs_PBMsgInfo == null ) {
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_TOPLIST_CENTER_FC_CHARACTER_APPEAR);
				gs_PBMsgInfo.strMsgName = "C2B_TOPLIST_CENTER_FC_CHARACTER_APPEAR";
				gs_PBMsgInfo.strPkgName = "PackCenterToplist";
				CPBFieldInfo pbFldInfo = new CPBFieldInfo(1, "view_gcid", false, false, null, typeof(ulong), 19, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		/// <summary>
		/// Held as Nullable so an unset value can be told apart from zero; the getter reads .Value,
		/// so reading it before any assignment throws InvalidOperationException.
		/// </summary>
		private Nullable<ulong> _view_gcid;
		public ulong view_gcid {
			get {
				return _view_gcid.Value;
			}
			set {
				_view_gcid = value;
			}
		}
	}
}
