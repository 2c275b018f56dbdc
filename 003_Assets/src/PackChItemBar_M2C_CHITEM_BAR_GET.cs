/*
 * Describes and holds one server-to-client message of the PackChItemBar package. A lazily built,
 * cached CPBMessageInfo lists ten numbered fields with their names, types and nested message
 * infos, and the backing fields below carry the values. GetPBMsgInfo also pulls in the ChItemBar
 * and ChItemStrong descriptions, so those types build theirs first. Lists and nullable values stay
 * null until set, while size and item_type expose non-nullable values.
 */
namespace PackChItemBar
{
	using System.Collections.Generic;

	public class M2C_CHITEM_BAR_GET : PBBase.IPBData
	{
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Returns the cached description when present. The cache is written only at the end,
			// after AddFldInfoFinished, so a returned info has all its fields.
			PBBase.CPBMessageInfo minfo=gs_PBMsgInfo;
			if( minfo != null)
			{
				return minfo;
			}

			minfo = new PBBase.CPBMessageInfo();
			minfo.strPkgName=("PackChItemBar");
			minfo.strMsgName=("M2C_CHITEM_BAR_GET");
			minfo.tpCreateMsg = typeof(M2C_CHITEM_BAR_GET);

			PBBase.CPBFieldInfo finfo	= null;

			// Fields 1 and 3 are the only list fields and the only ones with the first flag set.
			// Their element descriptions come from the nested types' own GetPBMsgInfo.
			finfo = new PBBase.CPBFieldInfo((int)1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20436), true, true, ChItemBar.GetPBMsgInfo(), typeof(List<ChItemBar>), 21, false, false);
			minfo.AddFldInfo(finfo);

			// The second flag is false only for fields 2 and 8, the two properties whose getters
			// read .Value instead of returning the nullable.
			finfo = new PBBase.CPBFieldInfo((int)2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44640), false, false, null, typeof(int), 12, false, false);
			minfo.AddFldInfo(finfo);

			finfo = new PBBase.CPBFieldInfo((int)3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44652), true, true, ChItemStrong.GetPBMsgInfo(), typeof(List<ChItemStrong>), 21, false, false);
			minfo.AddFldInfo(finfo);

			finfo = new PBBase.CPBFieldInfo((int)4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44680), false, true, null, typeof(int), 12, false, false);
			minfo.AddFldInfo(finfo);

			finfo = new PBBase.CPBFieldInfo((int)5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44714), false, true, null, typeof(int), 12, false, false);
			minfo.AddFldInfo(finfo);

			finfo = new PBBase.CPBFieldInfo((int)6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44754), false, true, null, typeof(int), 12, false, false);
			minfo.AddFldInfo(finfo);

			finfo = new PBBase.CPBFieldInfo((int)7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44790), false, true, null, typeof(int), 12, false, false);
			minfo.AddFldInfo(finfo);

			finfo = new PBBase.CPBFieldInfo((int)8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44232), false, false, null, typeof(byte), 14, false, false);
			minfo.AddFldInfo(finfo);

			finfo = new PBBase.CPBFieldInfo((int)9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44832), false, true, null, typeof(byte), 14, false, false);
			minfo.AddFldInfo(finfo);

			finfo = new PBBase.CPBFieldInfo((int)10, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44860), false, true, null, typeof(byte), 14, false, false);
			minfo.AddFldInfo(finfo);
			// Called once, after every field has been added and before the info is cached.
			minfo.AddFldInfoFinished();
			gs_PBMsgInfo=minfo;
			return minfo;
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		List<ChItemBar> _items;
		int? _size = (int?)null;
		List<ChItemStrong> _item_strongs;
		int? _reach_jewel_lev = (int?)null;
		int? _next_jewel_lev_cnt = (int?)null;
		int? _reach_strong_lev = (int?)null;
		int? _next_strong_lev_cnt = (int?)null;
		byte? _item_type = (byte?)null;
		byte? _reach_jl_lev = (byte?)null;
		byte? _next_jl_lev_cnt = (byte?)null;

		public List<ChItemBar> items
		{
			get { return _items; }
			set { _items=value; }
		}

		public int size
		{
			// Reading size before it has been set throws InvalidOperationException from
			// Nullable.Value, unlike the int? properties, which return null.
			get { return _size.Value; }
			set { _size=value; }
		}

		public List<ChItemStrong> item_strongs
		{
			get { return _item_strongs; }
			set { _item_strongs=value; }
		}

		public int? reach_jewel_lev
		{
			get { return _reach_jewel_lev; }
			set { _reach_jewel_lev=value; }
		}

		public int? next_jewel_lev_cnt
		{
			get { return _next_jewel_lev_cnt; }
			set { _next_jewel_lev_cnt=value; }
		}

		public int? reach_strong_lev
		{
			get { return _reach_strong_lev; }
			set { _reach_strong_lev=value; }
		}

		public int? next_strong_lev_cnt
		{
			get { return _next_strong_lev_cnt; }
			set { _next_strong_lev_cnt=value; }
		}

		public byte item_type
		{
			// As with size, reading an unset item_type throws.
			get { return _item_type.Value; }
			set { _item_type=value; }
		}

		public byte? reach_jl_lev
		{
			get { return _reach_jl_lev; }
			set { _reach_jl_lev=value; }
		}

		public byte? next_jl_lev_cnt
		{
			get { return _next_jl_lev_cnt; }
			set { _next_jl_lev_cnt=value; }
		}

	}
}
