/*
 * Holds three unsigned counters (lifes, kill_num, camp) as a PBBase message. GetPBMsgInfo builds a
 * descriptor once that lists these fields by number, name and type, then closes it with
 * AddFldInfoFinished. The descriptor is cached in a static field shared by all instances. Each
 * property stores its value in a nullable backing field, so reading a value before it has been set
 * fails.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackGangBattleChusai
{
    public class PKM2C_GANG_CHUSAI_CH_BATTLE_INFO : IPBData
    {
        public PKM2C_GANG_CHUSAI_CH_BATTLE_INFO()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // This runs only while the static cache is empty, so the fields are registered once.
            // Every later call skips straight to the return.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGangBattleChusai";
                gs_PBMsgInfo.strMsgName = "PKM2C_GANG_CHUSAI_CH_BATTLE_INFO";

                // Field numbers 1, 2 and 3 follow the order of the properties below. Each call
                // passes the same flag and code arguments, since all three fields have the same
                // unsigned type.
                CPBFieldInfo lifes_info = new CPBFieldInfo(
                    1, "lifes", false, false, null, typeof(uint), 16, false, false );
                gs_PBMsgInfo.AddFldInfo(lifes_info);

                CPBFieldInfo kill_num_info = new CPBFieldInfo(
                    2, "kill_num", false, false, null, typeof(uint), 16, false, false );
                gs_PBMsgInfo.AddFldInfo(kill_num_info);

                CPBFieldInfo camp_info = new CPBFieldInfo(
                    3, "camp", false, false, null, typeof(uint), 16, false, false );
                gs_PBMsgInfo.AddFldInfo(camp_info);

                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_GANG_CHUSAI_CH_BATTLE_INFO);

                // AddFldInfoFinished runs last, after all three fields and tpCreateMsg have been
                // set on the descriptor.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        public UInt32 lifes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading .Value on an unassigned nullable throws InvalidOperationException, so
                // this property can only be read after it has been set.
                return this._lifes.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._lifes = value;
            }
        }

        public UInt32 kill_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._kill_num.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._kill_num = value;
            }
        }

        public UInt32 camp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._camp.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._camp = value;
            }
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// These three fields stay null until their setters run. The getters hide that state,
        /// because they return plain UInt32 values.
        /// </summary>
        private UInt32? _lifes;
        private UInt32? _kill_num;
        private UInt32? _camp;
    }
}
