/*
 * Carries a 3v3 score update with one unsigned score for each camp, a and b. GetPBMsgInfo builds a
 * descriptor on first use and caches it; the descriptor maps field 1 to score_a and field 2 to
 * score_b, both as uint32.
 */
using PBBase;

namespace PackG3v3
{
	public class PKM2C_G3V3_VS_UPDATE : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// 阵营a计分
		/// </summary>
		private uint? _score_a;
		/// <summary>
		/// 阵营a计分
		/// </summary>
		public uint score_a
		{
			get
			{
				// Reading a score that was never set or decoded throws InvalidOperationException,
				// because the nullable is cast directly.
				return (uint)this._score_a;
			}
			set
			{
				this._score_a = value;
			}
		}
		/// <summary>
		/// 阵营b计分
		/// </summary>
		private uint? _score_b;
		/// <summary>
		/// 阵营b计分
		/// </summary>
		public uint score_b
		{
			get
			{
				return (uint)this._score_b;
			}
			set
			{
				this._score_b = value;
			}
		}

		public PKM2C_G3V3_VS_UPDATE()
		{
			
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				CPBFieldInfo fldInfo;
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackG3v3";
				gs_PBMsgInfo.strMsgName = "PKM2C_G3V3_VS_UPDATE";
				gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_G3V3_VS_UPDATE);
				fldInfo = new CPBFieldInfo(1, "score_a", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(2, "score_b", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Registration is finished only after both score fields have been added.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
