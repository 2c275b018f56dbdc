/*
 * Declares the "ShenYuWar" package's data classes for the PBBase message layer: two records of
 * role figures, a message with no fields, and a message that carries a list of ShenYuWarRoleRank
 * entries plus an activity time. Each class keeps its values in private backing fields and exposes
 * them through properties. Each class also has a static GetPBMsgInfo that builds a CPBMessageInfo
 * on its first call, registering every field's number, name, flags, CLR type and numeric code, and
 * then caches it in its own static field. B2C_SHENYUWAR_TOP3's descriptor nests the descriptor
 * from ShenYuWarRoleRank, so building it calls that class's GetPBMsgInfo first. Scalar int values
 * are held as nullables, so for most of them the property getter can fail when no value has been
 * set.
 */
namespace PackShenYuWar
{
    using PBBase;
    using System.Collections.Generic;

    /// <summary>
    /// Five fields, registered in GetPBMsgInfo with numbers 1 to 5 in the same order as the backing
    /// fields below; the nick and score values also appear in ShenYuWarEndRankInfo, but under
    /// different field numbers.
    /// </summary>
    public class ShenYuWarRoleScore : global::PBBase.IPBData
    {
        /// <summary>
        /// Strings need no nullable wrapper: an unset string stays null and its getter returns null
        /// without failing.
        /// </summary>
        private string _unique_key;

        /// <summary>
        /// Stays null until the setter runs; the rank getter reads .Value, so reading rank on a
        /// fresh instance throws InvalidOperationException instead of returning 0.
        /// </summary>
        private int? _rank;

        private string _nick;

        private int? _score;

        private int? _aoi_id;

        /// <summary>
        /// Static, so one descriptor is shared by every ShenYuWarRoleScore instance; it is separate
        /// from the same-named field in the other classes here, because a static field belongs to
        /// its declaring class.
        /// </summary>
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;
                   
        /// <summary>
        /// Leaves every backing field null, so each int property must be set, or filled by whatever
        /// populates the object, before its getter is read.
        /// </summary>
        public ShenYuWarRoleScore()
        {
            
        }

        /// <summary>
        /// Builds the descriptor once and hands back the cached reference afterwards. For example,
        /// the first call finds gs_PBMsgInfo null, builds and stores it, and returns it; a second
        /// call skips the block and returns that same object.
        /// </summary>
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Only the build branch reads this variable, and each use there assigns it first, so
            // the default value is never passed on.
            global::PBBase.CPBFieldInfo objFldInfo = default(global::PBBase.CPBFieldInfo);
            // The null check is the only guard, so whichever call first sees null does the build.
            bool bCreateNewMsg = (gs_PBMsgInfo == null);
            if (bCreateNewMsg)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                // Package name is the same for every class in this file; the message name equals
                // the class name, and tpCreateMsg records the concrete type to instantiate.
                gs_PBMsgInfo.strPkgName = "ShenYuWar";
                gs_PBMsgInfo.strMsgName = "ShenYuWarRoleScore";
                gs_PBMsgInfo.tpCreateMsg = typeof(ShenYuWarRoleScore);

                // Arguments are field number, field name, two flags, a nested descriptor (null for
                // scalars), the CLR type, a numeric code and two more flags; unique_key is the
                // only field in this message whose second flag is true.
                objFldInfo = new global::PBBase.CPBFieldInfo(1, "unique_key", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                // The name string matches the property name, and the type passed is int even
                // though the backing field is int?.
                objFldInfo = new global::PBBase.CPBFieldInfo(2, "rank", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                objFldInfo = new global::PBBase.CPBFieldInfo(3, "nick", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                // Written with PBBase instead of global::PBBase; with the using directive above
                // both resolve to the same CPBFieldInfo type.
                objFldInfo = new PBBase.CPBFieldInfo(4, "score", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                objFldInfo = new global::PBBase.CPBFieldInfo(5, "aoi_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);

                // Follows the last AddFldInfo; a field added to this message belongs above this
                // call, in step with a new property.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            PBBase.CPBMessageInfo objRetMsg = gs_PBMsgInfo;
            return objRetMsg;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public string unique_key
        {
            get
            {
                return _unique_key;
            }

            set
            {
                _unique_key = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public int rank
        {
            get
            {
                // Throws when _rank was never assigned; assigning any int, 0 included, makes later
                // reads return it.
                return _rank.Value;
            }

            set
            {
                _rank = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public string nick
        {
            get
            {
                return _nick;
            }

            set
            {
                _nick = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public int score
        {
            get
            {
                // Same rule as rank: score has no default, so an unset score throws on read.
                return _score.Value;
            }

            set
            {
                _score = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public int aoi_id
        {
            get
            {
                // aoi_id follows the same pattern; all three int properties in this class fail on
                // read until set.
                return _aoi_id.Value;
            }

            set
            {
                _aoi_id = value;
            }
        }
    }

    /// <summary>
    /// Fourteen fields, registered as numbers 1 to 14 in backing-field order. Eleven are ints (each
    /// throws when read unset), and three are strings that read back as null when unset.
    /// </summary>
    public class ShenYuWarEndRankInfo : global::PBBase.IPBData
    {
        private int? _rank;

        private int? _prof;

        private string _nick;

        private int? _score;

        private int? _killedtotal;

        private int? _killcommon;

        private int? _killbazhu;

        private int? _killhuangguang;

        private int? _killfire;

        private int? _continuekill;

        private string _gangname;

        private int? _badge_id;

        private int? _viplv;

        private string _unique_key;

        /// <summary>
        /// A separate cache from ShenYuWarRoleScore's, built by this class's own GetPBMsgInfo.
        /// </summary>
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// No field is given a starting value, so each int property needs a set before its getter
        /// is read.
        /// </summary>
        public ShenYuWarEndRankInfo()
        {
            
        }

        /// <summary>
        /// Same lazy build-and-cache pattern as ShenYuWarRoleScore, with fourteen registrations
        /// before the finishing call.
        /// </summary>
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            global::PBBase.CPBFieldInfo objFldInfo = default(global::PBBase.CPBFieldInfo);
            bool bCreateNewMsg = (gs_PBMsgInfo == null);
            if (bCreateNewMsg)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "ShenYuWar";
                gs_PBMsgInfo.strMsgName = "ShenYuWarEndRankInfo";
                gs_PBMsgInfo.tpCreateMsg = typeof(ShenYuWarEndRankInfo);

                // Here rank is field 1, whereas ShenYuWarRoleScore registers rank as field 2; each
                // message numbers its own fields.
                objFldInfo = new PBBase.CPBFieldInfo(1, "rank", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                objFldInfo = new global::PBBase.CPBFieldInfo(2, "prof", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                // The numeric argument is 20 for every string field in this file and 12 for every
                // int field; a new field can copy the value used by its neighbours of the same
                // type.
                objFldInfo = new PBBase.CPBFieldInfo(3, "nick", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                objFldInfo = new global::PBBase.CPBFieldInfo(4, "score", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                objFldInfo = new global::PBBase.CPBFieldInfo(5, "killedtotal", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                objFldInfo = new global::PBBase.CPBFieldInfo(6, "killcommon", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                objFldInfo = new global::PBBase.CPBFieldInfo(7, "killbazhu", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                objFldInfo = new global::PBBase.CPBFieldInfo(8, "killhuangguang", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                objFldInfo = new global::PBBase.CPBFieldInfo(9, "killfire", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                objFldInfo = new global::PBBase.CPBFieldInfo(10, "continuekill", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                // gangname is one of three string fields in this message, alongside nick and
                // unique_key.
                objFldInfo = new global::PBBase.CPBFieldInfo(11, "gangname", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                objFldInfo = new global::PBBase.CPBFieldInfo(12, "badge_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                objFldInfo = new global::PBBase.CPBFieldInfo(13, "viplv", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                // unique_key comes last here as field 14 with every flag false, unlike
                // ShenYuWarRoleScore, where it is field 1 with its second flag true.
                objFldInfo = new global::PBBase.CPBFieldInfo(14, "unique_key", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);

                // Every field number from 1 to 14 is registered exactly once before this call.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            // Returns the cached instance, so callers all share one descriptor object.
            PBBase.CPBMessageInfo objRetMsg = gs_PBMsgInfo;
            return objRetMsg;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public int rank
        {
            get
            {
                // Reading rank before it is set throws; the other ten int getters in this class
                // behave the same way.
                return _rank.Value;
            }

            set
            {
                _rank = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public int prof
        {
            get
            {
                // prof is stored the same way as rank: an int? behind a plain int property.
                return _prof.Value;
            }

            set
            {
                _prof = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public string nick
        {
            get
            {
                return _nick;
            }

            set
            {
                _nick = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public int score
        {
            get
            {
                return _score.Value;
            }

            set
            {
                _score = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public int killedtotal
        {
            get
            {
                return _killedtotal.Value;
            }

            set
            {
                _killedtotal = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public int killcommon
        {
            get
            {
                return _killcommon.Value;
            }

            set
            {
                _killcommon = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public int killbazhu
        {
            get
            {
                return _killbazhu.Value;
            }

            set
            {
                _killbazhu = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public int killhuangguang
        {
            get
            {
                return _killhuangguang.Value;
            }

            set
            {
                _killhuangguang = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public int killfire
        {
            get
            {
                // killfire is one of five kill counters stored side by side; none of them has a
                // default value.
                return _killfire.Value;
            }

            set
            {
                _killfire = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public int continuekill
        {
            get
            {
                return _continuekill.Value;
            }

            set
            {
                _continuekill = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public string gangname
        {
            get
            {
                return _gangname;
            }

            set
            {
                _gangname = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public int badge_id
        {
            get
            {
                return _badge_id.Value;
            }

            set
            {
                _badge_id = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public int viplv
        {
            get
            {
                // viplv also throws on read until it has been assigned.
                return _viplv.Value;
            }

            set
            {
                _viplv = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public string unique_key
        {
            get
            {
                // Returns null when unset; string getters here never throw.
                return _unique_key;
            }

            set
            {
                _unique_key = value;
            }
        }
    }        

    /// <summary>
    /// Has no backing fields or properties; its descriptor registers no fields at all.
    /// </summary>
    public class C2B_SHENYUWAR_TOP3 : global::PBBase.IPBData
    {            
        /// <summary>
        /// Static cache private to this class, shared by all its instances.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public C2B_SHENYUWAR_TOP3()
        {
            
        }

        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Same first-call check as the other classes; no CPBFieldInfo variable is declared,
            // because nothing is registered.
            bool bCreateNewMsg = (gs_PBMsgInfo == null);
            if (bCreateNewMsg)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "ShenYuWar";
                gs_PBMsgInfo.strMsgName = "C2B_SHENYUWAR_TOP3";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SHENYUWAR_TOP3);
                // Called right after the names and type are set, with no AddFldInfo before it, so
                // the descriptor finishes with zero fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            PBBase.CPBMessageInfo objRetMsg = gs_PBMsgInfo;
            return objRetMsg;
        }
    }


    // ------ B2C_SHENYUWAR_TOP3 ------
    public class B2C_SHENYUWAR_TOP3 : global::PBBase.IPBData
    {
        /// <summary>
        /// Null until the setter assigns a list; the constructor does not create one.
        /// </summary>
        private List<ShenYuWarRoleRank> _top3;

        /// <summary>
        /// Held as int?, just like the others, but unlike them the property below also exposes the
        /// nullable type.
        /// </summary>
        private int? _activity_time;


        /// <summary>
        /// This class's own descriptor cache, filled on the first GetPBMsgInfo call.
        /// </summary>
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;
        public B2C_SHENYUWAR_TOP3()
        {
            
        }

        /// <summary>
        /// Builds a two-field descriptor. Field 1 nests another message's descriptor, so the first
        /// call to this method also calls ShenYuWarRoleRank.GetPBMsgInfo before this descriptor is
        /// finished.
        /// </summary>
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo objFldInfo = default(global::PBBase.CPBFieldInfo);
            bool bCreateNewMsg = (gs_PBMsgInfo == null);
            if (bCreateNewMsg)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "ShenYuWar";
                gs_PBMsgInfo.strMsgName = "B2C_SHENYUWAR_TOP3";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SHENYUWAR_TOP3);

                // The only field in this file with its first flag true, a non-null nested
                // descriptor, a List type and code 21. The element descriptor comes from
                // ShenYuWarRoleRank, not ShenYuWarRoleScore, so it must agree with the list's
                // element type.
                objFldInfo = new global::PBBase.CPBFieldInfo(1, "top3", true, true, ShenYuWarRoleRank.GetPBMsgInfo(), typeof(List<ShenYuWarRoleRank>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);
                // activity_time has its second flag true, like unique_key in ShenYuWarRoleScore;
                // its registered type is int, while the property type is int?.
                objFldInfo = new global::PBBase.CPBFieldInfo(2, "activity_time", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(objFldInfo);

                // Follows both registrations, so field numbers 1 and 2 are in place.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            global::PBBase.CPBMessageInfo objRetMsg = gs_PBMsgInfo;
            return objRetMsg;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public List<ShenYuWarRoleRank> top3
        {
            get
            {
                // Returns the stored reference itself, so changes a caller makes to the list show
                // up in this message; an unset value comes back as null.
                return _top3;
            }

            set
            {
                // Stores the reference as given, null included; no copy is made here.
                _top3 = value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code requires an exception.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code requires an exception.")]
        public int? activity_time
        {
            get
            {
                // Returns null when no time was set, without throwing; this is the only int value
                // in the file whose getter does not read .Value.
                return _activity_time;
            }

            set
            {
                // Assigning null clears the value again, which the plain int properties in this
                // file cannot do.
                _activity_time = value;
            }
        }
    }
}
