/*
 * Pairs an int pos with an int price, fields 1 and 2, as the element type of
 * M2C_GENE_PEIYANG_INFO.config_price; its descriptor is built on the first GetPBMsgInfo call and
 * cached in a static field.
 */
using System;
using PBBase;
namespace PackGene
{
	public class PeiyangPrice : global::PBBase.IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		public PeiyangPrice()
		{
			this.OnCreate();
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo != null)
			{
				return gs_PBMsgInfo;
			}
			gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "packGene";
			gs_PBMsgInfo.strMsgName = "PeiyangPrice";
			gs_PBMsgInfo.tpCreateMsg = typeof(PeiyangPrice);
			CPBFieldInfo fldInfo;
			fldInfo = new global::PBBase.CPBFieldInfo(1, "pos", false, false, null, typeof(int), 12, false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			fldInfo = new global::PBBase.CPBFieldInfo(2, "price", false, false, null, typeof(int), 12, false,false);
			gs_PBMsgInfo.AddFldInfo(fldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}
		private Nullable<int> _pos;
		public int pos
		{
			get
			{
				return this._pos.Value;
			}
			set
			{
				this._pos = value;
			}
		}
		/// <summary>
		/// Unlike Peiyang.price, this price is exposed as plain int, so reading it before it is set
		/// throws InvalidOperationException.
		/// </summary>
		private Nullable<int> _price;
		public int price
		{
			get
			{
				return this._price.Value;
			}
			set
			{
				this._price = value;
			}
		}
	}
}
