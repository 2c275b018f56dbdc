/*
 * Declares the "Shengcun" package's message classes. Each class pairs typed properties over
 * private fields with a static CPBMessageInfo descriptor, which is built on first request and
 * cached. A descriptor records the message name, the package name, the class to create, and each
 * field's number, name and CLR type in order. It is then closed with AddFldInfoFinished.
 * PKM2C_SHENGCUN_BUJI holds a list of buji and passes buji's descriptor for that field, so buji's
 * descriptor gets built along with it.
 */
using System.Collections;
using System.Collections.Generic;
using PBBase;

namespace PackShengcun
{
	/// <summary>
	/// Carries rank, the is_win and is_reward flags, and two Hashtable maps, equips and
	/// live_equips.
	/// </summary>
	public class PKM2C_SHENGCUN_FINISH : IPBData
	{
		public PKM2C_SHENGCUN_FINISH()
		{
			this.InitEventIndicator();
		}

		/// <summary>
		/// The first call fills gs_PBMsgInfo. Every later call returns that same cached instance
		/// without rebuilding it.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (PKM2C_SHENGCUN_FINISH.gs_PBMsgInfo == null)
			{
				PKM2C_SHENGCUN_FINISH.gs_PBMsgInfo = new CPBMessageInfo();
				PKM2C_SHENGCUN_FINISH.gs_PBMsgInfo.strMsgName = "PKM2C_SHENGCUN_FINISH";
				PKM2C_SHENGCUN_FINISH.gs_PBMsgInfo.strPkgName = "Shengcun";
				PKM2C_SHENGCUN_FINISH.gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_SHENGCUN_FINISH);
				// Field numbers run 1 to 5 in the order the fields are added. Each name string
				// spells its property's name exactly.
				CPBFieldInfo item = new CPBFieldInfo(1, "rank", false, false, null, typeof(int), 12, false, false);
				PKM2C_SHENGCUN_FINISH.gs_PBMsgInfo.AddFldInfo(item);
				// Within this message, only the two Hashtable fields pass true as their fourth and
				// eighth arguments.
				CPBFieldInfo item2 = new CPBFieldInfo(2, "equips", false, true, null, typeof(Hashtable), 12, true, false);
				PKM2C_SHENGCUN_FINISH.gs_PBMsgInfo.AddFldInfo(item2);
				CPBFieldInfo item3 = new CPBFieldInfo(3, "is_win", false, false, null, typeof(bool), 17, false, false);
				PKM2C_SHENGCUN_FINISH.gs_PBMsgInfo.AddFldInfo(item3);
				CPBFieldInfo item4 = new CPBFieldInfo(4, "is_reward", false, false, null, typeof(bool), 17, false, false);
				PKM2C_SHENGCUN_FINISH.gs_PBMsgInfo.AddFldInfo(item4);
				CPBFieldInfo item5 = new CPBFieldInfo(5, "live_equips", false, true, null, typeof(Hashtable), 12, true, false);
				PKM2C_SHENGCUN_FINISH.gs_PBMsgInfo.AddFldInfo(item5);
				// Called only after all five fields are added, so any new field has to be added
				// above this line.
				PKM2C_SHENGCUN_FINISH.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PKM2C_SHENGCUN_FINISH.gs_PBMsgInfo;
		}

		public int rank
		{
			get
			{
				// Unwraps with .Value, so reading rank on a new instance before it is set throws
				// InvalidOperationException.
				return this._rank.Value;
			}
			set
			{
				this._rank = new int?(value);
			}
		}

		public Hashtable equips
		{
			get
			{
				// Starts as null. Nothing here creates a table, so callers must assign one or
				// check for null.
				return this._equips;
			}
			set
			{
				this._equips = value;
			}
		}

		public bool is_win
		{
			get
			{
				return this._is_win.Value;
			}
			set
			{
				this._is_win = new bool?(value);
			}
		}

		public bool is_reward
		{
			get
			{
				return this._is_reward.Value;
			}
			set
			{
				this._is_reward = new bool?(value);
			}
		}

		public Hashtable live_equips
		{
			get
			{
				return this._live_equips;
			}
			set
			{
				this._live_equips = value;
			}
		}

		/// <summary>
		/// Shared by all instances. It stays null until GetPBMsgInfo first runs.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Nullable storage keeps "never set" apart from 0, and that is why the getter can throw.
		/// </summary>
		private int? _rank;

		private Hashtable _equips;

		private bool? _is_win;

		private bool? _is_reward;

		private Hashtable _live_equips;
	}

	/// <summary>
	/// One entry of PKM2C_SHENGCUN_BUJI's list. It holds id, zhenying, status, coordinates x and y,
	/// and three optional occupy_* values.
	/// </summary>
	public class buji : IPBData
	{
		public buji()
		{
			this.InitEventIndicator();
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (buji.gs_PBMsgInfo == null)
			{
				buji.gs_PBMsgInfo = new CPBMessageInfo();
				buji.gs_PBMsgInfo.strMsgName = "buji";
				buji.gs_PBMsgInfo.strPkgName = "Shengcun";
				buji.gs_PBMsgInfo.tpCreateMsg = typeof(buji);
				CPBFieldInfo item = new CPBFieldInfo(1, "id", false, false, null, typeof(int), 12, false, false);
				buji.gs_PBMsgInfo.AddFldInfo(item);
				CPBFieldInfo item2 = new CPBFieldInfo(2, "zhenying", false, false, null, typeof(int), 12, false, false);
				buji.gs_PBMsgInfo.AddFldInfo(item2);
				CPBFieldInfo item3 = new CPBFieldInfo(3, "status", false, false, null, typeof(int), 12, false, false);
				buji.gs_PBMsgInfo.AddFldInfo(item3);
				// The three occupy_* fields are the only ones here with true as the fourth
				// argument. They are also the only properties exposed as nullable.
				CPBFieldInfo item4 = new CPBFieldInfo(4, "occupy_aoi_id", false, true, null, typeof(int), 12, false, false);
				buji.gs_PBMsgInfo.AddFldInfo(item4);
				// occupy_end_time is the message's only long field. Its descriptor and property
				// both use long, not int.
				CPBFieldInfo item5 = new CPBFieldInfo(5, "occupy_end_time", false, true, null, typeof(long), 13, false, false);
				buji.gs_PBMsgInfo.AddFldInfo(item5);
				CPBFieldInfo item6 = new CPBFieldInfo(6, "occupy_time_long", false, true, null, typeof(int), 12, false, false);
				buji.gs_PBMsgInfo.AddFldInfo(item6);
				CPBFieldInfo item7 = new CPBFieldInfo(7, "x", false, false, null, typeof(int), 12, false, false);
				buji.gs_PBMsgInfo.AddFldInfo(item7);
				CPBFieldInfo item8 = new CPBFieldInfo(8, "y", false, false, null, typeof(int), 12, false, false);
				buji.gs_PBMsgInfo.AddFldInfo(item8);
				buji.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return buji.gs_PBMsgInfo;
		}

		public int id
		{
			get
			{
				// Like zhenying, status, x and y, this getter throws InvalidOperationException if
				// the value was never assigned.
				return this._id.Value;
			}
			set
			{
				this._id = new int?(value);
			}
		}

		public int zhenying
		{
			get
			{
				return this._zhenying.Value;
			}
			set
			{
				this._zhenying = new int?(value);
			}
		}

		public int status
		{
			get
			{
				return this._status.Value;
			}
			set
			{
				this._status = new int?(value);
			}
		}

		/// <summary>
		/// Returns the nullable as is. An unset value reads as null rather than throwing, unlike id
		/// or x.
		/// </summary>
		public int? occupy_aoi_id
		{
			get
			{
				return this._occupy_aoi_id;
			}
			set
			{
				this._occupy_aoi_id = value;
			}
		}

		public long? occupy_end_time
		{
			get
			{
				return this._occupy_end_time;
			}
			set
			{
				this._occupy_end_time = value;
			}
		}

		public int? occupy_time_long
		{
			get
			{
				return this._occupy_time_long;
			}
			set
			{
				this._occupy_time_long = value;
			}
		}

		public int x
		{
			get
			{
				return this._x.Value;
			}
			set
			{
				this._x = new int?(value);
			}
		}

		public int y
		{
			get
			{
				return this._y.Value;
			}
			set
			{
				this._y = new int?(value);
			}
		}

		/// <summary>
		/// Separate from every other class's cache, so each message type builds its own descriptor
		/// once.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _id;

		private int? _zhenying;

		private int? _status;

		private int? _occupy_aoi_id;

		private long? _occupy_end_time;

		private int? _occupy_time_long;

		private int? _x;

		private int? _y;
	}

	/// <summary>
	/// Wraps a single repeated field holding buji entries.
	/// </summary>
	public class PKM2C_SHENGCUN_BUJI : IPBData
	{
		public PKM2C_SHENGCUN_BUJI()
		{
			this.InitEventIndicator();
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (PKM2C_SHENGCUN_BUJI.gs_PBMsgInfo == null)
			{
				PKM2C_SHENGCUN_BUJI.gs_PBMsgInfo = new CPBMessageInfo();
				PKM2C_SHENGCUN_BUJI.gs_PBMsgInfo.strMsgName = "PKM2C_SHENGCUN_BUJI";
				PKM2C_SHENGCUN_BUJI.gs_PBMsgInfo.strPkgName = "Shengcun";
				PKM2C_SHENGCUN_BUJI.gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_SHENGCUN_BUJI);
				// Passes buji.GetPBMsgInfo() as the element descriptor, which builds buji's cache
				// if no call has built it yet. This is the only field here with true as its third
				// argument and a non-null descriptor.
				CPBFieldInfo item = new CPBFieldInfo(1, "bujis", true, true, buji.GetPBMsgInfo(), typeof(List<buji>), 21, false, false);
				PKM2C_SHENGCUN_BUJI.gs_PBMsgInfo.AddFldInfo(item);
				PKM2C_SHENGCUN_BUJI.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PKM2C_SHENGCUN_BUJI.gs_PBMsgInfo;
		}

		public List<buji> bujis
		{
			get
			{
				// Returns null until a list is assigned, since the constructor creates none.
				return this._bujis;
			}
			set
			{
				this._bujis = value;
			}
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private List<buji> _bujis;
	}
	
	/// <summary>
	/// Has the same layout as PKM2C_SHENGCUN_START_ZHANLING: one int id at field 1, differing only
	/// in message name and created type.
	/// </summary>
	public class C2PKM_SHENGCUN_START_ZHANLING : IPBData
    {
        public C2PKM_SHENGCUN_START_ZHANLING()
        {
            this.InitEventIndicator();
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (C2PKM_SHENGCUN_START_ZHANLING.gs_PBMsgInfo == null)
            {
                C2PKM_SHENGCUN_START_ZHANLING.gs_PBMsgInfo = new CPBMessageInfo();
                C2PKM_SHENGCUN_START_ZHANLING.gs_PBMsgInfo.strMsgName = "C2PKM_SHENGCUN_START_ZHANLING";
                C2PKM_SHENGCUN_START_ZHANLING.gs_PBMsgInfo.strPkgName = "Shengcun";
                C2PKM_SHENGCUN_START_ZHANLING.gs_PBMsgInfo.tpCreateMsg = typeof(C2PKM_SHENGCUN_START_ZHANLING);
                CPBFieldInfo item = new CPBFieldInfo(1, "id", false, false, null, typeof(int), 12, false, false);
                C2PKM_SHENGCUN_START_ZHANLING.gs_PBMsgInfo.AddFldInfo(item);
                C2PKM_SHENGCUN_START_ZHANLING.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2PKM_SHENGCUN_START_ZHANLING.gs_PBMsgInfo;
        }

        public int id
        {
            get
            {
                // Throws InvalidOperationException if id is read before it is set.
                return this._id.Value;
            }
            set
            {
                this._id = new int?(value);
            }
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        private int? _id;
    }

	/// <summary>
	/// Mirrors C2PKM_SHENGCUN_START_ZHANLING field for field, and keeps its own separate cached
	/// descriptor.
	/// </summary>
	public class PKM2C_SHENGCUN_START_ZHANLING : IPBData
	{
		public PKM2C_SHENGCUN_START_ZHANLING()
		{
			this.InitEventIndicator();
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (PKM2C_SHENGCUN_START_ZHANLING.gs_PBMsgInfo == null)
			{
				PKM2C_SHENGCUN_START_ZHANLING.gs_PBMsgInfo = new CPBMessageInfo();
				PKM2C_SHENGCUN_START_ZHANLING.gs_PBMsgInfo.strMsgName = "PKM2C_SHENGCUN_START_ZHANLING";
				PKM2C_SHENGCUN_START_ZHANLING.gs_PBMsgInfo.strPkgName = "Shengcun";
				PKM2C_SHENGCUN_START_ZHANLING.gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_SHENGCUN_START_ZHANLING);
				CPBFieldInfo item = new CPBFieldInfo(1, "id", false, false, null, typeof(int), 12, false, false);
				PKM2C_SHENGCUN_START_ZHANLING.gs_PBMsgInfo.AddFldInfo(item);
				PKM2C_SHENGCUN_START_ZHANLING.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PKM2C_SHENGCUN_START_ZHANLING.gs_PBMsgInfo;
		}

		public int id
		{
			get
			{
				// As in the other class, reading id before any assignment throws
				// InvalidOperationException.
				return this._id.Value;
			}
			set
			{
				this._id = new int?(value);
			}
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _id;
	}
}
