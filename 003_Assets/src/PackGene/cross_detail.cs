/*
 * Declares message "Scross_detail", which cross uses as its gene_info field: a list of ints, jjs,
 * plus the ints quality and star. GetPBMsgInfo builds the field table on its first call and caches
 * it. Quality and star wrap nullable fields, while jjs holds a list reference.
 */
using System.Collections.Generic;

namespace PackGene
{
	public class cross_detail : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private List<int> _jjs;

		private int? _quality;

		private int? _star;

		public cross_detail()
		{
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (cross_detail.gs_PBMsgInfo == null)
			{
				cross_detail.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				cross_detail.gs_PBMsgInfo.strPkgName = "game.protoBuf.msg";
				cross_detail.gs_PBMsgInfo.strMsgName = "Scross_detail";
				cross_detail.gs_PBMsgInfo.tpCreateMsg = typeof(cross_detail);
				// jjs is the only entry here that passes true for both the third and fourth
				// arguments, and its type is List<int> rather than int.
				PBBase.CPBFieldInfo info = new PBBase.CPBFieldInfo(1, "jjs", true, true, null, typeof(List<int>), 12, false, false);
				cross_detail.gs_PBMsgInfo.AddFldInfo(info);
				info = new PBBase.CPBFieldInfo(2, "quality", false, false, null, typeof(int), 12, false, false);
				cross_detail.gs_PBMsgInfo.AddFldInfo(info);
				info = new PBBase.CPBFieldInfo(3, "star", false, false, null, typeof(int), 12, false, false);
				cross_detail.gs_PBMsgInfo.AddFldInfo(info);
				cross_detail.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return cross_detail.gs_PBMsgInfo;
		}

		/// <summary>
		/// Returns null until assigned; the setter keeps the caller's list instance, not a copy.
		/// </summary>
		public List<int> jjs
		{
			get
			{
				return this._jjs;
			}
			set
			{
				this._jjs = value;
			}
		}

		public int quality
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if quality was never set; star behaves the same
				// way.
				return this._quality.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._quality = new int?(value);
			}
		}

		public int star
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._star.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._star = new int?(value);
			}
		}
	}
}
