/*
 * Defines three message data types, each pairing nullable backing fields with a lazily built,
 * cached CPBMessageInfo that describes them. GetPBMsgInfo creates the descriptor on its first call
 * and fills in the package name, message name and creating type. It then registers each field in
 * ascending field number and calls AddFldInfoFinished; later calls return the same instance. All
 * three types pass the same package argument. The TOPLIST_GET reply adds a list of
 * EggGoldTopMember entries, whose own descriptor is fetched while this one is being built.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;
using JLSGUbWRWlHBPFk832;
using mVjiDBJbRPt2wl7USA;

namespace PackRedGodd
{
    public class C2B_OPE_ACTIVITY_RED_GODD_TOPLIST_GET : PBBase.IPBData
    {
        /// <summary>
        /// Shared by every instance of the type; stays null until the first GetPBMsgInfo call and
        /// is assigned only inside that null check.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        #region fields
        /// <summary>
        /// Null means never assigned; the public property hides this and throws when read while
        /// null.
        /// </summary>
        System.Nullable<int> _last_updated;
        #endregion
        #region methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_OPE_ACTIVITY_RED_GODD_TOPLIST_GET() { UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Creation runs only while the cache is empty, so the metadata is built once per type
            // and then reused.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(148416);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(149126);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_OPE_ACTIVITY_RED_GODD_TOPLIST_GET);
                // The reply type registers its field 1 with the same name argument and the same
                // remaining arguments.
                CPBFieldInfo info = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15880), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // Called once, after all AddFldInfo calls; a new field has to be registered before
                // this line.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int last_updated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Value throws InvalidOperationException while _last_updated is null, for example
                // on a freshly constructed message before the setter runs.
                return _last_updated.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _last_updated = value;
            }
        }
        #endregion
    }

    public class B2C_OPE_ACTIVITY_RED_GODD_TOPLIST_GET : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        #region fields
        System.Nullable<int> _last_updated;
        /// <summary>
        /// The list reference stays null until assigned, and the property returns it as is, without
        /// the Value unwrap the int fields use.
        /// </summary>
        List<PackOpeActivity.EggGoldTopMember> _toplist;
        #endregion
        #region methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_OPE_ACTIVITY_RED_GODD_TOPLIST_GET() { UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(148416);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(149204);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_RED_GODD_TOPLIST_GET);
                CPBFieldInfo info = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15880), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // Calling EggGoldTopMember.GetPBMsgInfo here builds or fetches the element
                // descriptor before field 2 is added. This field also passes true for both flags
                // that the scalar field leaves false.
                info = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15274), true, true, PackOpeActivity.EggGoldTopMember.GetPBMsgInfo(), typeof(List<PackOpeActivity.EggGoldTopMember>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int last_updated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _last_updated.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _last_updated = value;
            }
        }
        public List<PackOpeActivity.EggGoldTopMember> toplist
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null if no list was ever assigned, so code iterating it has to handle
                // that case.
                return _toplist;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _toplist = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Reply carrying two ints, registered as fields 1 and 2 in the same order as the properties
    /// below.
    /// </summary>
    public class B2C_OPE_ACTIVITY_RED_GODD_TOP_MY_TOTAL_SCORE : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        #region fields
        System.Nullable<int> _redegg_top_my_total;
        System.Nullable<int> _rank;
        #endregion
        #region methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_OPE_ACTIVITY_RED_GODD_TOP_MY_TOTAL_SCORE() { UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(148416);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(149282);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_RED_GODD_TOP_MY_TOTAL_SCORE);
                CPBFieldInfo info = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(149374), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // rank uses the same type and trailing arguments as field 1 and differs only in
                // its number and name.
                info = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15158), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int redegg_top_my_total
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _redegg_top_my_total.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _redegg_top_my_total = value;
            }
        }
        public int rank
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if rank was never set.
                return _rank.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _rank = value;
            }
        }
        #endregion
    }
}
