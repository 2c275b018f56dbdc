/*
 * Message data classes for the PackMineralWar package, each describing its own field layout to the
 * PBBase layer through a static CPBMessageInfo that is built lazily. Each class follows the same
 * pattern. GetPBMsgInfo sets the package name, the message name and the class's own type, then
 * adds one CPBFieldInfo per field in field-number order, and ends with AddFldInfoFinished.
 * Properties wrap private backing fields. Scalar properties keep a nullable backing field that
 * stays null until assigned. Fields that hold nested messages call the nested type's GetPBMsgInfo,
 * so building an outer message's metadata also builds the inner one's.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PBBase;

namespace PackMineralWar
{
    /// <summary>
    /// Carries an integer id and a nested mineral_owner message.
    /// </summary>
    public class mineral: IPBData
    {
        #region Meta Info
        /// <summary>
        /// Shared by all mineral instances; stays null until the first GetPBMsgInfo call fills it.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// The first call builds the metadata and stores it. Every later call skips the null
        /// check's body and returns that same cached object.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMineralWar";
                gs_PBMsgInfo.strMsgName = "mineral";
                // Ties this metadata to the mineral class itself, so the entry names the concrete
                // type for this message.
                gs_PBMsgInfo.tpCreateMsg = typeof(mineral);
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                 // Field entries are added in field-number order, one per numbered field.
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(2, "owner", false, true,
                                          mineral_owner.GetPBMsgInfo(), typeof(mineral_owner), 
                                          (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                 // Field 2 passes mineral_owner's own metadata, so the first call here also builds
                 // and caches mineral_owner's metadata before it is attached.
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}
                // Runs once, after every field entry has been added, to close the field list for
                // this message.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion
        /// <summary>
        /// Null until id is assigned. The id getter reads .Value, so it throws
        /// InvalidOperationException on a message whose id was never set.
        /// </summary>
        private int? _id;
        public int id 
        {
            get { return _id.Value; }
            set { _id = value; }
        }

        /// <summary>
        /// A plain reference. The getter returns null when no owner was assigned, rather than
        /// throwing.
        /// </summary>
        private mineral_owner _owner;
        public mineral_owner owner 
        {
            get { return _owner; }
            set { _owner = value; }
        } 
    }

    /// <summary>
    /// A log record of nine fields: two nicknames, four required-style ints, and three trailing
    /// fields numbered 7 to 9.
    /// </summary>
    public class pk_log: IPBData
    {
        #region Meta Info
        /// <summary>
        /// Cached metadata for pk_log, filled on the first GetPBMsgInfo call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMineralWar";
                gs_PBMsgInfo.strMsgName = "pk_log";
                // The type recorded here is pk_log, matching the message name set just above.
                gs_PBMsgInfo.tpCreateMsg = typeof(pk_log);
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(1, "nick", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(2, "attack_type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(3, "is_win", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(4, "value", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(5, "defender_nick", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(6, "created", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(7, "gang_title", false, true, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                 // Fields 7 to 9 pass true as the fourth constructor argument, where fields 1 to 6
                 // pass false.
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(8, "fight_capacity", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(9, "mcid", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}

                // Called only after all nine entries are added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion
        private string _nick;
        public string nick 
        {
            get { return _nick; }
            set { _nick = value; }
        }

        /// <summary>
        /// attack_type, is_win, value and created all share this shape: a nullable backing field
        /// and a non-nullable getter that throws if the field was never assigned.
        /// </summary>
        private int? _attack_type;
        public int attack_type 
        {
            get { return _attack_type.Value; }
            set { _attack_type = value; }
        }

        /// <summary>
        /// is_win is stored as an int, not a bool, and nothing here limits which int values can be
        /// assigned.
        /// </summary>
        private int? _is_win;
        public int is_win 
        {
            get { return _is_win.Value; }
            set { _is_win = value; }
        }

        private int? _value;
        public int value 
        {
            get { return _value.Value; }
            set { _value = value; }
        }

        private string _defender_nick;
        public string defender_nick 
        {
            get { return _defender_nick; }
            set { _defender_nick = value; }
        }

        private int? _created;
        public int created 
        {
            get { return _created.Value; }
            set { _created = value; }
        }

        private string _gang_title;
        public string gang_title 
        {
            get { return _gang_title; }
            set { _gang_title = value; }
        }

        /// <summary>
        /// fight_capacity and mcid expose int?, unlike the earlier ints. Reading them when unset
        /// gives null instead of an exception.
        /// </summary>
        private int? _fight_capacity;
        public int? fight_capacity 
        {
            get { return _fight_capacity; }
            set { _fight_capacity = value; }
        }

        private int? _mcid;
        public int? mcid 
        {
            get { return _mcid; }
            set { _mcid = value; }
        } 
    }

    //开始/结束抢钻石
    public class C2PKB_MINERAL_WAR_START_UPDATE : IPBData
    {
        #region Meta Info
        /// <summary>
        /// Cached metadata for this request, built once with a single bool field.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMineralWar";
                gs_PBMsgInfo.strMsgName = "C2PKB_MINERAL_WAR_START_UPDATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_MINERAL_WAR_START_UPDATE);
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(1, "is_start", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion
        /// <summary>
        /// Reading is_start before it is assigned throws, because the getter uses .Value.
        /// </summary>
        private bool? _is_start;
        public bool is_start 
        {
            get { return _is_start.Value; }
            set { _is_start = value; }
        } 
    }

    //开始/结束抢钻石通知
    public class PKB2C_MINERAL_WAR_START_UPDATE : IPBData
    {
        #region Meta Info
        /// <summary>
        /// Cached metadata for this notification, holding four fields.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMineralWar";
                gs_PBMsgInfo.strMsgName = "PKB2C_MINERAL_WAR_START_UPDATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_MINERAL_WAR_START_UPDATE);
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(1, "is_start", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(2, "quality_2_income", false, true, null, typeof(Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(3, "own_city_calc_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(4, "xs_sortid_2_income", false, true, null, typeof(Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
                 // xs_sortid_2_income is built with the same arguments as field 2: a Hashtable,
                 // the INT32 data type and true in the second-to-last slot.
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion
        /// <summary>
        /// Same rule as the request's is_start: the getter throws until a value is assigned.
        /// </summary>
        private bool? _is_start;
        public bool is_start 
        {
            get { return _is_start.Value; }
            set { _is_start = value; }
        } 
        /// <summary>
        /// Null until assigned. The getter hands back the same Hashtable object, so edits made
        /// through it change this message's data.
        /// </summary>
        private Hashtable _quality_2_income;
        public Hashtable quality_2_income 
        {
            get { return _quality_2_income; }
            set { _quality_2_income = value; }
        } 
        /// <summary>
        /// own_city_calc_time uses .Value too, so reading it throws on a message where it was never
        /// set.
        /// </summary>
        private int? _own_city_calc_time;
        public int own_city_calc_time 
        {
            get { return _own_city_calc_time.Value; }
            set { _own_city_calc_time = value; }
        } 
        private Hashtable _xs_sortid_2_income;
        public Hashtable xs_sortid_2_income 
        {
            get { return _xs_sortid_2_income; }
            set { _xs_sortid_2_income = value; }
        } 
    }

    //请求全部钻石城信息
    public class PKB2C_MINERAL_WAR_GET_ALL_CITYS_INFO : IPBData
    {
        #region Meta Info
        /// <summary>
        /// Cached metadata for the city list message.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMineralWar";
                gs_PBMsgInfo.strMsgName = "PKB2C_MINERAL_WAR_GET_ALL_CITYS_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_MINERAL_WAR_GET_ALL_CITYS_INFO);
                {CPBFieldInfo fldInfo = 
                         new CPBFieldInfo(1, "citys", true, true, city.GetPBMsgInfo(), typeof(List<city>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                 gs_PBMsgInfo.AddFldInfo(fldInfo);}

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion
        /// <summary>
        /// Null until assigned. The getter returns the stored list itself, so adding to or removing
        /// from it changes this message directly.
        /// </summary>
        private List<city> _citys;
        public List<city> citys 
        {
            get { return _citys; }
            set { _citys = value; }
        } 
    }
}
