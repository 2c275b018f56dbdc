/*
 * Describes the largest message of this package: eleven fields that mix 32-bit integers with two
 * lists of nested messages, data of LianXuVCDetail and awards of LianXuVCDayAward. GetPBMsgInfo
 * builds the metadata once and caches it. For the two list fields it calls each element type's own
 * GetPBMsgInfo, so their metadata is built or fetched while this one is being built. The integer
 * properties are backed by nullable Int32 values that must be set before they are read, while the
 * lists are plain references that start null.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackLianXuVC{
    public class M2C_LIANXU_V_C_MAIN : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public M2C_LIANXU_V_C_MAIN()
        {
        }

        /// <summary>
        /// Follows the same lazy pattern as the other messages shown: the first call fills
        /// gs_PBMsgInfo, and every later call returns it unchanged.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo retInfo = null;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = ".";
                gs_PBMsgInfo.strMsgName = "M2C_LIANXU_V_C_MAIN";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LIANXU_V_C_MAIN);
                
                CPBFieldInfo _sort_id = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_sort_id);
                CPBFieldInfo _day_num = new CPBFieldInfo(2, "day_num", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_day_num);
                // Unlike the integer fields, this one passes true for both flags, the element
                // message info, List<LianXuVCDetail> as its type and PBDT_MESSAGE as the data
                // type.
                CPBFieldInfo _data = new CPBFieldInfo(3, "data", true, true, LianXuVCDetail.GetPBMsgInfo(), typeof(List<LianXuVCDetail>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_data);
                CPBFieldInfo _cur_num = new CPBFieldInfo(4, "cur_num", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_cur_num);
                CPBFieldInfo _lianxu_day = new CPBFieldInfo(5, "lianxu_day", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_lianxu_day);
                // awards has the same nested-list shape as data, at tag 6, and points at
                // LianXuVCDayAward's metadata.
                CPBFieldInfo _awards = new CPBFieldInfo(6, "awards", true, true, LianXuVCDayAward.GetPBMsgInfo(), typeof(List<LianXuVCDayAward>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_awards);
                // Tag numbers are local to each message: begin_time is tag 7 here but tag 1 in
                // M2C_LIANXU_V_C_ACT, so each message's table has to be read on its own.
                CPBFieldInfo _begin_time = new CPBFieldInfo(7, "begin_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_begin_time);
                CPBFieldInfo _end_time = new CPBFieldInfo(8, "end_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_end_time);
                CPBFieldInfo _character_level_min = new CPBFieldInfo(9, "character_level_min", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_character_level_min);
                CPBFieldInfo _character_level_max = new CPBFieldInfo(10, "character_level_max", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_character_level_max);
                CPBFieldInfo _distance_day = new CPBFieldInfo(11, "distance_day", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false/*isEncrypt*/, false/*isZip*/);
                gs_PBMsgInfo.AddFldInfo(_distance_day);
                
                // Called only after all eleven fields, tags 1 to 11, have been added.
                gs_PBMsgInfo.AddFldInfoFinished();

            }
            retInfo = gs_PBMsgInfo;
   
            return retInfo;
        }
        #region Properties

        /// <summary>
        /// The getter throws InvalidOperationException if _sort_id was never set, because the null
        /// Int32? is cast to int; every int property in this class behaves the same.
        /// </summary>
        public int sort_id
        {
            get { return (int)this._sort_id;}
            set { this._sort_id = value; }
        }
        private Int32?  _sort_id = null;

        public int day_num
        {
            get { return (int)this._day_num;}
            set { this._day_num = value; }
        }
        private Int32?  _day_num = null;
        
        /// <summary>
        /// Returns the stored list reference without copying it; it is null until a list is
        /// assigned, so code that reads it has to allow for null.
        /// </summary>
        public List<LianXuVCDetail> data
        {
            get { return _data; }
            set { this._data = value; }
        }
        private List<LianXuVCDetail> _data;

        public int cur_num
        {
            get { return (int)this._cur_num;}
            set { this._cur_num = value; }
        }
        private Int32?  _cur_num = null;

        public int lianxu_day
        {
            get { return (int)this._lianxu_day;}
            set { this._lianxu_day = value; }
        }
        private Int32?  _lianxu_day = null;
        
        /// <summary>
        /// Like data, the stored reference is returned as is and stays null until a list is
        /// assigned.
        /// </summary>
        public List<LianXuVCDayAward> awards
        {
            get { return _awards; }
            set { this._awards = value; }
        }
        private List<LianXuVCDayAward> _awards;

        public int begin_time
        {
            get { return (int)this._begin_time;}
            set { this._begin_time = value; }
        }
        private Int32?  _begin_time = null;

        public int end_time
        {
            get { return (int)this._end_time;}
            set { this._end_time = value; }
        }
        private Int32?  _end_time = null;

        public int character_level_min
        {
            get { return (int)this._character_level_min;}
            set { this._character_level_min = value; }
        }
        private Int32?  _character_level_min = null;

        public int character_level_max
        {
            get { return (int)this._character_level_max;}
            set { this._character_level_max = value; }
        }
        private Int32?  _character_level_max = null;

        /// <summary>
        /// Last field, tag 11; like the other integer fields, its backing Int32? starts null.
        /// </summary>
        public int distance_day
        {
            get { return (int)this._distance_day;}
            set { this._distance_day = value; }
        }
        private Int32?  _distance_day = null;
        
        #endregion
    }
}
