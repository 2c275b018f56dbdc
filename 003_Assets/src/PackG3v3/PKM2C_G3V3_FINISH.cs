/*
 * Describes the 3v3 match-end message as protobuf-style data: a winning camp, a star flag and two
 * nested g3v3_camp_result records. Scalars sit in nullable backing fields. GetPBMsgInfo builds a
 * descriptor once, caches it, and maps field numbers 1 to 4 onto these properties.
 */
using PBBase;
using PackG3v3;

namespace PackG3v3
{
	public class PKM2C_G3V3_FINISH : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// 胜利阵营
		/// </summary>
		private uint? _win_camp;
		/// <summary>
		/// 胜利阵营
		/// </summary>
		public uint win_camp
		{
			get
			{
				// Casting the nullable field throws InvalidOperationException if win_camp was
				// never assigned or decoded, so read it only after it is set.
				return (uint)this._win_camp;
			}
			set
			{
				this._win_camp = value;
			}
		}
		/// <summary>
		/// 是否有升星
		/// </summary>
		private bool? _is_star;
		/// <summary>
		/// 是否有升星
		/// </summary>
		public bool is_star
		{
			get
			{
				// Same rule as win_camp: an unset flag throws here rather than returning false.
				return (bool)this._is_star;
			}
			set
			{
				this._is_star = value;
			}
		}
		/// <summary>
		/// 阵营a
		/// </summary>
		private g3v3_camp_result _camp_a;
		/// <summary>
		/// 阵营a
		/// </summary>
		public g3v3_camp_result camp_a
		{
			get
			{
				return this._camp_a;
			}
			set
			{
				this._camp_a = value;
			}
		}
		/// <summary>
		/// 阵营b
		/// </summary>
		private g3v3_camp_result _camp_b;
		/// <summary>
		/// 阵营b
		/// </summary>
		public g3v3_camp_result camp_b
		{
			get
			{
				return this._camp_b;
			}
			set
			{
				this._camp_b = value;
			}
		}

		public PKM2C_G3V3_FINISH()
		{
			
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Built on the first call only; later calls return the cached instance.
			if (null == gs_PBMsgInfo)
			{
				CPBFieldInfo fldInfo;
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackG3v3";
				gs_PBMsgInfo.strMsgName = "PKM2C_G3V3_FINISH";
				gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_G3V3_FINISH);
				fldInfo = new CPBFieldInfo(1, "win_camp", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(2, "is_star", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// camp_a and camp_b both use the one cached g3v3_camp_result descriptor and differ
				// only in field number, 3 versus 4.
				fldInfo = new CPBFieldInfo(3, "camp_a", false, false, g3v3_camp_result.GetPBMsgInfo(), typeof(g3v3_camp_result), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(4, "camp_b", false, false, g3v3_camp_result.GetPBMsgInfo(), typeof(g3v3_camp_result), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Called only after all four fields have been added.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
