/*
 * Declares a message type with no data fields and lazily builds one shared metadata record naming
 * it, its package and the type to create.
 */
namespace PackWedding
{
  using PBBase;

  public class C2M_WEDDING_ROB_FLOWER_BALL : IPBData
  {
    public C2M_WEDDING_ROB_FLOWER_BALL()
    {}
    public static CPBMessageInfo GetPBMsgInfo()
    {
      // Built on the first call only, and every later call returns the same cached record.
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "82324_C2M_WEDDING_ROB_FLOWER_BALL";
        gs_PBMsgInfo.strPkgName = "PackWedding";

        gs_PBMsgInfo.tpCreateMsg = typeof(C2M_WEDDING_ROB_FLOWER_BALL);

        // Called with no field entries added, since this message carries no data.
        gs_PBMsgInfo.AddFldInfoFinished();
      }

      return gs_PBMsgInfo;
    }

    static CPBMessageInfo gs_PBMsgInfo;

  }
}
