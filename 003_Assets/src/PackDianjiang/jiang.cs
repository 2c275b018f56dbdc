/*
 * Defines jiang, the player entry that PKB2C_DIANJIANG_GET_INFO carries in its all_players list.
 * An entry holds a unique key, nickname, rank, fight capacity, two silver amounts, faction, and an
 * Appear sub-message. GetPBMsgInfo builds one static descriptor on first use and registers eight
 * fields in tag order 1 to 8. The last field calls Appear.GetPBMsgInfo(), so Appear's descriptor
 * is created or reused while this one is being built. String and Appear values are plain
 * references that read as null when unset. The five int fields sit in Nullable<int>, and their
 * getters throw InvalidOperationException until assigned.
 */
using UnityEngine;
using System;
namespace PackDianjiang
{
    public class jiang : PBBase.IPBData
    {
        //////////////////////////////////////////////////////////////////////////
        //
        //定义
        //
        /*
        message jiang
        {
	        required string unique_key = 1;//角色唯一标识
	        optional string nick = 2;//昵称
	        optional int32 rank = 3 ;//排名
	        optional int32 fight_capacity = 4;//战斗力
	        optional int32 silver_1 = 5;//豪言银币数
	        optional int32 silver_2 = 6;//竞猜的银币数
	        optional int32 zhenying = 7;//派系
        }
        */

        //属性变量定义,不能直接访问
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        string _unique_key;
        string _nick;
        /// <summary>
        /// Wrapped by an int property. After rank = 3 the getter returns 3, but reading rank on a
        /// record where it was never set throws.
        /// </summary>
        Nullable<int> _rank;
        Nullable<int> _fight_capacity;
        Nullable<int> _silver_1;
        Nullable<int> _silver_2;
        Nullable<int> _zhenying;
        /// <summary>
        /// Holds the nested Appear message that is registered as tag 8. It stays null until the
        /// appear setter runs.
        /// </summary>
        Appear _appear;

        //////////////////////////////////////////////////////////////////////////
        //
        //构造函数
        //
        public jiang()
        {
        }

        //////////////////////////////////////////////////////////////////////////
        //
        //PBMsgInfo类定义
        //
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the descriptor. Every later call returns the cached
            // object, whether it is a direct call or comes from the descriptor setup in
            // PKB2C_DIANJIANG_GET_INFO.
            if (gs_PBMsgInfo == null ){
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.tpCreateMsg = typeof(jiang);
            gs_PBMsgInfo.strMsgName = "jiang";
            gs_PBMsgInfo.strPkgName = "PackDianjiang";

            PBBase.CPBFieldInfo fi;
            fi = new PBBase.CPBFieldInfo(1, "unique_key", false, false, null, typeof(string), 20, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            fi = new PBBase.CPBFieldInfo(2, "nick", false, false, null, typeof(string), 20, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            fi = new PBBase.CPBFieldInfo(3, "rank", false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            fi = new PBBase.CPBFieldInfo(4, "fight_capacity", false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            fi = new PBBase.CPBFieldInfo(5, "silver_1", false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            fi = new PBBase.CPBFieldInfo(6, "silver_2", false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            fi = new PBBase.CPBFieldInfo(7, "zhenying", false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            // Appear.GetPBMsgInfo() runs here, before AddFldInfoFinished, so the nested descriptor
            // is already in place when this one is closed.
            fi = new PBBase.CPBFieldInfo(8, "appear", false, false, Appear.GetPBMsgInfo(), typeof(Appear), 21, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        //////////////////////////////////////////////////////////////////////////
        //
        //属性定义
        //

        //属性unique_key
        public string unique_key
        {
            set { this._unique_key = value; }
            get { return this._unique_key; }
        }

        //属性nick
        public string nick
        {
            set { this._nick = value; }
            get { return this._nick; }
        }

        //属性rank
        public int rank
        {
            set { this._rank = value; }
            get { return this._rank.Value; }
        }

        //属性fight_capacity
        public int fight_capacity
        {
            set { this._fight_capacity = value; }
            get { return this._fight_capacity.Value; }
        }

        //属性silver_1
        public int silver_1
        {
            set { this._silver_1 = value; }
            get { return this._silver_1.Value; }
        }

        //属性silver_2
        public int silver_2
        {
            set { this._silver_2 = value; }
            get { return this._silver_2.Value; }
        }

        //属性zhenying
        public int zhenying
        {
            set { this._zhenying = value; }
            get { return this._zhenying.Value; }
        }

        //属性appear
        public Appear appear
        {
            // The setter stores the reference as given. Changes made to that Appear object
            // afterwards therefore show through this record.
            set { this._appear = value; }
            get { return this._appear; }
        }
    }
}
