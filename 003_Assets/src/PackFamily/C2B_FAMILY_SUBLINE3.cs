/*
 * Declares three message types without fields: C2B_FAMILY_SUBLINE_ENTRY, B2C_FAMILY_SUBLINE_ENTRY
 * and C2B_FAMILY_SUBLINE_OPEN. Each GetPBMsgInfo sets only the package name, the message name and
 * the type to create. It then calls AddFldInfoFinished without any AddFldInfo before it. The
 * result is cached in a per-class static field on the first call.
 */
using PBBase;

#pragma warning disable 1591

namespace PackFamily
{

    public class C2B_FAMILY_SUBLINE_ENTRY : IPBData
    {
      private static CPBMessageInfo gs_PBMsgInfo;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public C2B_FAMILY_SUBLINE_ENTRY() {
        mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static CPBMessageInfo GetPBMsgInfo() {
        // Runs only when nothing is cached yet. Later calls reuse the same object.
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(71242);
          gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(73634);
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FAMILY_SUBLINE_ENTRY);
          // There are no fields to register, so the description is finished right after the type
          // is set.
          gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
      }
    }

    public class B2C_FAMILY_SUBLINE_ENTRY : IPBData
    {
      private static CPBMessageInfo gs_PBMsgInfo;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public B2C_FAMILY_SUBLINE_ENTRY() {
        mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(71242);
          gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(73686);
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FAMILY_SUBLINE_ENTRY);
          // Same sequence as the ENTRY request type; only the message-name key differs.
          gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
      }
    }

    public class C2B_FAMILY_SUBLINE_OPEN : IPBData
    {
      private static CPBMessageInfo gs_PBMsgInfo;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public C2B_FAMILY_SUBLINE_OPEN() {
        mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static CPBMessageInfo GetPBMsgInfo() {
        // Runs once. After this, the cached description is returned unchanged.
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(71242);
          gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(73738);
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FAMILY_SUBLINE_OPEN);
          // Called with no fields added, matching the other field-less types.
          gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
      }
    }

}
