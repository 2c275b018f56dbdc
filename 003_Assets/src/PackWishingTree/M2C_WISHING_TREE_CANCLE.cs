/*
 * Defines a message with one int32 field, tab_id, tag 1. GetPBMsgInfo builds the metadata once,
 * adding that field's descriptor before AddFldInfoFinished closes the list. The property keeps its
 * value in a nullable backing field.
 */
using System;

namespace PackWishingTree
{
  public class M2C_WISHING_TREE_CANCLE : PBBase.IPBData
  {
   public static PBBase.CPBMessageInfo GetPBMsgInfo()
   {
      if (gs_PBMsgInfo == null)
      {
         PBBase.CPBFieldInfo fldInfo;

         gs_PBMsgInfo = new PBBase.CPBMessageInfo();
         gs_PBMsgInfo.strPkgName = "PackWishingTree";
         gs_PBMsgInfo.strMsgName = "M2C_WISHING_TREE_CANCLE";
      gs_PBMsgInfo.tpCreateMsg = typeof(M2C_WISHING_TREE_CANCLE);
      fldInfo = new PBBase.CPBFieldInfo(1, "tab_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);

      gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
   }

    //  required int32 tab_id = 1
    private Nullable<int> _tab_id;
    public int tab_id
    {
        // Reading before any assignment throws InvalidOperationException, because Nullable.Value
        // has nothing to return.
        get { return _tab_id.Value; }
        set { _tab_id = value; }
    }
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
  }

}
