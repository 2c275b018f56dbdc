/*
 * Declares the PackSecretOrder messages for the PBBase layer: two requests that carry only a byte
 * type, and a reply that carries type, rank, status, a Hashtable of reward equips, end time, a top
 * count, an award count and a text content. Each class lazily builds one static CPBMessageInfo on
 * the first GetPBMsgInfo call. It adds its fields in number order, calls AddFldInfoFinished, and
 * returns the same object on every later call. Scalar fields sit in nullables, so a field that was
 * never set stays distinct from zero, while the Hashtable and string fields are plain references
 * that start as null.
 */
using System.Collections;
using PBBase;

namespace PackSecretOrder
{
public class C2B_SECRET_ORDER_CRACKED : IPBData
{
    public C2B_SECRET_ORDER_CRACKED() { }

    private static CPBMessageInfo gs_PBMsgInfo;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        // The null check limits the build to the first call, and later calls go straight to the
        // return, so the field list is fixed for as long as the static field holds its object.
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "C2B_SECRET_ORDER_CRACKED";
            gs_PBMsgInfo.strPkgName = "PackSecretOrder";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SECRET_ORDER_CRACKED);

            // Field 1 is named type and typed byte, matching the property below. Both branches of
            // the conditional are 14, so 14 is passed whatever the test gives.
            var fld = new CPBFieldInfo(1, "type", false, false, null, typeof(byte), (null == null ? 14 : 14), false, false);
            gs_PBMsgInfo.AddFldInfo(fld);

            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

    private byte? _type = null;
    public byte type
    {
        // Reading type before it has been assigned throws InvalidOperationException from
        // Nullable.Value, so a handler should read it only after the message has been filled.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _type.Value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _type = value; }
    }

}
public class B2C_SECRET_ORDER_CRACKED : IPBData
{
    public B2C_SECRET_ORDER_CRACKED() { }

    private static CPBMessageInfo gs_PBMsgInfo;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "B2C_SECRET_ORDER_CRACKED";
            gs_PBMsgInfo.strPkgName = "PackSecretOrder";
            gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SECRET_ORDER_CRACKED);

            // Field numbers run 1 to 8 in the same order as the properties declared below. Each
            // name string is identical to its property's name, so a rename means editing both
            // places.
            var fld = new CPBFieldInfo(1, "type", false, false, null, typeof(byte), (null == null ? 14 : 14), false, false);
            gs_PBMsgInfo.AddFldInfo(fld);
            fld = new CPBFieldInfo(2, "rank", false, false, null, typeof(int), (null == null ? 12 : 12), false, false);
            gs_PBMsgInfo.AddFldInfo(fld);
            fld = new CPBFieldInfo(3, "status", false, false, null, typeof(byte), (null == null ? 14 : 14), false, false);
            gs_PBMsgInfo.AddFldInfo(fld);
            // reward_equips is the only field registered with typeof(Hashtable) and the only one
            // with true as its eighth argument. It and content, the two reference-typed fields,
            // are the only ones here with true as their fourth argument.
            fld = new CPBFieldInfo(4, "reward_equips", false, true, null, typeof(System.Collections.Hashtable), (null == null ? 12 : 12), true, false);
            gs_PBMsgInfo.AddFldInfo(fld);
            fld = new CPBFieldInfo(5, "end_time", false, false, null, typeof(int), (null == null ? 12 : 12), false, false);
            gs_PBMsgInfo.AddFldInfo(fld);
            fld = new CPBFieldInfo(6, "top_n", false, false, null, typeof(int), (null == null ? 12 : 12), false, false);
            gs_PBMsgInfo.AddFldInfo(fld);
            fld = new CPBFieldInfo(7, "can_award_num", false, false, null, typeof(int), (null == null ? 12 : 12), false, false);
            gs_PBMsgInfo.AddFldInfo(fld);
            fld = new CPBFieldInfo(8, "content", false, true, null, typeof(string), (null == null ? 20 : 20), false, false);
            gs_PBMsgInfo.AddFldInfo(fld);

            // AddFldInfoFinished follows all eight AddFldInfo calls. New fields belong before it,
            // keeping the order every builder in these files follows.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

    private byte? _type = null;
    public byte type
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _type.Value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _type = value; }
    }

    private int? _rank = null;
    public int rank
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _rank.Value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _rank = value; }
    }

    private byte? _status = null;
    public byte status
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _status.Value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _status = value; }
    }

    /// <summary>
    /// Unlike the scalar fields, reward_equips and content return null when unset instead of
    /// throwing, so readers need a null check rather than relying on an exception.
    /// </summary>
    private System.Collections.Hashtable _reward_equips = null;
    public System.Collections.Hashtable reward_equips
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _reward_equips; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _reward_equips = value; }
    }

    private int? _end_time = null;
    public int end_time
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _end_time.Value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _end_time = value; }
    }

    private int? _top_n = null;
    public int top_n
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _top_n.Value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _top_n = value; }
    }

    private int? _can_award_num = null;
    public int can_award_num
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _can_award_num.Value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _can_award_num = value; }
    }

    private string _content = null;
    public string content
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _content; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _content = value; }
    }

}
/// <summary>
/// Has the same shape as C2B_SECRET_ORDER_CRACKED, with one byte field numbered 1, but is
/// registered under its own message name and keeps its own static cache.
/// </summary>
public class C2B_SECRET_ORDER_JOINED : IPBData
{
    public C2B_SECRET_ORDER_JOINED() { }

    private static CPBMessageInfo gs_PBMsgInfo;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "C2B_SECRET_ORDER_JOINED";
            gs_PBMsgInfo.strPkgName = "PackSecretOrder";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SECRET_ORDER_JOINED);

            var fld = new CPBFieldInfo(1, "type", false, false, null, typeof(byte), (null == null ? 14 : 14), false, false);
            gs_PBMsgInfo.AddFldInfo(fld);

            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

    private byte? _type = null;
    public byte type
    {
        // As in the other messages, this getter throws if type was never assigned.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _type.Value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _type = value; }
    }

}
}
