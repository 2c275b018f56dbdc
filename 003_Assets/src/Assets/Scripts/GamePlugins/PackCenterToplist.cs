/*
 * Describes one message type to the PBBase layer and carries its values. GetPBMsgInfo lazily
 * builds a single static descriptor that lists the three fields appear, is_default and is_open,
 * and the properties read and write private backing fields. The descriptor for the nested appear
 * field comes from CenterCharacterAppear.GetPBMsgInfo, so the first call here also builds that
 * one.
 */
using PBBase;
using UnityEngine;

namespace PackCenterToplist
{
    public class B2C_TOPLIST_CENTER_FC_TOP_ONE_CHARACTER_APPEAR : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private PackCenterToplist.CenterCharacterAppear _appear;
        private bool? _is_default;
        private bool? _is_open;

        public B2C_TOPLIST_CENTER_FC_TOP_ONE_CHARACTER_APPEAR()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only while the static is null, and later calls return the
            // same cached instance. AddFldInfoFinished runs last, after every field has been
            // added.
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackCenterToplist";
                gs_PBMsgInfo.strMsgName = "B2C_TOPLIST_CENTER_FC_TOP_ONE_CHARACTER_APPEAR";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_TOPLIST_CENTER_FC_TOP_ONE_CHARACTER_APPEAR);
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "appear", false, false, PackCenterToplist.CenterCharacterAppear.GetPBMsgInfo(), typeof(PackCenterToplist.CenterCharacterAppear), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, "is_default", false, true, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(3, "is_open", false, false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public PackCenterToplist.CenterCharacterAppear appear
        {
            get
            {
                return this._appear;
            }
            set
            {
                this._appear = value;
            }
        }

        public bool? is_default
        {
            get
            {
                return this._is_default;
            }
            set
            {
                this._is_default = value;
            }
        }

        /// <summary>
        /// Unlike is_default, this property is a plain bool over a nullable field. Reading it
        /// before any assignment calls Value on null and throws InvalidOperationException.
        /// </summary>
        public bool is_open
        {
            get
            {
                return this._is_open.Value;
            }
            set
            {
                this._is_open = value;
            }
        }
    }
}
