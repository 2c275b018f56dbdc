/*
 * Describes and holds a server-to-client message with one nested ChItemStrong value as field 2,
 * cached like the other PackChItemBar messages.
 */
namespace PackChItemBar
{
	public class M2C_CHITEM_BAR_STRONG_UPDATE : PBBase.IPBData
	{
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBMessageInfo minfo=gs_PBMsgInfo;
			if( minfo != null)
			{
				return minfo;
			}

			minfo = new PBBase.CPBMessageInfo();
			minfo.strPkgName=("PackChItemBar");
			// Unlike the other messages here, the message name comes from the same lookup used for
			// field names instead of a literal.
			minfo.strMsgName=JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(45030);
			minfo.tpCreateMsg = typeof(M2C_CHITEM_BAR_STRONG_UPDATE);

			PBBase.CPBFieldInfo finfo	= null;

			// ChItemStrong.GetPBMsgInfo runs first, so the nested description exists before this
			// field is registered. The item_strong property itself stays null until set.
			finfo = new PBBase.CPBFieldInfo((int)2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(45090), false, false, ChItemStrong.GetPBMsgInfo(), typeof(ChItemStrong), 21, false, false);
			minfo.AddFldInfo(finfo);
			minfo.AddFldInfoFinished();
			gs_PBMsgInfo=minfo;
			return minfo;
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		ChItemStrong _item_strong;

		public ChItemStrong item_strong
		{
			get { return _item_strong; }
			set { _item_strong=value; }
		}

	}
}
