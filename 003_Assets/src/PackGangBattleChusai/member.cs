/*
 * Describes one camp member with seven fields: a 64-bit gcid, a nick string, a signed level and
 * four unsigned values. kill_num differs from the other unsigned fields in two ways. Its
 * registration passes true in the fourth argument, and its property exposes the nullable value
 * directly instead of unwrapping it. The other value-type properties call .Value, so they throw if
 * read before assignment. Only kill_num can be read safely as null.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackGangBattleChusai
{
    public class member : IPBData
    {
        public member()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGangBattleChusai";
                gs_PBMsgInfo.strMsgName = "member";

                // gcid is registered as ulong with its own type code, and it matches the UInt64
                // property below.
                CPBFieldInfo gcid_info = new CPBFieldInfo(
                    1, "gcid", false, false, null, typeof(ulong), 19, false, false );
                gs_PBMsgInfo.AddFldInfo(gcid_info);

                CPBFieldInfo nick_info = new CPBFieldInfo(
                    2, "nick", false, false, null, typeof(string), 20, false, false );
                gs_PBMsgInfo.AddFldInfo(nick_info);

                // level is the only field registered as signed int, so negative values can be
                // stored in it.
                CPBFieldInfo level_info = new CPBFieldInfo(
                    3, "level", false, false, null, typeof(int), 12, false, false );
                gs_PBMsgInfo.AddFldInfo(level_info);

                CPBFieldInfo fight_fc_info = new CPBFieldInfo(
                    4, "fight_fc", false, false, null, typeof(uint), 16, false, false );
                gs_PBMsgInfo.AddFldInfo(fight_fc_info);

                CPBFieldInfo gender_info = new CPBFieldInfo(
                    5, "gender", false, false, null, typeof(uint), 16, false, false );
                gs_PBMsgInfo.AddFldInfo(gender_info);

                CPBFieldInfo prof_info = new CPBFieldInfo(
                    6, "prof", false, false, null, typeof(uint), 16, false, false );
                gs_PBMsgInfo.AddFldInfo(prof_info);

                // Here the fourth argument is true, while every other scalar field in this package
                // passes false. This pairs with the nullable kill_num property below.
                CPBFieldInfo kill_num_info = new CPBFieldInfo(
                    7, "kill_num", false, true, null, typeof(uint), 16, false, false );
                gs_PBMsgInfo.AddFldInfo(kill_num_info);

                gs_PBMsgInfo.tpCreateMsg = typeof(member);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        public UInt64 gcid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This throws if gcid has not been set, because _gcid starts as null.
                return this._gcid.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gcid = value;
            }
        }

        public string nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._nick;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._nick = value;
            }
        }

        public int level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // _level is a nullable int, so reading it before assignment throws instead of
                // returning 0.
                return this._level.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._level = value;
            }
        }

        public UInt32 fight_fc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._fight_fc.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._fight_fc = value;
            }
        }

        public UInt32 gender
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._gender.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gender = value;
            }
        }

        public UInt32 prof
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._prof.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._prof = value;
            }
        }

        /// <summary>
        /// Unlike the other properties, this one returns UInt32? and never calls .Value, so reading
        /// it before any value is set gives null instead of throwing.
        /// </summary>
        public UInt32? kill_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The nullable value is returned as it is. Callers must check HasValue or compare
                // with null themselves.
                return this._kill_num;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._kill_num = value;
            }
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        private UInt64? _gcid;
        private string _nick;
        private int? _level;
        private UInt32? _fight_fc;
        private UInt32? _gender;
        private UInt32? _prof;
        /// <summary>
        /// Every nullable backing field here starts as null until its setter runs. The getter is
        /// what decides whether that null is exposed or causes a throw.
        /// </summary>
        private UInt32? _kill_num;
    }
}
