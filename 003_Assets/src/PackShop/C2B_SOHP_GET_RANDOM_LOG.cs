/*
 * Holds a single int random_type and exposes a PBBase description of it as field 1, built on the
 * first GetPBMsgInfo call and cached. The package and field name keys are the same as in
 * B2C_SOHP_GET_RANDOM_LOG.
 */
using JLSGUbWRWlHBPFk832;
using mVjiDBJbRPt2wl7USA;
using PBBase;

namespace PackShop
{
	public class C2B_SOHP_GET_RANDOM_LOG : IPBData
	{
		public int random_type
		{
			get
			{
				// Throws InvalidOperationException when read before being set, because
				// _random_type starts null.
				return this._random_type.Value;
			}
			set
			{
				this._random_type = new int?(value);
			}
		}

		public C2B_SOHP_GET_RANDOM_LOG()
		{
			UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Later calls return the same cached instance without rebuilding it.
			if (gs_PBMsgInfo != null)
			{
				return gs_PBMsgInfo;
			}
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(167414);
			gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168054);
			gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SOHP_GET_RANDOM_LOG);
			CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168104), false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _random_type;
	}
}
