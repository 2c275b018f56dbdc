/*
 * Describes a request message with no fields, lazily building one shared metadata record that
 * names its type, message name and package.
 */
using System;
using PBBase;

namespace PackFightPassport
{
  /// <summary>
  /// 请求通行证的信息
  /// </summary>
  public class C2M_FIGHT_PASSPORT_GET_INFO : IPBData
  {
    private static CPBMessageInfo gs_PBMsgInfo;
    public C2M_FIGHT_PASSPORT_GET_INFO ()
    {
      try
      {
        OnCreate();
      }
      catch(Exception ex)
      {
        throw ex;
      }
    }
    public static CPBMessageInfo GetPBMsgInfo()
    {
      // Built on the first call and then reused, so later calls return the same instance.
      if(gs_PBMsgInfo == null) {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.tpCreateMsg = typeof(C2M_FIGHT_PASSPORT_GET_INFO);
        gs_PBMsgInfo.strMsgName = "C2M_FIGHT_PASSPORT_GET_INFO";
        gs_PBMsgInfo.strPkgName = "PackFightPassport";
        
        // No field info is added before this, so the message has no fields.
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
  }
}
