/*
 * Holds two int fields, ch_gene_id and pos, for a packGene message and exposes a static descriptor
 * of them; GetPBMsgInfo fills that descriptor on first use and returns the same object on every
 * later call.
 */
using System;
using PBBase;
namespace PackGene
{
	public class C2M_GENE_PEIYANG : global::PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		public C2M_GENE_PEIYANG()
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
			gs_PBMsgInfo.strMsgName = "C2M_GENE_PEIYANG";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GENE_PEIYANG);
			CPBFieldInfo fldInfo;
			fldInfo = new global::PBBase.CPBFieldInfo(1, "ch_gene_id", false, false, null, typeof(int), 12, false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			fldInfo = new global::PBBase.CPBFieldInfo(2, "pos", false, false, null, typeof(int), 12, false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			// Called once, after every field has been added to the descriptor.
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}
		/// <summary>
		/// Null until the setter runs, so reading ch_gene_id before a value is assigned throws
		/// InvalidOperationException from Nullable.Value.
		/// </summary>
		private Nullable<int> _ch_gene_id;
		public int ch_gene_id
		{
			get
			{
				return this._ch_gene_id.Value;
			}
			set
			{
				this._ch_gene_id = value;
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
	}
}
