/*
 * Describes a request message with one int32 field, last_updated, and lazily builds the static
 * schema descriptor the PBBase layer reads to encode it. GetPBMsgInfo fills the descriptor once
 * and then keeps returning it, while the property keeps its value in a nullable backing field.
 */
using System;
using UnityEngine;
using PBBase;
using System.Xml.Serialization;
namespace PackVoucherMall
{
    [Serializable]
    [XmlType("C2M_VOUCHER_MALL_INFO_GET")]
    public class C2M_VOUCHER_MALL_INFO_GET : PBBase.IPBData
    {
        /// <summary>
        /// 消息信息结构
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// 构造函数
        /// </summary>
        public C2M_VOUCHER_MALL_INFO_GET()
        {
        }

        /// <summary>
        /// 返回对象的消息信息
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Only the first call builds the descriptor; every later call skips straight to
			// returning the cached object.
			if ( null == gs_PBMsgInfo )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackVoucherMall";
				gs_PBMsgInfo.strMsgName = "C2M_VOUCHER_MALL_INFO_GET";
				gs_PBMsgInfo.tpCreateMsg = typeof( C2M_VOUCHER_MALL_INFO_GET );
				
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 1, "last_updated", false, false, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
        }

        /// <summary>
        /// last_updated
        /// </summary>
        private System.Nullable<int> _last_updated;
        [System.Xml.Serialization.XmlElement("last_updated")]
        public int last_updated
        {
            get
            {
                // Reading this before any assignment throws InvalidOperationException, because
                // Value is taken from an empty Nullable.
                return this._last_updated.Value;
            }
            
            set
            {
				this._last_updated = new System.Nullable<int>(value);
            }
        }
    }
}
