/*
 * Describes one entry of M2C_GENE_PEIYANG_INFO.peiyangs: ints id, pos and end_time plus price and
 * is_open, numbered 1 to 5. The first three are exposed as plain int and throw when read unset,
 * while price and is_open are exposed as nullable so callers can test HasValue instead.
 */
using System;
using PBBase;
namespace PackGene
{
	public class Peiyang : global::PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		public Peiyang()
		{
			this.OnCreate();
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo != null)
			{
				return gs_PBMsgInfo;
			}
			gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "packGene";
			gs_PBMsgInfo.strMsgName = "Peiyang";
			gs_PBMsgInfo.tpCreateMsg = typeof(Peiyang);
			CPBFieldInfo fldInfo;
			fldInfo = new global::PBBase.CPBFieldInfo(1, "id", false, false, null, typeof(int), 12, false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			fldInfo = new global::PBBase.CPBFieldInfo(2, "pos", false, false, null, typeof(int), 12, false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			fldInfo = new global::PBBase.CPBFieldInfo(3, "end_time", false, false, null, typeof(int), 12, false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			// price and is_open pass true as the fourth argument where the three int fields pass
			// false, matching the two properties that expose a nullable value.
			fldInfo = new global::PBBase.CPBFieldInfo(4, "price", false, true, null, typeof(int), 12, false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			fldInfo = new global::PBBase.CPBFieldInfo(5, "is_open", false, true, null, typeof(bool), 17, false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}
		private Nullable<int> _id;
		public int id
		{
			get
			{
				return this._id.Value;
			}
			set
			{
				this._id = value;
			}
		}
		private Nullable<int> _pos;
		public int pos
		{
			get
			{
				return this._pos.Value;
			}
			set
			{
				this._pos = value;
			}
		}
		private Nullable<int> _end_time;
		public int end_time
		{
			get
			{
				return this._end_time.Value;
			}
			set
			{
				this._end_time = value;
			}
		}
		private Nullable<int> _price;
		/// <summary>
		/// Returns the stored nullable as is, so a price never set reads back as null rather than
		/// throwing.
		/// </summary>
		public Nullable<int> price
		{
			get
			{
				return _price;
			}
			set
			{
				this._price = value;
			}
		}
		private Nullable<bool> _is_open;
		/// <summary>
		/// Behaves like price: an is_open never set reads as null.
		/// </summary>
		public Nullable<bool> is_open
		{
			get
			{
				return _is_open;
			}
			set
			{
				this._is_open = value;
			}
		}
	}
}
