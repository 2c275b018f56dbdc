/*
 * Holds one voucher mall entry as a PBBase data object, with an id, ordering values, gold and
 * voucher amounts, display strings and per-store item identifiers. GetPBMsgInfo builds a static
 * descriptor once, listing 22 fields by number, wire name, CLR type and wire data type, and
 * returns the cached descriptor afterwards. Each descriptor entry has a matching public property
 * whose XmlElement name equals the registered field name, so PBBase and XML serialization use the
 * same names. Only id is a non-nullable int; every other number is a Nullable and every text value
 * a string, both null until assigned.
 */
using System;
using UnityEngine;
using PBBase;
using System.Xml.Serialization;
namespace PackVoucherMall
{
    [Serializable]
    [XmlType("VoucherMall")]
    public class VoucherMall : PBBase.IPBData
    {
        /// <summary>
        /// 消息信息结构
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// 构造函数
        /// </summary>
        public VoucherMall()
        {
        }

        /// <summary>
        /// 返回对象的消息信息
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// The descriptor is static and shared by all VoucherMall instances; it is created on
			// the first call only, and every later call returns that same object without
			// rebuilding it.
			if ( null == gs_PBMsgInfo )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				// Package and message names are string literals that match the namespace and class
				// name, so renaming either leaves these values unchanged.
				gs_PBMsgInfo.strPkgName = "PackVoucherMall";
				gs_PBMsgInfo.strMsgName = "VoucherMall";
				gs_PBMsgInfo.tpCreateMsg = typeof( VoucherMall );
				
				// Field numbers run 1 to 22 in the order added, and each name string matches the
				// XmlElement name of a property below. id is the only entry whose fourth argument
				// is false, mirroring that its property is a plain int rather than a Nullable.
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 1, "id", false, false, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 2, "sort_id", false, true, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 3, "order_by_weight", false, true, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 4, "voucher_amount", false, true, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 5, "reward_gold", false, true, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
				// String fields pair System.String with PBDT_STRING; res_id, title, tips, intro
				// and the four store item ids all use this pairing.
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 6, "res_id", false, true, null, typeof( System.String ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 7, "title", false, true, null, typeof( System.String ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 8, "card_id", false, true, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
				// is_other, is_recommend, bonus_times and tj_rank are registered as System.Byte
				// with PBDT_UINT8, so their values are limited to 0 through 255.
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 9, "is_other", false, true, null, typeof( System.Byte ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 10, "tips", false, true, null, typeof( System.String ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 11, "en_reward_times", false, true, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 12, "intro", false, true, null, typeof( System.String ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 13, "get_gold", false, true, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 14, "en_buy_times", false, true, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 15, "google_play_id", false, true, null, typeof( System.String ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 16, "is_recommend", false, true, null, typeof( System.Byte ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 17, "get_immediately", false, true, null, typeof( System.Int32 ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 18, "lenovo_itemid", false, true, null, typeof( System.String ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 19, "coolpad_itemid", false, true, null, typeof( System.String ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 20, "appstore_itemid", false, true, null, typeof( System.String ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 21, "bonus_times", false, true, null, typeof( System.Byte ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false) );
				gs_PBMsgInfo.AddFldInfo( new PBBase.CPBFieldInfo( 22, "tj_rank", false, true, null, typeof( System.Byte ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false) );
				
				// A field added to this schema goes above this call with the next unused number,
				// 23, and needs a matching property with the same XmlElement name.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			// The returned object is the shared static descriptor itself, so a change a caller
			// makes to it is seen by every later caller.
			return gs_PBMsgInfo;
        }

        /// <summary>
        /// id
        /// </summary>
        private System.Nullable<int> _id;
        [System.Xml.Serialization.XmlElement("id")]
        public int id
        {
            get
            {
                // Reading id where it was never assigned throws InvalidOperationException, since
                // Value is taken from an empty Nullable; the other properties return null instead.
                return this._id.Value;
            }
            
            set
            {
				// Assigning any int, including 0, marks id as set; this property offers no way to
				// clear it back to unset.
				this._id = new System.Nullable<int>(value);
            }
        }

        /// <summary>
        /// 排序ID
        /// </summary>
        private System.Nullable<int> _sort_id;
        [System.Xml.Serialization.XmlElement("sort_id")]
        public System.Nullable<int> sort_id
        {
            get
            {
                // sort_id and order_by_weight are returned as stored; null means never set or
                // cleared, so code that orders entries by them has to handle null before
                // comparing.
                return this._sort_id;
            }
            
            set
            {
                // Assigning null clears the value; unlike id, every Nullable setter in this class
                // passes the value through unchanged.
                this._sort_id = value;
            }
        }

        /// <summary>
        /// 升权重
        /// </summary>
        private System.Nullable<int> _order_by_weight;
        [System.Xml.Serialization.XmlElement("order_by_weight")]
        public System.Nullable<int> order_by_weight
        {
            get
            {
                return this._order_by_weight;
            }
            
            set
            {
                this._order_by_weight = value;
            }
        }

        /// <summary>
        /// 超值返利金额
        /// </summary>
        private System.Nullable<int> _voucher_amount;
        /// <summary>
        /// voucher_amount and reward_gold are 32-bit ints, so values above 2147483647 cannot be
        /// held; null stays distinct from an amount of 0.
        /// </summary>
        [System.Xml.Serialization.XmlElement("voucher_amount")]
        public System.Nullable<int> voucher_amount
        {
            get
            {
                return this._voucher_amount;
            }
            
            set
            {
                this._voucher_amount = value;
            }
        }

        /// <summary>
        /// 赠送金币
        /// </summary>
        private System.Nullable<int> _reward_gold;
        [System.Xml.Serialization.XmlElement("reward_gold")]
        public System.Nullable<int> reward_gold
        {
            get
            {
                return this._reward_gold;
            }
            
            set
            {
                this._reward_gold = value;
            }
        }

        /// <summary>
        /// res_id
        /// </summary>
        private string _res_id;
        /// <summary>
        /// res_id is stored as an arbitrary string with no format check in this class; empty
        /// strings and null are kept as given.
        /// </summary>
        [System.Xml.Serialization.XmlElement("res_id")]
        public string res_id
        {
            get
            {
                return this._res_id;
            }
            
            set
            {
                this._res_id = value;
            }
        }

        /// <summary>
        /// title
        /// </summary>
        private string _title;
        [System.Xml.Serialization.XmlElement("title")]
        public string title
        {
            get
            {
                return this._title;
            }
            
            set
            {
                this._title = value;
            }
        }

        /// <summary>
        /// 编号 1-冲600万送月卡 2-冲300万送实物
        /// </summary>
        private System.Nullable<int> _card_id;
        /// <summary>
        /// card_id stores any int; the codes listed in the summary above are not enforced here, so
        /// an unlisted number or null passes through untouched.
        /// </summary>
        [System.Xml.Serialization.XmlElement("card_id")]
        public System.Nullable<int> card_id
        {
            get
            {
                return this._card_id;
            }
            
            set
            {
                this._card_id = value;
            }
        }

        /// <summary>
        /// 是否其它 0-否 1-是
        /// </summary>
        private System.Nullable<byte> _is_other;
        /// <summary>
        /// is_other is a byte rather than a bool, so values other than 0 and 1 are accepted and
        /// stored; null means the flag was not set.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is_other")]
        public System.Nullable<byte> is_other
        {
            get
            {
                return this._is_other;
            }
            
            set
            {
                this._is_other = value;
            }
        }

        /// <summary>
        /// 提示
        /// </summary>
        private string _tips;
        [System.Xml.Serialization.XmlElement("tips")]
        public string tips
        {
            get
            {
                return this._tips;
            }
            
            set
            {
                this._tips = value;
            }
        }

        /// <summary>
        /// 赠送次数
        /// </summary>
        private System.Nullable<int> _en_reward_times;
        /// <summary>
        /// en_reward_times and en_buy_times are plain counts with no lower bound in this class, so
        /// a negative int is stored as given.
        /// </summary>
        [System.Xml.Serialization.XmlElement("en_reward_times")]
        public System.Nullable<int> en_reward_times
        {
            get
            {
                return this._en_reward_times;
            }
            
            set
            {
                this._en_reward_times = value;
            }
        }

        /// <summary>
        /// 简介
        /// </summary>
        private string _intro;
        [System.Xml.Serialization.XmlElement("intro")]
        public string intro
        {
            get
            {
                return this._intro;
            }
            
            set
            {
                this._intro = value;
            }
        }

        /// <summary>
        /// 获得玩家金币
        /// </summary>
        private System.Nullable<int> _get_gold;
        [System.Xml.Serialization.XmlElement("get_gold")]
        public System.Nullable<int> get_gold
        {
            get
            {
                return this._get_gold;
            }
            
            set
            {
                this._get_gold = value;
            }
        }

        /// <summary>
        /// 企业包可用次数
        /// </summary>
        private System.Nullable<int> _en_buy_times;
        [System.Xml.Serialization.XmlElement("en_buy_times")]
        public System.Nullable<int> en_buy_times
        {
            get
            {
                return this._en_buy_times;
            }
            
            set
            {
                this._en_buy_times = value;
            }
        }

        /// <summary>
        /// googleplay上的ID（为便于维护，临时将iosid合并到此）
        /// </summary>
        private string _google_play_id;
        /// <summary>
        /// google_play_id, lenovo_itemid, coolpad_itemid and appstore_itemid each hold a
        /// store-specific product id string; this class keeps all four side by side and does not
        /// pick one by platform.
        /// </summary>
        [System.Xml.Serialization.XmlElement("google_play_id")]
        public string google_play_id
        {
            get
            {
                return this._google_play_id;
            }
            
            set
            {
                this._google_play_id = value;
            }
        }

        /// <summary>
        /// 是否推荐
        /// </summary>
        private System.Nullable<byte> _is_recommend;
        /// <summary>
        /// is_recommend and tj_rank are separate fields, numbers 16 and 22; setting one does not
        /// change the other.
        /// </summary>
        [System.Xml.Serialization.XmlElement("is_recommend")]
        public System.Nullable<byte> is_recommend
        {
            get
            {
                return this._is_recommend;
            }
            
            set
            {
                this._is_recommend = value;
            }
        }

        /// <summary>
        /// 首冲赠送话费
        /// </summary>
        private System.Nullable<int> _get_immediately;
        /// <summary>
        /// get_immediately is a nullable int like the gold fields, so 0 and null remain different
        /// states.
        /// </summary>
        [System.Xml.Serialization.XmlElement("get_immediately")]
        public System.Nullable<int> get_immediately
        {
            get
            {
                return this._get_immediately;
            }
            
            set
            {
                this._get_immediately = value;
            }
        }

        /// <summary>
        /// 联想平台ID
        /// </summary>
        private string _lenovo_itemid;
        [System.Xml.Serialization.XmlElement("lenovo_itemid")]
        public string lenovo_itemid
        {
            get
            {
                return this._lenovo_itemid;
            }
            
            set
            {
                this._lenovo_itemid = value;
            }
        }

        /// <summary>
        /// 酷派平台ID
        /// </summary>
        private string _coolpad_itemid;
        [System.Xml.Serialization.XmlElement("coolpad_itemid")]
        public string coolpad_itemid
        {
            get
            {
                return this._coolpad_itemid;
            }
            
            set
            {
                this._coolpad_itemid = value;
            }
        }

        /// <summary>
        /// IOS-Appstore上的ID
        /// </summary>
        private string _appstore_itemid;
        [System.Xml.Serialization.XmlElement("appstore_itemid")]
        public string appstore_itemid
        {
            get
            {
                return this._appstore_itemid;
            }
            
            set
            {
                this._appstore_itemid = value;
            }
        }

        /// <summary>
        /// 返奖次数
        /// </summary>
        private System.Nullable<byte> _bonus_times;
        /// <summary>
        /// bonus_times is a byte count ranging from 0 to 255; an int value can only be assigned
        /// here through an explicit cast.
        /// </summary>
        [System.Xml.Serialization.XmlElement("bonus_times")]
        public System.Nullable<byte> bonus_times
        {
            get
            {
                return this._bonus_times;
            }
            
            set
            {
                this._bonus_times = value;
            }
        }

        /// <summary>
        /// 是否推荐
        /// </summary>
        private System.Nullable<byte> _tj_rank;
        /// <summary>
        /// tj_rank is the last registered field, number 22; a property added after it needs its own
        /// descriptor entry in GetPBMsgInfo as well.
        /// </summary>
        [System.Xml.Serialization.XmlElement("tj_rank")]
        public System.Nullable<byte> tj_rank
        {
            get
            {
                return this._tj_rank;
            }
            
            set
            {
                this._tj_rank = value;
            }
        }
    }
}
