/*
 * Defines two message types that carry int fields. Each type has a shared descriptor built lazily,
 * which lists the field numbers, names and CLR types. A caller gets the descriptor from the static
 * GetPBMsgInfo, which fills the cached object on the first call and returns that same instance
 * afterwards. Instances keep their values in nullable backing fields, which are exposed as plain
 * int properties.
 */
using System;
using PBBase;

namespace PackViewCharacter
{
    public class AppearSimple : global::PBBase.IPBData
    {
        /// <summary>
        /// Shared by every AppearSimple instance, and null until the first GetPBMsgInfo call builds
        /// it.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        #region Nullable support
        
        /// <summary>
        /// Each backing field starts as null, so a value counts as unset until its property is
        /// assigned.
        /// </summary>
        private int? _weaponid = null;
        private int? _avatar = null;
        private int? _wing_base_id = null;
        #endregion

        public AppearSimple() {}
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the descriptor; later calls go straight to the return and
            // get the same object.
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "DataSerBase";
                gs_PBMsgInfo.strMsgName = "AppearSimple";
                PBBase.CPBFieldInfo fldInfo = null;
                // Fields are added in ascending number order, 1 to 3, and AddFldInfoFinished is
                // called only after all three are in.
                fldInfo = new PBBase.CPBFieldInfo(1, "weaponid", false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(2, "avatar", false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(3, "wing_base_id", false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                // Here the type to create is recorded after the fields are finished, whereas
                // ChSimplePet records it before adding any field.
                gs_PBMsgInfo.tpCreateMsg = typeof(PackViewCharacter.AppearSimple);
            }
            return gs_PBMsgInfo;
        }
        
        public int weaponid
        {
            // The cast from int? throws InvalidOperationException if weaponid was never set, so
            // read it only after a value has been assigned; avatar and wing_base_id behave the
            // same.
            get { return (int)_weaponid; }
            set { _weaponid = value; }
        }
        
        public int avatar
        {
            get { return (int)_avatar; }
            set { _avatar = value; }
        }
        
        public int wing_base_id
        {
            get { return (int)_wing_base_id; }
            set { _wing_base_id = value; }
        }
    }
}

namespace PackViewCharacter
{
    public class ChSimplePet : global::PBBase.IPBData
    {
        /// <summary>
        /// This cache is separate from AppearSimple's and is also built on the first GetPBMsgInfo
        /// call.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        #region Nullable support
        
        private int? _id = null;
        private int? _fight_capacity = null;
        #endregion

        public ChSimplePet() {}
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "DataSerBase";
                gs_PBMsgInfo.strMsgName = "ChSimplePet";
                gs_PBMsgInfo.tpCreateMsg = typeof(PackViewCharacter.ChSimplePet);
                PBBase.CPBFieldInfo fldInfo = null;
                fldInfo = new PBBase.CPBFieldInfo(1, "id", false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(2, "fight_capacity", false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        public int id
        {
            // Reading id or fight_capacity before it is set throws InvalidOperationException from
            // the nullable cast.
            get { return (int)_id; }
            set { _id = value; }
        }
        
        public int fight_capacity
        {
            get { return (int)_fight_capacity; }
            set { _fight_capacity = value; }
        }
    }
}
