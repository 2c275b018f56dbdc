/*
 * Declares message "Scross" with eight fields: the ints id, ch_gene_id, gene_id and status, the
 * bool is_code, a nested cross_detail gene_info, the string nick and the bool is_self.
 * GetPBMsgInfo builds the field table once and caches it. Because the gene_info entry carries
 * cross_detail.GetPBMsgInfo(), building this table also builds cross_detail's metadata. Value-type
 * properties wrap nullable backing fields, and the reference fields stay null until assigned.
 */
namespace PackGene
{
	public class cross : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private int? _id;

		private int? _ch_gene_id;

		private int? _gene_id;

		private bool? _is_code;

		private int? _status;

		private cross_detail _gene_info;

		private string _nick;

		private bool? _is_self;

		public cross()
		{
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (cross.gs_PBMsgInfo == null)
			{
				cross.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				cross.gs_PBMsgInfo.strPkgName = "game.protoBuf.msg";
				// The registered message name is "Scross", not the class name "cross".
				cross.gs_PBMsgInfo.strMsgName = "Scross";
				cross.gs_PBMsgInfo.tpCreateMsg = typeof(cross);
				// Entries are added in field-number order from 1 to 7, then 20 for is_self.
				PBBase.CPBFieldInfo info = new PBBase.CPBFieldInfo(1, "id", false, false, null, typeof(int), 12, false, false);
				cross.gs_PBMsgInfo.AddFldInfo(info);
				info = new PBBase.CPBFieldInfo(2, "ch_gene_id", false, false, null, typeof(int), 12, false, false);
				cross.gs_PBMsgInfo.AddFldInfo(info);
				info = new PBBase.CPBFieldInfo(3, "gene_id", false, false, null, typeof(int), 12, false, false);
				cross.gs_PBMsgInfo.AddFldInfo(info);
				info = new PBBase.CPBFieldInfo(4, "is_code", false, false, null, typeof(bool), 17, false, false);
				cross.gs_PBMsgInfo.AddFldInfo(info);
				info = new PBBase.CPBFieldInfo(5, "status", false, false, null, typeof(int), 12, false, false);
				cross.gs_PBMsgInfo.AddFldInfo(info);
				// Passes the nested type's own metadata. The first cross.GetPBMsgInfo call
				// therefore also runs cross_detail.GetPBMsgInfo, which returns its cached object
				// if it has already been built.
				info = new PBBase.CPBFieldInfo(6, "gene_info", false, false, cross_detail.GetPBMsgInfo(), typeof(cross_detail), 21, false, false);
				cross.gs_PBMsgInfo.AddFldInfo(info);
				info = new PBBase.CPBFieldInfo(7, "nick", false, false, null, typeof(string), 20, false, false);
				cross.gs_PBMsgInfo.AddFldInfo(info);
				// Only this entry passes true as the fourth argument, and is_self is exposed as
				// bool? rather than bool.
				info = new PBBase.CPBFieldInfo(20, "is_self", false, true, null, typeof(bool), 17, false, false);
				cross.gs_PBMsgInfo.AddFldInfo(info);
				cross.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return cross.gs_PBMsgInfo;
		}

		public int id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Each getter for id, ch_gene_id, gene_id, is_code and status throws
				// InvalidOperationException if its field was never set, because the backing
				// nullable starts out null.
				return this._id.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._id = new int?(value);
			}
		}

		public int ch_gene_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._ch_gene_id.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._ch_gene_id = new int?(value);
			}
		}

		public int gene_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._gene_id.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._gene_id = new int?(value);
			}
		}

		public bool is_code
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._is_code.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._is_code = new bool?(value);
			}
		}

		public int status
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._status.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._status = new int?(value);
			}
		}

		/// <summary>
		/// Plain reference property that returns null until assigned. The setter stores the given
		/// cross_detail object itself, so later changes to that object show through here.
		/// </summary>
		public cross_detail gene_info
		{
			get
			{
				return this._gene_info;
			}
			set
			{
				this._gene_info = value;
			}
		}

		public string nick
		{
			get
			{
				return this._nick;
			}
			set
			{
				this._nick = value;
			}
		}

		/// <summary>
		/// Unlike the other value-type properties, this one passes null straight through, so
		/// reading it before assignment yields null instead of throwing.
		/// </summary>
		public bool? is_self
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._is_self;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._is_self = value;
			}
		}
	}
}
