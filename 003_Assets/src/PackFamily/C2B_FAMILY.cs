/*
 * Defines four message types in one package: two C2B and two B2C. C2B_FAMILY_JIAOGUAN has no
 * fields, B2C_FAMILY_JIAOGUAN carries one bool, and the two SUBLINE_CHOOSE types each carry one
 * int. Each class builds its description lazily in GetPBMsgInfo and keeps it in its own static
 * field, so all instances of a type share one description. Scalar values sit in Nullable backing
 * fields, which lets the code tell an assigned value from one never set.
 */
using System;
using PBBase;

#pragma warning disable 1591

namespace PackFamily
{

    public class C2B_FAMILY_JIAOGUAN : IPBData
    {
      /// <summary>
      /// Each message class has its own cache, so a description is never shared across types.
      /// </summary>
      private static CPBMessageInfo gs_PBMsgInfo;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public C2B_FAMILY_JIAOGUAN() {
        mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static CPBMessageInfo GetPBMsgInfo() {
        // Runs once per type. Later calls skip straight to the return.
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new CPBMessageInfo();
          // Every class in this package passes the same package-name key, 71242. Only the
          // message-name key differs between types.
          gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(71242);
          gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(73424);
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FAMILY_JIAOGUAN);
          gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
      }
    }

    public class B2C_FAMILY_JIAOGUAN : IPBData
    {
      private static CPBMessageInfo gs_PBMsgInfo;
      /// <summary>
      /// Stays null until is_lvup is assigned. HasValue separates a value that was never set from
      /// false.
      /// </summary>
      private Nullable<bool> _is_lvup;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public B2C_FAMILY_JIAOGUAN() {
        mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(71242);
          gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(73466);
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FAMILY_JIAOGUAN);
          // Registers field number 1 with type bool. AddFldInfoFinished is called only after this
          // field has been added.
          CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(73508), false, false, null, typeof(bool), 17, false, false);
          gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
      }

      public bool is_lvup {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
          // Reading before any assignment throws InvalidOperationException, because Value is read
          // from an empty Nullable.
          return this._is_lvup.Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set {
          // Any assignment, false included, marks the field as present.
          this._is_lvup = new Nullable<bool>(value);
        }
      }
    }

    public class C2B_FAMILY_SUBLINE_CHOOSE : IPBData
    {
      private static CPBMessageInfo gs_PBMsgInfo;
      /// <summary>
      /// Null until fb_id is assigned.
      /// </summary>
      private Nullable<int> _fb_id;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public C2B_FAMILY_SUBLINE_CHOOSE() {
        mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(71242);
          gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(73526);
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FAMILY_SUBLINE_CHOOSE);
          // Uses the same field number, name key, type and flags as B2C_FAMILY_SUBLINE_CHOOSE, so
          // the two CHOOSE types describe fb_id identically.
          CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(69794), false, false, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
      }

      public int fb_id {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
          // Throws InvalidOperationException if fb_id was never assigned.
          return this._fb_id.Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set {
          this._fb_id = new Nullable<int>(value);
        }
      }
    }

    public class B2C_FAMILY_SUBLINE_CHOOSE : IPBData
    {
      private static CPBMessageInfo gs_PBMsgInfo;
      /// <summary>
      /// Null until fb_id is assigned, as in C2B_FAMILY_SUBLINE_CHOOSE.
      /// </summary>
      private Nullable<int> _fb_id;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public B2C_FAMILY_SUBLINE_CHOOSE() {
        mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(71242);
          gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(73580);
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FAMILY_SUBLINE_CHOOSE);
          // Registers field 1 as an int with the same arguments as the matching C2B type.
          CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(69794), false, false, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
      }

      public int fb_id {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
          // Throws InvalidOperationException when read before a value is set.
          return this._fb_id.Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set {
          this._fb_id = new Nullable<int>(value);
        }
      }
    }

}
