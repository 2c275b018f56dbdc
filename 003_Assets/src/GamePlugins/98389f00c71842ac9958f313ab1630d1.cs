/*
 * Wraps a single ChEquip record as field 1 of the PBBase message M2C_CH_EQUIP_UPDATE. Its static
 * description is built on the first GetPBMsgInfo call, and building it first builds ChEquip's
 * description and, through that, every description ChEquip nests.
 */
namespace PackChEquip {
  using PBBase;
  using System.Runtime.CompilerServices;
  
  /// Class M2C_CH_EQUIP_UPDATE
  public class M2C_CH_EQUIP_UPDATE : IPBData {
    /// Cached message description
    private static CPBMessageInfo gs_PBMsgInfo;

    /// ChEquip ch_equip
    private ChEquip _ch_equip;

    /// Constructor
    [MethodImpl(MethodImplOptions.NoInlining)]
    public M2C_CH_EQUIP_UPDATE() {
    }
    
    /// Getter for GetPBMsgInfo
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo() {
      if (gs_PBMsgInfo == null) {
        CPBFieldInfo new_fld;
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PackCHEquip";
        gs_PBMsgInfo.strMsgName = "M2C_CH_EQUIP_UPDATE";
        gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_EQUIP_UPDATE);
        // Field 1 is a nested ChEquip message. Its second flag is false, as with ChEquip's id and
        // equip_id.
        new_fld = new CPBFieldInfo(1, "ch_equip", false, false, ChEquip.GetPBMsgInfo(), typeof(ChEquip), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        gs_PBMsgInfo.AddFldInfo(new_fld);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    
    /// Property accessor for ch_equip
    public ChEquip ch_equip {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // Returns the stored ChEquip reference, which is null until assigned.
        return this._ch_equip;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        this._ch_equip = value;
      }
    }
  }
}
