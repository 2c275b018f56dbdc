/*
 * Holds one log entry with three ints, geted_id, geted_num and timestamp, plus a string nick, and
 * builds a cached PBBase description of them as fields 1 to 4. B2C_SOHP_GET_RANDOM_LOG calls
 * GetPBMsgInfo for its list field, so the first such call can fill this cache. Each int getter
 * throws InvalidOperationException if read while its nullable backing field is still null.
 */
using JLSGUbWRWlHBPFk832;
using mVjiDBJbRPt2wl7USA;
using PBBase;

namespace PackShop
{
	public class random_log : IPBData
	{
		public int geted_id
		{
			get
			{
				return this._geted_id.Value;
			}
			set
			{
				this._geted_id = new int?(value);
			}
		}

		public int geted_num
		{
			get
			{
				return this._geted_num.Value;
			}
			set
			{
				this._geted_num = new int?(value);
			}
		}

		public int timestamp
		{
			get
			{
				return this._timestamp.Value;
			}
			set
			{
				this._timestamp = new int?(value);
			}
		}

		public string nick
		{
			get
			{
				// Unlike the int properties, nick reads as null without throwing when it was never
				// set.
				return this._nick;
			}
			set
			{
				this._nick = value;
			}
		}

		public random_log()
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
			gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168130);
			gs_PBMsgInfo.tpCreateMsg = typeof(random_log);
			CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168154), false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
			cpbfieldInfo = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168174), false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
			cpbfieldInfo = new CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(92392), false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
			// The string field is passed 20 alongside its typeof, where each int field in these
			// messages is passed 12.
			cpbfieldInfo = new CPBFieldInfo(4, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962), false, false, null, typeof(string), 20, false, false);
			gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
			// Closes the field set after all four fields are added, before the description is
			// returned.
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _geted_id;

		private int? _geted_num;

		private int? _timestamp;

		private string _nick;
	}
}
