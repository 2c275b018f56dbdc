/*
 * Holds a one-field message carrying gift_id. Its static descriptor is built on the first
 * GetPBMsgInfo call and reused afterwards.
 */
using PBBase;

namespace PackDirectionalGift
{
	public class C2B_DIRECTIONAL_GIFT_AWARD : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Null until gift_id is assigned. The getter reads Value, so it throws if the field was
		/// never set.
		/// </summary>
		private int? _gift_id;

		public int gift_id
		{
			get
			{
				return this._gift_id.Value;
			}
			set
			{
				this._gift_id = new int?(value);
			}
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			bool flag = C2B_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo == null;
			if (flag)
			{
				C2B_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo = new CPBMessageInfo();
				C2B_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo.strPkgName = "PackDirectionalGift";
				C2B_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo.strMsgName = "C2B_DIRECTIONAL_GIFT_AWARD";
				C2B_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_DIRECTIONAL_GIFT_AWARD);
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "gift_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				C2B_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Closes registration after the single field 1 is added. Later calls skip this
				// block because gs_PBMsgInfo is no longer null.
				C2B_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2B_DIRECTIONAL_GIFT_AWARD.gs_PBMsgInfo;
		}
	}
}
