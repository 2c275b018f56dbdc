/*
 * Carries an end time and a list of camp_info entries. Its descriptor registers the list as field
 * 2 by calling camp_info.GetPBMsgInfo, which in turn builds the member descriptor. Building this
 * descriptor therefore builds the whole nested chain once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackGangBattleChusai
{
    public class PKM2C_GANG_CHUSAI_FIGHT_INFO : IPBData
    {
        public PKM2C_GANG_CHUSAI_FIGHT_INFO()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGangBattleChusai";
                gs_PBMsgInfo.strMsgName = "PKM2C_GANG_CHUSAI_FIGHT_INFO";

                CPBFieldInfo end_time_info = new CPBFieldInfo(
                    1, "end_time", false, false, null, typeof(uint), 16, false, false );
                gs_PBMsgInfo.AddFldInfo(end_time_info);

                CPBFieldInfo camps_info = new CPBFieldInfo(
                    2, "camps", true, true, camp_info.GetPBMsgInfo(), typeof(List<camp_info>), 21, false, false );
                gs_PBMsgInfo.AddFldInfo(camps_info);

                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_GANG_CHUSAI_FIGHT_INFO);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        public UInt32 end_time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This throws if end_time was never assigned, because the backing field is a
                // nullable UInt32.
                return this._end_time.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._end_time = value;
            }
        }

        public List<camp_info> camps
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The getter returns the stored list itself, so changes made through it change
                // this message.
                return this._camps;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._camps = value;
            }
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        private UInt32? _end_time;
        /// <summary>
        /// The list starts empty, so a new message has no camps. A setter call with null would
        /// still replace it with null.
        /// </summary>
        private List<camp_info> _camps = new List<camp_info>();
    }
}
