/*
 * Declares the PackSafeMode message types as IPBData classes. Each class's static GetPBMsgInfo
 * lazily builds one shared CPBMessageInfo descriptor that lists its fields by number, name, CLR
 * type and PBMSG_DATATYPE tag. M2C_SAFE_MODE_GET_TMP_ENEMYS nests TmpEnemy, so fetching its
 * descriptor also builds TmpEnemy's descriptor. C2M_SAFE_MODE_GET_TMP_ENEMYS carries no fields, so
 * its descriptor holds only a type, a message name and a package name.
 */
using System;
using System.Collections.Generic;
using PBBase;
namespace PackSafeMode
{
    public class TmpEnemy : IPBData
    {
        /// <summary>
        /// Descriptor shared by all TmpEnemy instances; it stays null until the first GetPBMsgInfo
        /// call builds it.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// The backing value is nullable so an unset field can be told apart from zero; reading
        /// gcid before any assignment throws InvalidOperationException from Nullable.Value.
        /// </summary>
        System.Nullable<Int64> _gcid = null;
        public Int64 gcid
        {
            get
            {
                return _gcid.Value;
            }
            set
            {
                _gcid = value;
            }
        }
        /// <summary>
        /// Follows the same pattern as _gcid: expire_time throws on read until a value is assigned,
        /// and after expire_time = 30 the getter returns 30.
        /// </summary>
        System.Nullable<Int32> _expire_time = null;
        public Int32 expire_time
        {
            get
            {
                return _expire_time.Value;
            }
            set
            {
                _expire_time = value;
            }
        }
        public TmpEnemy()
        {
        }
        /// <summary>
        /// Builds the descriptor on the first call and returns the same cached object on every
        /// later call; bInitList records whether this call created it, so the fields are added only
        /// once.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool bInitList = false;
            if(null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                bInitList = true;
            }
            if(bInitList)
            {
                gs_PBMsgInfo.tpCreateMsg = typeof(TmpEnemy);
                gs_PBMsgInfo.strMsgName = "TmpEnemy";
                gs_PBMsgInfo.strPkgName = "PackSafeMode";
                CPBFieldInfo pbFldInfo = null;
                // Field 1 maps the Int64 gcid to PBDT_INT64, and null means there is no nested
                // message descriptor; the number and name must match the property.
                pbFldInfo = new CPBFieldInfo(1, "gcid", false, false, null, typeof(Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                pbFldInfo = new CPBFieldInfo(2, "expire_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                // Called after the last AddFldInfo to close the field list.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    public class C2M_SAFE_MODE_GET_TMP_ENEMYS : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo = null;
        public C2M_SAFE_MODE_GET_TMP_ENEMYS()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool bInitList = false;
            if(null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                bInitList = true;
            }
            if(bInitList)
            {
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SAFE_MODE_GET_TMP_ENEMYS);
                gs_PBMsgInfo.strMsgName = "C2M_SAFE_MODE_GET_TMP_ENEMYS";
                gs_PBMsgInfo.strPkgName = "PackSafeMode";
                // With no fields to add, the descriptor is still closed with AddFldInfoFinished,
                // the same as the descriptors that have fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    public class M2C_SAFE_MODE_GET_TMP_ENEMYS : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Starts as null rather than as an empty list, so a list must be assigned before entries
        /// can be added.
        /// </summary>
        List<TmpEnemy> _enemys = null;
        public List<TmpEnemy> enemys
        {
            get
            {
                return _enemys;
            }
            set
            {
                _enemys = value;
            }
        }
        public M2C_SAFE_MODE_GET_TMP_ENEMYS()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool bInitList = false;
            if(null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                bInitList = true;
            }
            if(bInitList)
            {
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SAFE_MODE_GET_TMP_ENEMYS);
                gs_PBMsgInfo.strMsgName = "M2C_SAFE_MODE_GET_TMP_ENEMYS";
                gs_PBMsgInfo.strPkgName = "PackSafeMode";
                CPBFieldInfo pbFldInfo = null;
                // The enemys field is a List of TmpEnemy tagged PBDT_MESSAGE, with both flags set.
                // TmpEnemy.GetPBMsgInfo() supplies its nested descriptor, which builds TmpEnemy's
                // descriptor at this point if it does not exist yet.
                pbFldInfo = new CPBFieldInfo(1, "enemys", true, true, TmpEnemy.GetPBMsgInfo(), typeof(List<TmpEnemy>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
