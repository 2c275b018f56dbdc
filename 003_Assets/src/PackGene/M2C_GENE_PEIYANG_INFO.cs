/*
 * Groups two repeated nested fields, config_price of PeiyangPrice and peiyangs of Peiyang, with an
 * int opened_num into one packGene message. Building its descriptor calls each nested type's
 * GetPBMsgInfo, so those descriptors are created, or taken from their caches, before this one is
 * finished.
 */
using System;
using System.Collections.Generic;
using PBBase;
namespace PackGene
{
	public class M2C_GENE_PEIYANG_INFO : global::PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		public M2C_GENE_PEIYANG_INFO()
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
			gs_PBMsgInfo.strMsgName = "M2C_GENE_PEIYANG_INFO";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GENE_PEIYANG_INFO);
			CPBFieldInfo fldInfo;
			// Unlike the scalar fields, both list fields pass true for the two flags and hand over
			// the element type's descriptor in place of null.
			fldInfo = new global::PBBase.CPBFieldInfo(1, "config_price", true, true, global::PackGene.PeiyangPrice.GetPBMsgInfo(), typeof(List<PeiyangPrice>), 21, false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			fldInfo = new global::PBBase.CPBFieldInfo(2, "peiyangs", true, true, global::PackGene.Peiyang.GetPBMsgInfo(), typeof(List<Peiyang>), 21, false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			fldInfo = new global::PBBase.CPBFieldInfo(3, "opened_num", false, false, null, typeof(int), 12, false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}
		/// <summary>
		/// Starts as an empty list so items can be added at once; the setter stores whatever is
		/// passed, null included.
		/// </summary>
		private List<PeiyangPrice> _config_price = new List<PeiyangPrice>();
		public List<PeiyangPrice> config_price
		{
			get
			{
				return _config_price;
			}
			set
			{
				this._config_price = value;
			}
		}
		private List<Peiyang> _peiyangs = new List<Peiyang>();
		public List<Peiyang> peiyangs
		{
			get
			{
				return _peiyangs;
			}
			set
			{
				this._peiyangs = value;
			}
		}
		/// <summary>
		/// opened_num throws InvalidOperationException if read before it is set.
		/// </summary>
		private Nullable<int> _opened_num;
		public int opened_num
		{
			get
			{
				return this._opened_num.Value;
			}
			set
			{
				this._opened_num = value;
			}
		}
	}
}
