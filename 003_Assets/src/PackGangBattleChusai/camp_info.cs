/*
 * Describes one camp: its number, a lifes count, a gang title string and a list of member entries.
 * The descriptor registers four fields, and field 4 depends on member's descriptor being built
 * through member.GetPBMsgInfo. The scalar properties use nullable backing fields, so they throw if
 * read before being set. The string and list properties have no such check.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackGangBattleChusai
{
    public class camp_info : IPBData
    {
        public camp_info()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGangBattleChusai";
                gs_PBMsgInfo.strMsgName = "camp_info";

                // This local variable has the same name as the class. In the typeof expression
                // below, the name still refers to the class, because typeof only looks up types.
                CPBFieldInfo camp_info = new CPBFieldInfo(
                    1, "camp", false, false, null, typeof(uint), 16, false, false );
                gs_PBMsgInfo.AddFldInfo(camp_info);

                CPBFieldInfo lifes_info = new CPBFieldInfo(
                    2, "lifes", false, false, null, typeof(uint), 16, false, false );
                gs_PBMsgInfo.AddFldInfo(lifes_info);

                CPBFieldInfo gang_title_info = new CPBFieldInfo(
                    3, "gang_title", false, false, null, typeof(string), 20, false, false );
                gs_PBMsgInfo.AddFldInfo(gang_title_info);

                CPBFieldInfo members_info = new CPBFieldInfo(
                    4, "members", true, true, member.GetPBMsgInfo(), typeof(List<member>), 21, false, false );
                gs_PBMsgInfo.AddFldInfo(members_info);

                gs_PBMsgInfo.tpCreateMsg = typeof(camp_info);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        public UInt32 camp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This throws InvalidOperationException when camp has not been assigned.
                return this._camp.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._camp = value;
            }
        }

        public UInt32 lifes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._lifes.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._lifes = value;
            }
        }

        public string gang_title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The title is a plain reference and is not checked, so it can be null until it is
                // set.
                return this._gang_title;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._gang_title = value;
            }
        }

        public List<member> members
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._members;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._members = value;
            }
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        private UInt32? _camp;
        private UInt32? _lifes;
        private string _gang_title;
        /// <summary>
        /// The list is created empty for each instance. The getter returns this same list object,
        /// so callers can add to it directly.
        /// </summary>
        private List<member> _members = new List<member>();
    }
}
