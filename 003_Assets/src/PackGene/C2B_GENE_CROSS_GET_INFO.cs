/*
 * Describes an empty message named C2B_GENE_CROSS_GET_INFO in package game.protoBuf.msg.
 * GetPBMsgInfo builds its metadata on the first call, adding no field entries, and every later
 * call returns the same cached object.
 */
namespace PackGene
{
	public class C2B_GENE_CROSS_GET_INFO : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		public C2B_GENE_CROSS_GET_INFO()
		{
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (C2B_GENE_CROSS_GET_INFO.gs_PBMsgInfo == null)
			{
				C2B_GENE_CROSS_GET_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2B_GENE_CROSS_GET_INFO.gs_PBMsgInfo.strPkgName = "game.protoBuf.msg";
				C2B_GENE_CROSS_GET_INFO.gs_PBMsgInfo.strMsgName = "C2B_GENE_CROSS_GET_INFO";
				C2B_GENE_CROSS_GET_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GENE_CROSS_GET_INFO);
				C2B_GENE_CROSS_GET_INFO.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2B_GENE_CROSS_GET_INFO.gs_PBMsgInfo;
		}
	}
}
