/*
 * Holds one record of nine numeric values and describes its field layout through a CPBMessageInfo
 * that is built once and shared by every instance. Each backing field stays null until its
 * property is set. Six properties unwrap the value and throw if it was never set. last_hit_date,
 * next_free_hit_date and hit_times return the nullable as is, so callers must check for null.
 */
using PBBase;
using System;

namespace PackPetRefresh
{
	public class HitLog : IPBData
	{
		/// <summary>
		/// Shared descriptor cache; null until the first GetPBMsgInfo call fills it.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Setters wrap the value, so a null here means never assigned, not zero.
		/// </summary>
		private byte? _egg_type;

		private int? _counter;

		private int? _today_hit_num;

		private int? _free_hit_num_max;

		private int? _remain_free_hit_num;

		private int? _total_hit_num;

		private int? _last_hit_date;

		private int? _next_free_hit_date;

		private int? _hit_times;

		public byte egg_type
		{
			get
			{
				// Value throws InvalidOperationException on a null field, so egg_type and the five
				// int properties below must be assigned before they are read.
				return this._egg_type.Value;
			}
			set
			{
				this._egg_type = new byte?(value);
			}
		}

		public int counter
		{
			get
			{
				return this._counter.Value;
			}
			set
			{
				this._counter = new int?(value);
			}
		}

		public int today_hit_num
		{
			get
			{
				return this._today_hit_num.Value;
			}
			set
			{
				this._today_hit_num = new int?(value);
			}
		}

		public int free_hit_num_max
		{
			get
			{
				return this._free_hit_num_max.Value;
			}
			set
			{
				this._free_hit_num_max = new int?(value);
			}
		}

		public int remain_free_hit_num
		{
			get
			{
				return this._remain_free_hit_num.Value;
			}
			set
			{
				this._remain_free_hit_num = new int?(value);
			}
		}

		public int total_hit_num
		{
			get
			{
				return this._total_hit_num.Value;
			}
			set
			{
				this._total_hit_num = new int?(value);
			}
		}

		/// <summary>
		/// Returns the nullable itself, so an unset value reads as null rather than throwing.
		/// </summary>
		public int? last_hit_date
		{
			get
			{
				return this._last_hit_date;
			}
			set
			{
				this._last_hit_date = value;
			}
		}

		public int? next_free_hit_date
		{
			get
			{
				return this._next_free_hit_date;
			}
			set
			{
				this._next_free_hit_date = value;
			}
		}

		public int? hit_times
		{
			get
			{
				return this._hit_times;
			}
			set
			{
				this._hit_times = value;
			}
		}

		public HitLog()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			// The descriptor is built only while the cache is null; later calls return the same
			// instance without registering fields again.
			if (HitLog.gs_PBMsgInfo == null)
			{
				HitLog.gs_PBMsgInfo = new CPBMessageInfo();
				HitLog.gs_PBMsgInfo.strPkgName = ScriptEncode.Get("QCOqrQ==");
				HitLog.gs_PBMsgInfo.strMsgName = ScriptEncode.Get("XzTQ6urNlA==");
				HitLog.gs_PBMsgInfo.tpCreateMsg = typeof(HitLog);
				// Field numbers 1 to 9 follow backing-field order: field 1 is a byte registered as
				// PBDT_UINT8, and fields 2 to 9 are ints registered as PBDT_INT32.
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo((byte)1, ScriptEncode.Get("X6OzdFaBa9Z"), false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				HitLog.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo((byte)2, ScriptEncode.Get("XTD="), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				HitLog.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo((byte)3, ScriptEncode.Get("XDqg6vc="), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				HitLog.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo((byte)4, ScriptEncode.Get("XDqg6riphpqh5JI="), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				HitLog.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo((byte)5, ScriptEncode.Get("XDqg6q29hItg"), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				HitLog.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo((byte)6, ScriptEncode.Get("XDqg6rKuh6ep6KE="), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				HitLog.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// The fourth argument is true for fields 7 to 9, the same fields whose properties
				// expose int?.
				cPBFieldInfo = new CPBFieldInfo((byte)7, ScriptEncode.Get("XDqg6qyQhsO4wtU="), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				HitLog.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo((byte)8, ScriptEncode.Get("XDqg6q6HhsSo2Nk="), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				HitLog.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo((byte)9, ScriptEncode.Get("XDqg6q6HhsSo+t4="), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				HitLog.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Runs after all nine AddFldInfo calls, once the field list is complete.
				HitLog.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return HitLog.gs_PBMsgInfo;
		}
	}
}
