/*
 * Defines a message that pairs an undercroft_cls object with an int named old_exp. GetPBMsgInfo
 * registers them as fields 1 and 2, with the first linked to the undercroft_cls descriptor,
 * finishes the descriptor and caches it in gs_PBMsgInfo for every later call.
 */
namespace PackUndercroft
{
	public class M2C_UNDER_CROFT_YESTODAY_REWARD : PBBase.IPBData
	{
		public M2C_UNDER_CROFT_YESTODAY_REWARD()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			bool flag = M2C_UNDER_CROFT_YESTODAY_REWARD.gs_PBMsgInfo == null;
			if (flag)
			{
				M2C_UNDER_CROFT_YESTODAY_REWARD.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				M2C_UNDER_CROFT_YESTODAY_REWARD.gs_PBMsgInfo.strPkgName = "PackUndercroft";
				M2C_UNDER_CROFT_YESTODAY_REWARD.gs_PBMsgInfo.strMsgName = "M2C_UNDER_CROFT_YESTODAY_REWARD";
				M2C_UNDER_CROFT_YESTODAY_REWARD.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_UNDER_CROFT_YESTODAY_REWARD);
				// The nested descriptor is fetched from undercroft_cls first, so it is built
				// before this field refers to it.
				M2C_UNDER_CROFT_YESTODAY_REWARD.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "undercroft", false, false, undercroft_cls.GetPBMsgInfo(), typeof(undercroft_cls), 21, false, false));
				M2C_UNDER_CROFT_YESTODAY_REWARD.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "old_exp", false, false, null, typeof(int), 12, false, false));
				M2C_UNDER_CROFT_YESTODAY_REWARD.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_UNDER_CROFT_YESTODAY_REWARD.gs_PBMsgInfo;
		}

		public undercroft_cls undercroft
		{
			get
			{
				return this._undercroft;
			}
			set
			{
				this._undercroft = value;
			}
		}

		public int old_exp
		{
			get
			{
				// Reading old_exp before it has been set throws InvalidOperationException, because
				// the null int? has no value. The undercroft getter simply returns null in that
				// case.
				return this._old_exp.Value;
			}
			set
			{
				this._old_exp = new int?(value);
			}
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private undercroft_cls _undercroft;

		private int? _old_exp;
	}
}
