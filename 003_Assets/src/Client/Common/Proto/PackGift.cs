/*
 * Defines two gift message classes for the PBBase serialization layer, following one pattern: a
 * static GetPBMsgInfo lazily builds one CPBMessageInfo and caches it. That descriptor holds a
 * package name, a message name, a creation type and one CPBFieldInfo per tag. B2C_GIFT_INFO nests
 * ActGiftInfo as a repeated message field, so building B2C_GIFT_INFO's descriptor calls
 * ActGiftInfo.GetPBMsgInfo before it is finished. Both classes pass the same key for their package
 * name. Their properties differ in how they expose unset scalars: some unwrap with .Value and
 * throw when empty, others return the nullable value unchanged.
 */
using System; using System.Collections; using System.Collections.Generic; using System.Reflection; using System.Runtime.CompilerServices; using PBBase; 
#pragma warning disable 1591, 0612, 3021
namespace PackGift {
  /// <summary>
  /// One entry in B2C_GIFT_INFO's gift_info list; only gift_id is exposed as a non-nullable int,
  /// while the other scalars come back as int? or string.
  /// </summary>
  public class ActGiftInfo : IPBData {
    private static CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// All backing scalars are nullable, so an unset value can be told apart from 0.
    /// </summary>
    private int? _gift_id;
    private string _ext_value1;
    private int? _voucher_amount;
    private int? _purchased_time;
    private int? _reward_time;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ActGiftInfo() { mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt(); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo() {
      // Built on the first call only; the later call made from B2C_GIFT_INFO.GetPBMsgInfo reuses
      // this instance.
      if (gs_PBMsgInfo == null) {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99142);
        gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99162);
        gs_PBMsgInfo.tpCreateMsg = typeof(ActGiftInfo);
        // Tag 1 passes false, false, like every non-list scalar in B2C_GIFT_INFO, while tags 2 to
        // 5 pass false, true; in this class that second flag lines up with the properties that
        // return nullable values.
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(65634), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        // The only string field; it uses PBDT_STRING and typeof(string), where the other scalars
        // use PBDT_INT32 and typeof(int).
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(65710), false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
        // Name key 65734 is the same one B2C_GIFT_INFO passes at tag 6, and both classes expose
        // that field as voucher_amount.
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(65734), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(65652), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(65684), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    #region Get/Set Field Methods
    /// <summary>
    /// Throws InvalidOperationException when read before being set, unlike voucher_amount,
    /// purchased_time and reward_time below, which return null.
    /// </summary>
    public int gift_id {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _gift_id.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _gift_id = value; }
    }
    public string ext_value1 {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _ext_value1; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _ext_value1 = value; }
    }
    /// <summary>
    /// Returns the raw int?, so callers must handle null; setting null clears the value again.
    /// </summary>
    public int? voucher_amount {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _voucher_amount; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _voucher_amount = value; }
    }
    public int? purchased_time {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _purchased_time; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _purchased_time = value; }
    }
    public int? reward_time {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _reward_time; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _reward_time = value; }
    }
    #endregion
  }

  /// <summary>
  /// Carries a list of ActGiftInfo entries, a list of ints and five scalar values; every scalar
  /// property here unwraps with .Value.
  /// </summary>
  public class B2C_GIFT_INFO : IPBData {
    private static CPBMessageInfo gs_PBMsgInfo;
    private int? _end_time;
    private List<ActGiftInfo> _gift_info;
    private int? _sort_id;
    private int? _progress_id;
    private List<int> _progress_award;
    private int? _voucher_amount;
    /// <summary>
    /// Declared bool? so that not set differs from false; the can_change getter unwraps it.
    /// </summary>
    private bool? _can_change;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public B2C_GIFT_INFO() { mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt(); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo() {
      if (gs_PBMsgInfo == null) {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99142);
        gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99188);
        gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GIFT_INFO);
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16142), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        // Passing ActGiftInfo.GetPBMsgInfo() here makes ActGiftInfo's descriptor exist before this
        // one is finished; it describes the elements of tag 2's list.
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(65852), true, true, ActGiftInfo.GetPBMsgInfo(), typeof(List<ActGiftInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20172), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99218), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        // Repeated int field: no nested descriptor, and the element type is given by PBDT_INT32
        // and the CLR type List<int>.
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99244), true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(65734), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
        // The only bool field in this file, marked PBDT_BOOL with typeof(bool).
        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(99276), false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false));
        // Closes the descriptor once tags 1 to 7 have been added in ascending order.
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    #region Get/Set Field Methods
    /// <summary>
    /// The getter throws InvalidOperationException if end_time was never set.
    /// </summary>
    public int end_time {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _end_time.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _end_time = value; }
    }
    public List<ActGiftInfo> gift_info {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _gift_info; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _gift_info = value; }
    }
    public int sort_id {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _sort_id.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _sort_id = value; }
    }
    public int progress_id {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _progress_id.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _progress_id = value; }
    }
    /// <summary>
    /// Returns whatever list was last set, or null if none was.
    /// </summary>
    public List<int> progress_award {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _progress_award; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _progress_award = value; }
    }
    /// <summary>
    /// Same name key as ActGiftInfo.voucher_amount, but exposed as a plain int, so reading it unset
    /// throws where the ActGiftInfo property would return null.
    /// </summary>
    public int voucher_amount {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _voucher_amount.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _voucher_amount = value; }
    }
    /// <summary>
    /// Reading it unset throws; e.g. after can_change = false the getter returns false, not an
    /// exception.
    /// </summary>
    public bool can_change {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _can_change.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _can_change = value; }
    }
    #endregion
  }

}
