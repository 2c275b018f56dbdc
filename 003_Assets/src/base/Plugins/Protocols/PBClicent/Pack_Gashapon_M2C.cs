/*
 * Defines the one-field message C2M_GASHAPON_GASHAPON in the same Pack_Gashapon package, which
 * describes itself to PBBase through a lazily built static CPBMessageInfo.
 */
using System;
using scg = global::System.Collections.Generic;
namespace PackGashapon {
  #region Messages

  public class C2M_GASHAPON_GASHAPON : PBBase.IPBData
  {
    private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
    
    /// <summary>
    /// Nullable backing for the signed 32-bit field 1, so reading times before setting it throws
    /// InvalidOperationException.
    /// </summary>
    private             Nullable<int> _times;

    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "Pack_Gashapon";
            gs_PBMsgInfo.strMsgName = "C2M_GASHAPON_GASHAPON";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GASHAPON_GASHAPON);

            PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(
                1, "times", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);

            // Closes the one-field description, and every later call reuses the cached object.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

    public int times {
      get { return _times.Value; }
      set { _times = value; }
    }
  }
  #endregion
}
