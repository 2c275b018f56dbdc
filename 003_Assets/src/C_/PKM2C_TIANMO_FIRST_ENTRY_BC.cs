/*
 * Describes a message with a single byte field, lay. GetPBMsgInfo registers lay as field 1 in a
 * descriptor built on first use and kept in a static field for all later calls.
 */
using PBBase;
namespace PackTianmo
{
	public class PKM2C_TIANMO_FIRST_ENTRY_BC : IPBData
	{
		public byte lay
		{
			get
			{
				// Reading lay before it has been set or received throws InvalidOperationException,
				// since the backing byte? is still null.
				return this._lay.Value;
			}
			set
			{
				this._lay = new byte?(value);
			}
		}


		public PKM2C_TIANMO_FIRST_ENTRY_BC()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (PKM2C_TIANMO_FIRST_ENTRY_BC.gs_PBMsgInfo == null)
			{
				PKM2C_TIANMO_FIRST_ENTRY_BC.gs_PBMsgInfo = new CPBMessageInfo();
				CPBFieldInfo info = new CPBFieldInfo(1, "lay", false, false, null, typeof(byte), 14, false, false);
				PKM2C_TIANMO_FIRST_ENTRY_BC.gs_PBMsgInfo.AddFldInfo(info);
				PKM2C_TIANMO_FIRST_ENTRY_BC.gs_PBMsgInfo.strMsgName = "PKM2C_TIANMO_FIRST_ENTRY_BC";
				PKM2C_TIANMO_FIRST_ENTRY_BC.gs_PBMsgInfo.strPkgName = "PackTianmo";
				PKM2C_TIANMO_FIRST_ENTRY_BC.gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_TIANMO_FIRST_ENTRY_BC);
				PKM2C_TIANMO_FIRST_ENTRY_BC.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PKM2C_TIANMO_FIRST_ENTRY_BC.gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
		private byte? _lay;
	}
}
