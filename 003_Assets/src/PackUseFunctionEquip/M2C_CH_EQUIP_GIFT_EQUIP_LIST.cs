/*
 * Defines a message holding a list of gift_equip entries, with metadata that is built on first
 * request and shared by all instances. The metadata names the message, registers its single list
 * field as field 1, and takes that field's element layout from gift_equip.GetPBMsgInfo.
 */
namespace PackUseFunctionEquip
{
    using PBBase;
    using System.Collections.Generic;

    public class M2C_CH_EQUIP_GIFT_EQUIP_LIST : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<gift_equip> _equips;

        public M2C_CH_EQUIP_GIFT_EQUIP_LIST()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Built only on the first call and then reused by every later caller.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = AliasIndecor.Deobf_String(0x2d43, 0x1a);
                gs_PBMsgInfo.strMsgName = AliasIndecor.Deobf_String(0x2d43, 0x28);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_EQUIP_GIFT_EQUIP_LIST);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, AliasIndecor.Deobf_String(0x4151, 0x11), true, true, PackUseFunctionEquip.gift_equip.GetPBMsgInfo(), typeof(List<gift_equip>), 0x15, false, false));
                // Called after the only AddFldInfo, so any added field must be registered before
                // this line.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Null until assigned, since the constructor leaves _equips unset; the getter returns the
        /// stored list itself.
        /// </summary>
        public List<gift_equip> equips
        {
            get => 
                this._equips;
            set
            {
                this._equips = value;
            }
        }
    }
}
