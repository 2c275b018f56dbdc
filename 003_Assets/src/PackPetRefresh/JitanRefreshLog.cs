/*
 * Describes a record that holds a list of nested RefreshList entries, two short counters, two int
 * values and an optional int total. Its metadata is built lazily and cached. Building it also
 * calls RefreshList.GetPBMsgInfo, so that nested type's metadata gets built first as well. The
 * non-nullable properties must be set before they are read, while today_totle_num exposes its
 * nullable directly.
 */
using System.Collections.Generic;
using PBBase;

namespace PackPetRefresh
{
	public class JitanRefreshLog : IPBData
	{
		public JitanRefreshLog()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (JitanRefreshLog.gs_PBMsgInfo == null)
			{
				JitanRefreshLog.gs_PBMsgInfo = new CPBMessageInfo();
				JitanRefreshLog.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(143728);
				JitanRefreshLog.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(144164);
				JitanRefreshLog.gs_PBMsgInfo.tpCreateMsg = typeof(JitanRefreshLog);
				// Field 1 is a repeated nested message. It passes RefreshList's metadata and
				// typeof(List<RefreshList>) with type code 21. Both of its first two flags are
				// true, unlike the scalar fields.
				CPBFieldInfo field = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(144198), true, true, RefreshList.GetPBMsgInfo(), typeof(List<RefreshList>), 21, false, false);
				JitanRefreshLog.gs_PBMsgInfo.AddFldInfo(field);
				// Both short fields use type code 11. The int fields 4 to 6 use type code 12.
				field = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(144226), false, false, null, typeof(short), 11, false, false);
				JitanRefreshLog.gs_PBMsgInfo.AddFldInfo(field);
				field = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(144266), false, false, null, typeof(short), 11, false, false);
				JitanRefreshLog.gs_PBMsgInfo.AddFldInfo(field);
				field = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(144308), false, false, null, typeof(int), 12, false, false);
				JitanRefreshLog.gs_PBMsgInfo.AddFldInfo(field);
				field = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(144346), false, false, null, typeof(int), 12, false, false);
				JitanRefreshLog.gs_PBMsgInfo.AddFldInfo(field);
				// Field 6 is the only scalar here whose fourth argument is true. Its property is
				// also the only one here typed int?.
				field = new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(144392), false, true, null, typeof(int), 12, false, false);
				JitanRefreshLog.gs_PBMsgInfo.AddFldInfo(field);
				// In every message in this package, registration is closed only after the last
				// AddFldInfo call.
				JitanRefreshLog.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return JitanRefreshLog.gs_PBMsgInfo;
		}

		public List<RefreshList> refresh_list
		{
			get
			{
				return this._refresh_list;
			}
			set
			{
				this._refresh_list = value;
			}
		}

		public short remain_refresh_num
		{
			get
			{
				// If this has not been set, Value on the empty short? throws
				// InvalidOperationException. The same applies to the other non-nullable
				// properties.
				return this._remain_refresh_num.Value;
			}
			set
			{
				this._remain_refresh_num = new short?(value);
			}
		}

		public short own_refresh_num_max
		{
			get
			{
				return this._own_refresh_num_max.Value;
			}
			set
			{
				this._own_refresh_num_max = new short?(value);
			}
		}

		public int last_refresh_date
		{
			get
			{
				return this._last_refresh_date.Value;
			}
			set
			{
				this._last_refresh_date = new int?(value);
			}
		}

		public int next_get_refresh_date
		{
			get
			{
				return this._next_get_refresh_date.Value;
			}
			set
			{
				this._next_get_refresh_date = new int?(value);
			}
		}

		/// <summary>
		/// This passes the int? through unchanged, so callers can test for null instead of catching
		/// an exception from Value.
		/// </summary>
		public int? today_totle_num
		{
			get
			{
				return this._today_totle_num;
			}
			set
			{
				this._today_totle_num = value;
			}
		}

		/// <summary>
		/// This stays null until it is assigned. The class never creates an empty list itself.
		/// </summary>
		private List<RefreshList> _refresh_list;

		private short? _remain_refresh_num;

		private short? _own_refresh_num_max;

		private int? _last_refresh_date;

		private int? _next_get_refresh_date;

		private int? _today_totle_num;

		private static CPBMessageInfo gs_PBMsgInfo;
	}
}
