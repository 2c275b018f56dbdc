/*
 * Declares message M2C_GENE_PEIYANG_QUICK_FIN, which has one int field, pos, numbered 1.
 * GetPBMsgInfo builds this metadata on first use and caches it in a static field for later calls.
 */
namespace PackGene
{
	public class M2C_GENE_PEIYANG_QUICK_FIN : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Null until the setter runs; the setter wraps the value, and the getter unwraps it with
		/// Value.
		/// </summary>
		private int? _pos;

		public M2C_GENE_PEIYANG_QUICK_FIN()
		{
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (M2C_GENE_PEIYANG_QUICK_FIN.gs_PBMsgInfo == null)
			{
				M2C_GENE_PEIYANG_QUICK_FIN.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				M2C_GENE_PEIYANG_QUICK_FIN.gs_PBMsgInfo.strPkgName = "game.protoBuf.msg";
				M2C_GENE_PEIYANG_QUICK_FIN.gs_PBMsgInfo.strMsgName = "M2C_GENE_PEIYANG_QUICK_FIN";
				M2C_GENE_PEIYANG_QUICK_FIN.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GENE_PEIYANG_QUICK_FIN);
				PBBase.CPBFieldInfo info = new PBBase.CPBFieldInfo(1, "pos", false, false, null, typeof(int), 12, false, false);
				M2C_GENE_PEIYANG_QUICK_FIN.gs_PBMsgInfo.AddFldInfo(info);
				M2C_GENE_PEIYANG_QUICK_FIN.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_GENE_PEIYANG_QUICK_FIN.gs_PBMsgInfo;
		}

		public int pos
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// If pos was never set, this throws InvalidOperationException rather than
				// returning 0.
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
