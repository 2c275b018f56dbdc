/*
 * Describes and holds a server-to-client update carrying six optional level and count values,
 * using the same cached GetPBMsgInfo pattern as the other PackChItemBar messages. Every field is
 * nullable and every descriptor has the second flag set, so no getter throws when a value is
 * absent.
 */
namespace PackChItemBar
{
	public class M2C_CHITEM_BAR_ITEM_STRONG_INFO_UPDATE : PBBase.IPBData
	{
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBMessageInfo minfo=gs_PBMsgInfo;
			if( minfo != null)
			{
				return minfo;
			}

			minfo = new PBBase.CPBMessageInfo();
			minfo.strPkgName=("PackChItemBar");
			minfo.strMsgName=("M2C_CHITEM_BAR_ITEM_STRONG_INFO_UPDATE");
			minfo.tpCreateMsg = typeof(M2C_CHITEM_BAR_ITEM_STRONG_INFO_UPDATE);

			PBBase.CPBFieldInfo finfo	= null;

			// Numbering starts at 2 and no field 1 is declared. The name keys 44680 through 44860
			// are the same ones the GET message uses for its fields 4 to 7, 9 and 10, but here the
			// jewel values are byte and the strong values are short instead of int.
			finfo = new PBBase.CPBFieldInfo((int)2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44680), false, true, null, typeof(byte), 14, false, false);
			minfo.AddFldInfo(finfo);

			finfo = new PBBase.CPBFieldInfo((int)3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44714), false, true, null, typeof(byte), 14, false, false);
			minfo.AddFldInfo(finfo);

			finfo = new PBBase.CPBFieldInfo((int)4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44754), false, true, null, typeof(short), 11, false, false);
			minfo.AddFldInfo(finfo);

			finfo = new PBBase.CPBFieldInfo((int)5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44790), false, true, null, typeof(short), 11, false, false);
			minfo.AddFldInfo(finfo);

			finfo = new PBBase.CPBFieldInfo((int)6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44832), false, true, null, typeof(byte), 14, false, false);
			minfo.AddFldInfo(finfo);

			finfo = new PBBase.CPBFieldInfo((int)7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44860), false, true, null, typeof(byte), 14, false, false);
			minfo.AddFldInfo(finfo);
			minfo.AddFldInfoFinished();
			gs_PBMsgInfo=minfo;
			return minfo;
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Backing fields start as null, and a setter given null clears the value again.
		/// </summary>
		byte? _reach_jewel_lev = (byte?)null;
		byte? _next_jewel_lev_cnt = (byte?)null;
		short? _reach_strong_lev = (short?)null;
		short? _next_strong_lev_cnt = (short?)null;
		byte? _reach_jl_lev = (byte?)null;
		byte? _next_jl_lev_cnt = (byte?)null;

		public byte? reach_jewel_lev
		{
			get { return _reach_jewel_lev; }
			set { _reach_jewel_lev=value; }
		}

		public byte? next_jewel_lev_cnt
		{
			get { return _next_jewel_lev_cnt; }
			set { _next_jewel_lev_cnt=value; }
		}

		public short? reach_strong_lev
		{
			get { return _reach_strong_lev; }
			set { _reach_strong_lev=value; }
		}

		public short? next_strong_lev_cnt
		{
			get { return _next_strong_lev_cnt; }
			set { _next_strong_lev_cnt=value; }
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
