/*
 * Defines three message classes for the package "PackGangWarBoss". Each class keeps its data in
 * private backing fields behind public properties. Each also has a static descriptor that lists
 * its fields by number, name, declared type and data type. GetPBMsgInfo builds that descriptor on
 * its first call and caches it in the class's static field, so later calls return the same object.
 * All three classes embed a boss_ch_info field, whose descriptor comes from
 * boss_ch_info.GetPBMsgInfo() while the outer descriptor is being built. Value-type fields are
 * stored as Nullable, so an unset field stays distinct from zero, and their getters throw until a
 * value is assigned.
 */
using System;


using System.Collections;




using PBBase;

namespace PackGangWarBoss
{
    /// <summary>
    /// Message with a single field, ch_info, registered as field number 1.
    /// </summary>
    public class M2C_GANGWAR_BOSS_CH_INFO : IPBData    
    {
        /// <summary>
        /// Descriptor cache shared by all instances of this class. It stays null until the first
        /// GetPBMsgInfo call fills it.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// Null until assigned. A reference field, so the getter returns null rather than throwing,
        /// unlike the Nullable value fields elsewhere in this file.
        /// </summary>
        private boss_ch_info _ch_info = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_GANGWAR_BOSS_CH_INFO()
        {

        }

        /// <summary>
        /// Builds the descriptor in a fixed order: package and message names, each field in
        /// ascending number, AddFldInfoFinished after the last field, then tpCreateMsg set to this
        /// class's Type. The null check means the block runs only while gs_PBMsgInfo is null; if it
        /// were cleared, the next call would rebuild it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (M2C_GANGWAR_BOSS_CH_INFO.gs_PBMsgInfo == null)
            {
                CPBFieldInfo lo_fld_info = null;
                M2C_GANGWAR_BOSS_CH_INFO.gs_PBMsgInfo = new CPBMessageInfo();

                M2C_GANGWAR_BOSS_CH_INFO.gs_PBMsgInfo.strPkgName = "PackGangWarBoss";
                M2C_GANGWAR_BOSS_CH_INFO.gs_PBMsgInfo.strMsgName = "M2C_GANGWAR_BOSS_CH_INFO";
                // Registers field number 1 with the name "ch_info", passing the nested message's
                // own descriptor and Type and PBDT_MESSAGE as the data type. The name string
                // equals the property name below.
                lo_fld_info = new CPBFieldInfo( 1, "ch_info", false, false, boss_ch_info.GetPBMsgInfo(), typeof(boss_ch_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                M2C_GANGWAR_BOSS_CH_INFO.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                // Closes the field list. A new field for this message needs its AddFldInfo call
                // placed before this line.
                M2C_GANGWAR_BOSS_CH_INFO.gs_PBMsgInfo.AddFldInfoFinished();

                M2C_GANGWAR_BOSS_CH_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GANGWAR_BOSS_CH_INFO);
            }

            return M2C_GANGWAR_BOSS_CH_INFO.gs_PBMsgInfo;
        }
        /// <summary>
        /// Plain pass-through to _ch_info with no checks, so null can be stored and read back.
        /// </summary>
        public boss_ch_info ch_info
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return  this._ch_info;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._ch_info = value;
            }
        }

    }

    /// <summary>
    /// Message with five fields numbered 1 to 5 in declaration order: two strings, a long, the
    /// nested boss_ch_info and a Hashtable.
    /// </summary>
    public class M2C_GANGWAR_BOSS_FINISH : IPBData    
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        private String _killer_nick = null;

        private String _toper_nick = null;

        /// <summary>
        /// Nullable so that "never set" differs from 0. The toper_harm getter reads .Value and
        /// throws InvalidOperationException while this is null.
        /// </summary>
        private System.Nullable<long> _toper_harm = null;

        private boss_ch_info _ch_info = null;

        /// <summary>
        /// Untyped Hashtable. Its descriptor entry is the only one in this file registered with
        /// PBDT_INT32.
        /// </summary>
        private System.Collections.Hashtable _equips = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_GANGWAR_BOSS_FINISH()
        {

        }

        /// <summary>
        /// Same one-time build as in M2C_GANGWAR_BOSS_CH_INFO. Here five field entries are added,
        /// and boss_ch_info.GetPBMsgInfo() is called only for field 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (M2C_GANGWAR_BOSS_FINISH.gs_PBMsgInfo == null)
            {
                CPBFieldInfo lo_fld_info = null;
                M2C_GANGWAR_BOSS_FINISH.gs_PBMsgInfo = new CPBMessageInfo();

                M2C_GANGWAR_BOSS_FINISH.gs_PBMsgInfo.strPkgName = "PackGangWarBoss";
                M2C_GANGWAR_BOSS_FINISH.gs_PBMsgInfo.strMsgName = "M2C_GANGWAR_BOSS_FINISH";
                lo_fld_info = new CPBFieldInfo( 1, "killer_nick", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                M2C_GANGWAR_BOSS_FINISH.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                lo_fld_info = new CPBFieldInfo( 2, "toper_nick", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                M2C_GANGWAR_BOSS_FINISH.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                // Declared type System.Int64 matches the long property and is paired with
                // PBDT_INT64.
                lo_fld_info = new CPBFieldInfo( 3, "toper_harm", false, false, null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
                M2C_GANGWAR_BOSS_FINISH.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                lo_fld_info = new CPBFieldInfo( 4, "ch_info", false, false, boss_ch_info.GetPBMsgInfo(), typeof(boss_ch_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                M2C_GANGWAR_BOSS_FINISH.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                // Unlike fields 1 to 4, this entry passes true for the fourth and eighth
                // constructor arguments and pairs a Hashtable type with PBDT_INT32. These values
                // belong together if the field is ever changed.
                lo_fld_info = new CPBFieldInfo( 5, "equips", false, true, null, typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
                M2C_GANGWAR_BOSS_FINISH.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                M2C_GANGWAR_BOSS_FINISH.gs_PBMsgInfo.AddFldInfoFinished();

                M2C_GANGWAR_BOSS_FINISH.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GANGWAR_BOSS_FINISH);
            }

            return M2C_GANGWAR_BOSS_FINISH.gs_PBMsgInfo;
        }
        public String killer_nick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return  this._killer_nick;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._killer_nick = value;
            }
        }

        public String toper_nick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return  this._toper_nick;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._toper_nick = value;
            }
        }

        /// <summary>
        /// The getter unwraps _toper_harm: it returns the stored long once set and throws
        /// InvalidOperationException if never set. Setting 0 stores 0, not null.
        /// </summary>
        public long toper_harm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return  this._toper_harm.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._toper_harm = value;
            }
        }

        public boss_ch_info ch_info
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return  this._ch_info;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._ch_info = value;
            }
        }

        /// <summary>
        /// Returns the stored Hashtable reference itself, so changes made through it are seen by
        /// this message.
        /// </summary>
        public System.Collections.Hashtable equips
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return  this._equips;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._equips = value;
            }
        }

    }

    /// <summary>
    /// Message with ch_info as field 1 and a float hp_perc as field 2.
    /// </summary>
    public class M2C_GANGWAR_BOSS_CH_TIMEOUT : IPBData    
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        private boss_ch_info _ch_info = null;

        /// <summary>
        /// Null until hp_perc is assigned. Any float, including 0, makes it non-null.
        /// </summary>
        private System.Nullable<System.Single> _hp_perc = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_GANGWAR_BOSS_CH_TIMEOUT()
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (M2C_GANGWAR_BOSS_CH_TIMEOUT.gs_PBMsgInfo == null)
            {
                CPBFieldInfo lo_fld_info = null;
                M2C_GANGWAR_BOSS_CH_TIMEOUT.gs_PBMsgInfo = new CPBMessageInfo();

                M2C_GANGWAR_BOSS_CH_TIMEOUT.gs_PBMsgInfo.strPkgName = "PackGangWarBoss";
                M2C_GANGWAR_BOSS_CH_TIMEOUT.gs_PBMsgInfo.strMsgName = "M2C_GANGWAR_BOSS_CH_TIMEOUT";
                lo_fld_info = new CPBFieldInfo( 1, "ch_info", false, false, boss_ch_info.GetPBMsgInfo(), typeof(boss_ch_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                M2C_GANGWAR_BOSS_CH_TIMEOUT.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                // Field 2 pairs System.Single with PBDT_FLOAT, matching the float property.
                lo_fld_info = new CPBFieldInfo( 2, "hp_perc", false, false, null, typeof(System.Single), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
                M2C_GANGWAR_BOSS_CH_TIMEOUT.gs_PBMsgInfo.AddFldInfo(lo_fld_info);
                M2C_GANGWAR_BOSS_CH_TIMEOUT.gs_PBMsgInfo.AddFldInfoFinished();

                M2C_GANGWAR_BOSS_CH_TIMEOUT.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GANGWAR_BOSS_CH_TIMEOUT);
            }

            return M2C_GANGWAR_BOSS_CH_TIMEOUT.gs_PBMsgInfo;
        }
        public boss_ch_info ch_info
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return  this._ch_info;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._ch_info = value;
            }
        }

        /// <summary>
        /// Reading before any assignment throws InvalidOperationException from .Value. After
        /// hp_perc = 0.5f, the getter returns 0.5f.
        /// </summary>
        public float hp_perc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (float) this._hp_perc.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._hp_perc = value;
            }
        }

    }
}
