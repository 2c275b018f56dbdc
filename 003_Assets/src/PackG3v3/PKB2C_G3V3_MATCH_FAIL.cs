/*
 * Holds one optional unsigned value, honour, and builds a shared static descriptor on the first
 * GetPBMsgInfo call. The descriptor records the type to create and a single field entry numbered 1
 * under that name.
 */
namespace PackG3v3
{
	using PBBase;
	using System;

	public class PKB2C_G3V3_MATCH_FAIL : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Stays null until the setter runs, so reading honour before then throws
		/// InvalidOperationException from Nullable.Value.
		/// </summary>
		private UInt32? _honour;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80086);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80650);
				gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_G3V3_MATCH_FAIL);
				CPBFieldInfo Field = new CPBFieldInfo(1, "honour", false, false, null, typeof(UInt32), 0x10, false, false);
				gs_PBMsgInfo.AddFldInfo(Field);
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

		public UInt32 honour
		{
			get
			{
				return this._honour.Value;
			}
			set
			{
				this._honour = value;
			}
		}
	}
}
