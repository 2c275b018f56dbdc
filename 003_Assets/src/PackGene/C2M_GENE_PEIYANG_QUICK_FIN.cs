/*
 * Describes message C2M_GENE_PEIYANG_QUICK_FIN, which has one int field, pos, numbered 1.
 * GetPBMsgInfo fills the static metadata on its first call and returns the cached instance
 * afterwards, and pos keeps its value in a nullable backing field.
 */
namespace PackGene
{
	public class C2M_GENE_PEIYANG_QUICK_FIN : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Stays null until pos is assigned, so reading pos before any assignment throws
		/// InvalidOperationException from Nullable.Value.
		/// </summary>
		private int? _pos;

		public C2M_GENE_PEIYANG_QUICK_FIN()
		{
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_GENE_PEIYANG_QUICK_FIN.gs_PBMsgInfo == null)
			{
				C2M_GENE_PEIYANG_QUICK_FIN.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2M_GENE_PEIYANG_QUICK_FIN.gs_PBMsgInfo.strPkgName = "game.protoBuf.msg";
				C2M_GENE_PEIYANG_QUICK_FIN.gs_PBMsgInfo.strMsgName = "C2M_GENE_PEIYANG_QUICK_FIN";
				C2M_GENE_PEIYANG_QUICK_FIN.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GENE_PEIYANG_QUICK_FIN);
				// Describes pos as field 1; the entry is added before AddFldInfoFinished is
				// called.
				PBBase.CPBFieldInfo info = new PBBase.CPBFieldInfo(1, "pos", false, false, null, typeof(int), 12, false, false);
				C2M_GENE_PEIYANG_QUICK_FIN.gs_PBMsgInfo.AddFldInfo(info);
				C2M_GENE_PEIYANG_QUICK_FIN.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_GENE_PEIYANG_QUICK_FIN.gs_PBMsgInfo;
		}

		public int pos
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._pos.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._pos = new int?(value);
			}
		}
	}
}
