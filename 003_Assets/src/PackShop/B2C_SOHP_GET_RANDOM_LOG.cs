/*
 * Holds a message with an int random_type and a list of random_log entries, and describes its
 * layout for PBBase. GetPBMsgInfo builds that description on its first call, pulling in
 * random_log's own description for the list field, and keeps it in a static field.
 */
using System.Collections.Generic;

using JLSGUbWRWlHBPFk832;
using mVjiDBJbRPt2wl7USA;
using PBBase;

namespace PackShop
{
	public class B2C_SOHP_GET_RANDOM_LOG : IPBData
	{
		public int random_type
		{
			get
			{
				// Throws InvalidOperationException if random_type was never assigned, because the
				// backing field starts as null.
				return this._random_type.Value;
			}
			set
			{
				this._random_type = new int?(value);
			}
		}

		public List<random_log> logs
		{
			get
			{
				return this._logs;
			}
			set
			{
				this._logs = value;
			}
		}

		public B2C_SOHP_GET_RANDOM_LOG()
		{
			UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo != null)
			{
				return gs_PBMsgInfo;
			}
			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(167414);
			gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168196);
			gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SOHP_GET_RANDOM_LOG);
			CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168104), false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
			// Field 2 is the only field here passing true for both flags and a nested description,
			// which random_log.GetPBMsgInfo builds or reuses.
			cpbfieldInfo = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32448), true, true, random_log.GetPBMsgInfo(), typeof(List<random_log>), 21, false, false);
			gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
			// Runs after every AddFldInfo call, closing the field set before the description is
			// returned.
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _random_type;

		private List<random_log> _logs;
	}
}
