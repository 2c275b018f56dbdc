/*
 * Describes a message with two fields: an int status at field number 1 and a list of ints,
 * zhu_nums, at field number 2. GetPBMsgInfo registers both in field-number order before
 * AddFldInfoFinished and caches the description statically. status uses a Nullable backing field,
 * while zhu_nums stores the list reference exactly as given.
 */
using System;
using System.Collections.Generic;
using PBBase;

#pragma warning disable 1591

namespace PackFamily
{
    public class subline_game1 : IPBData
    {
      private static CPBMessageInfo gs_PBMsgInfo;
      private Nullable<int> _status;
      /// <summary>
      /// Null until assigned. The setter keeps the caller's list itself, so later changes to that
      /// list show through the property.
      /// </summary>
      private List<int> _zhu_nums;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public subline_game1() {
        mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(71242);
          gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(73838);
          gs_PBMsgInfo.tpCreateMsg = typeof(subline_game1);
          // Field 1 is a plain int, registered with both flags after its name set to false.
          CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16704), false, false, null, typeof(int), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
          // Unlike field 1, this field passes true for the two flags after its name and registers
          // typeof(List<int>) as its type.
          cPBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(73868), true, true, null, typeof(List<int>), 12, false, false);
          gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
      }

      public int status {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
          // Throws InvalidOperationException if status was never assigned.
          return this._status.Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set {
          this._status = new Nullable<int>(value);
        }
      }

      public List<int> zhu_nums {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
          // Returns null if no list has been assigned.
          return this._zhu_nums;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set {
          this._zhu_nums = value;
        }
      }
    }
}
