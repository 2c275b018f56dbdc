/*
 * Holds the single int field pos, numbered 1, of the packGene message C2M_GENE_PEIYANG_CONFIRM and
 * builds its descriptor lazily, caching it in a static field shared by all instances.
 */
using System;
using PBBase;
namespace PackGene
{
	public class C2M_GENE_PEIYANG_CONFIRM : global::PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		public C2M_GENE_PEIYANG_CONFIRM()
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
			gs_PBMsgInfo.strMsgName = "C2M_GENE_PEIYANG_CONFIRM";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GENE_PEIYANG_CONFIRM);
			CPBFieldInfo fldInfo;
			fldInfo = new global::PBBase.CPBFieldInfo(1, "pos", false, false, null, typeof(int), 12, false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}
		private Nullable<int> _pos;
		public int pos
		{
			get
			{
				// Reading pos before it is assigned throws InvalidOperationException, since the
				// getter takes Nullable.Value.
				return this._pos.Value;
			}
			set
			{
				this._pos = value;
			}
		}
	}
}
