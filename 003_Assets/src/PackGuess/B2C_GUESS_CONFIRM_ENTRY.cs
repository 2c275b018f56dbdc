/*
 * Declares the PackGuess message B2C_GUESS_CONFIRM_ENTRY, which has no fields. GetPBMsgInfo builds
 * its cached schema once from only the package name, message name and type, then returns the same
 * object on every call.
 */
using PBBase;

namespace PackGuess
{
  public class B2C_GUESS_CONFIRM_ENTRY : IPBData
  {
    /// <summary>
    /// -------------OPT fields ---------------
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo;
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if (gs_PBMsgInfo == null)
      {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PackGuess";
        gs_PBMsgInfo.strMsgName = "B2C_GUESS_CONFIRM_ENTRY";
        gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GUESS_CONFIRM_ENTRY);
        gs_PBMsgInfo.AddFldInfoFinished();
      }

      return gs_PBMsgInfo;
    }
    /// <summary>
    /// -------------OPT fields ---------------
    /// </summary>

  }
}
