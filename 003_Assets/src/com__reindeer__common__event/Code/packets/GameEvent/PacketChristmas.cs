/*
 * Describes the GiftExchangeBox message for the PBBase serializer, with an integer box_id and two
 * strings, open_date and award_date. GetPBMsgInfo builds its schema once and caches it in a static
 * field. It adds fields 1 to 3 in order and calls AddFldInfoFinished last.
 */
using System;
using PBBase;																				//For dll code. 


namespace PackChristmas
{
	public class GiftExchangeBox : IPBData
	{
		private static  CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// Only the first call fills in the names, the creating type and the fields. The else
		/// branch makes every later call return the cached instance at once.
		/// </summary>
		public static  CPBMessageInfo GetPBMsgInfo()
		{
			if( GiftExchangeBox.gs_PBMsgInfo == null)
			{
				GiftExchangeBox.gs_PBMsgInfo = new CPBMessageInfo();
			}
			else
			{
				return GiftExchangeBox.gs_PBMsgInfo;
			}
			GiftExchangeBox.gs_PBMsgInfo.strMsgName = "GiftExchangeBox";
			GiftExchangeBox.gs_PBMsgInfo.strPkgName = "PackChristmas";
			GiftExchangeBox.gs_PBMsgInfo.tpCreateMsg = typeof(GiftExchangeBox);
			CPBFieldInfo fieldInfo;
			fieldInfo = new  CPBFieldInfo( 1, "box_id", false, false, null, typeof(System.Int32), 12, false, false);
			GiftExchangeBox.gs_PBMsgInfo.AddFldInfo(fieldInfo);
			fieldInfo = new  CPBFieldInfo( 2, "open_date", false, false, null, typeof(System.String), 20, false, false);
			GiftExchangeBox.gs_PBMsgInfo.AddFldInfo(fieldInfo);
			fieldInfo = new  CPBFieldInfo( 3, "award_date", false, false, null, typeof(System.String), 20, false, false);
			GiftExchangeBox.gs_PBMsgInfo.AddFldInfo(fieldInfo);
			
			GiftExchangeBox.gs_PBMsgInfo.AddFldInfoFinished();
			return GiftExchangeBox.gs_PBMsgInfo;
		}
		private System.Nullable<int> _box_id;
		public int box_id
		{
			// Reading .Value on an unset nullable throws InvalidOperationException. So box_id
			// cannot be read before it is assigned, and it never quietly returns 0.
			get { return _box_id.Value;}
			set{ _box_id = value;}
		}
		private string _open_date;
		public string open_date
		{
			get { return _open_date;}
			set{ _open_date = value;}
		}
		private string _award_date;
		public string award_date
		{
			get { return _award_date;}
			set{ _award_date = value;}
		}
	}
}
