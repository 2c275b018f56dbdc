/*
 * Four message classes in PackOpeActivity that each describe their own field layout to the PBBase
 * serialization layer and hold field values behind properties. Each class's static GetPBMsgInfo
 * builds one CPBMessageInfo on its first call and caches it in a static field. The build sets the
 * package name, the message name and the type to create, adds one CPBFieldInfo per field with its
 * number and element type, and then calls AddFldInfoFinished. Scalar values are kept as Nullable,
 * so a field that was never set holds no value rather than zero. Where a field is a nested
 * message, the nested type's GetPBMsgInfo result is passed into the descriptor, so building the
 * outer schema also builds the nested one.
 */
using System;
using System.Collections.Generic;
using PBBase;
namespace PackOpeActivity
{
/// <summary>
/// Request message with ten fields numbered 1 to 10, in the same order as the private backing
/// fields: seven ints, then a string, a byte and one more int. Only the last two are exposed as
/// nullable properties.
/// </summary>
public class C2B_OPE_ACTIVITY_GET_ALL : PBBase.IPBData
{
    /// <summary>
    /// Shared by every instance of this class. It stays null until the first GetPBMsgInfo call and
    /// keeps the built schema after that.
    /// </summary>
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// The backing fields for field numbers 1 to 7 are nullable, but their public properties expose
    /// plain int. Reading one of these properties before it has been assigned therefore throws
    /// instead of returning 0.
    /// </summary>
    private Nullable<int> _activity_last_updated;
    private Nullable<int> _en_join_times_last_updated;
    private Nullable<int> _ch_actitem_last_updated;
    private Nullable<int> _fullserv_act_last_uptime;
    private Nullable<int> _voucher_process_uptime;
    private Nullable<int> _consume_process_uptime;
    private Nullable<int> _lang_pack_uptime;
    private System.String _lang;
    /// <summary>
    /// These two backing fields are returned as Nullable by their properties, so callers can leave
    /// them unset and test HasValue without an exception.
    /// </summary>
    private Nullable<byte> _is_first_get;
    private Nullable<int> _ch_reach_ope_acts_uptime;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public C2B_OPE_ACTIVITY_GET_ALL()
    {
        // The constructor body is only this static call, and no backing field is initialised here.
        // Every Nullable starts with no value and the string starts null until a setter runs.
        mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        PBBase.CPBFieldInfo fieldInfo;
        // Lazy build: only the first call fills in the schema, and every later call returns the
        // same cached object unchanged.
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            // The package-name argument 135318 is the same in all four message classes here. The
            // message-name argument differs for each class.
            gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(135318);
            gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(137330);
            gs_PBMsgInfo.tpCreateMsg = typeof(PackOpeActivity.C2B_OPE_ACTIVITY_GET_ALL);
            // The first argument is the field number, and the fields are added in ascending order.
            // The int argument after the type is 12 for every Int32 field, 20 for the string, 14
            // for the byte and 21 for nested-message fields throughout this file.
            fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(137382), false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            fieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(137428), false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            fieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(137484), false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            fieldInfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(137534), false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            fieldInfo = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(137586), false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            fieldInfo = new PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(137634), false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            fieldInfo = new PBBase.CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(137682), false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            // Field 8 is the only string in this message. Its null nested-info argument matches
            // every non-message field here.
            fieldInfo = new PBBase.CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(137718), false, false, null, typeof(System.String), 20, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            // Fields 9 and 10 pass true as the fourth argument, where fields 1 to 8 pass false.
            // They are also the two fields whose properties return Nullable.
            fieldInfo = new PBBase.CPBFieldInfo(9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(137730), false, true, null, typeof(System.Byte), 14, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            fieldInfo = new PBBase.CPBFieldInfo(10, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(137758), false, true, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            // This call comes after the last AddFldInfo in every schema built here, so any new
            // field must be added above it.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
    public int activity_last_updated
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Nullable.Value throws InvalidOperationException when no value has been set. For
            // example, new C2B_OPE_ACTIVITY_GET_ALL().activity_last_updated throws rather than
            // yielding 0.
            return this._activity_last_updated.Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            // The int is wrapped so that HasValue becomes true. No property here can reset the
            // field back to having no value.
            this._activity_last_updated = value;
        }
    }
    public int en_join_times_last_updated
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // The getter throws if the field is unset, as with field 1.
            return this._en_join_times_last_updated.Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._en_join_times_last_updated = value;
        }
    }
    public int ch_actitem_last_updated
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return this._ch_actitem_last_updated.Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._ch_actitem_last_updated = value;
        }
    }
    public int fullserv_act_last_uptime
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return this._fullserv_act_last_uptime.Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._fullserv_act_last_uptime = value;
        }
    }
    public int voucher_process_uptime
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return this._voucher_process_uptime.Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._voucher_process_uptime = value;
        }
    }
    public int consume_process_uptime
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return this._consume_process_uptime.Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._consume_process_uptime = value;
        }
    }
    public int lang_pack_uptime
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // The getter throws if unset, like the other six plain-int properties above it.
            return this._lang_pack_uptime.Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._lang_pack_uptime = value;
        }
    }
    public System.String lang
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Returns null until a value has been assigned, since the constructor sets nothing.
            return this._lang;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._lang = value;
        }
    }
    public Nullable<byte> is_first_get
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // The nullable is returned as is, so an unset field yields null rather than throwing.
            return this._is_first_get;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._is_first_get = value;
        }
    }
    public Nullable<int> ch_reach_ope_acts_uptime
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Like is_first_get, an unset value comes back as null with no exception.
            return this._ch_reach_ope_acts_uptime;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._ch_reach_ope_acts_uptime = value;
        }
    }
}
}
namespace PackOpeActivity
{
/// <summary>
/// Data message carrying two lists of nested messages, a single int for field 3, and two int lists
/// for fields 4 and 5.
/// </summary>
public class B2C_OPE_ACTIVITY_BASE_DATA : PBBase.IPBData
{
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// The three lists are null until they are assigned. The constructor creates none of them, so
    /// callers must check for null or assign a list before adding to it.
    /// </summary>
    private System.Collections.Generic.List<PackOpeActivity.OpeActivity> _ope_activitys;
    private System.Collections.Generic.List<PackOpeActivity.OpeActivityItem> _ope_activity_items;
    private Nullable<int> _last_updated;
    private System.Collections.Generic.List<int> _eday7_ope_act_ids;
    private System.Collections.Generic.List<int> _maizeng_equip_ids;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public B2C_OPE_ACTIVITY_BASE_DATA()
    {
        // The constructor body is only this call and leaves every field at its default.
        mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        PBBase.CPBFieldInfo fieldInfo;
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(135318);
            gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(137810);
            gs_PBMsgInfo.tpCreateMsg = typeof(PackOpeActivity.B2C_OPE_ACTIVITY_BASE_DATA);
            // List fields pass true for both flags and give List<T> as the type.
            // OpeActivity.GetPBMsgInfo is called here, inside the build, so its result is in place
            // before this descriptor is added.
            fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(137866), true, true, OpeActivity.GetPBMsgInfo(), typeof(System.Collections.Generic.List<PackOpeActivity.OpeActivity>), 21, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            // Field 2 follows the same list pattern as field 1, with OpeActivityItem supplying the
            // nested schema.
            fieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(137896), true, true, OpeActivityItem.GetPBMsgInfo(), typeof(System.Collections.Generic.List<PackOpeActivity.OpeActivityItem>), 21, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            // Name argument 15880 is the same one the two JOIN_INFO messages use for their
            // last_updated field.
            fieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15880), false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            // Int lists pass null nested info and the same code 12 as scalar ints. They differ
            // from field 3 only in the two true flags and the List type.
            fieldInfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(137936), true, true, null, typeof(System.Collections.Generic.List<System.Int32>), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            fieldInfo = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(137974), true, true, null, typeof(System.Collections.Generic.List<System.Int32>), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
    public System.Collections.Generic.List<PackOpeActivity.OpeActivity> ope_activitys
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Returns the stored list reference itself, so a caller's changes to it show up in
            // this message.
            return this._ope_activitys;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._ope_activitys = value;
        }
    }
    public System.Collections.Generic.List<PackOpeActivity.OpeActivityItem> ope_activity_items
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return this._ope_activity_items;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._ope_activity_items = value;
        }
    }
    public int last_updated
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Throws InvalidOperationException when last_updated was never assigned.
            return this._last_updated.Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._last_updated = value;
        }
    }
    public System.Collections.Generic.List<System.Int32> eday7_ope_act_ids
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Returns null until assigned, like the other list properties.
            return this._eday7_ope_act_ids;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._eday7_ope_act_ids = value;
        }
    }
    public System.Collections.Generic.List<System.Int32> maizeng_equip_ids
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return this._maizeng_equip_ids;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._maizeng_equip_ids = value;
        }
    }
}
}
namespace PackOpeActivity
{
/// <summary>
/// Message holding a list of ChOpeActivityItem as field 1 and an int as field 2.
/// </summary>
public class B2C_OPE_ACTIVITY_JOIN_INFO : PBBase.IPBData
{
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// Null until assigned, because the constructor creates no list.
    /// </summary>
    private System.Collections.Generic.List<PackOpeActivity.ChOpeActivityItem> _ch_activity_items;
    private Nullable<int> _last_updated;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public B2C_OPE_ACTIVITY_JOIN_INFO()
    {
        mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        PBBase.CPBFieldInfo fieldInfo;
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(135318);
            gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(138012);
            gs_PBMsgInfo.tpCreateMsg = typeof(PackOpeActivity.B2C_OPE_ACTIVITY_JOIN_INFO);
            // The list pattern here is both flags true with a List type, and the nested schema
            // comes from ChOpeActivityItem.GetPBMsgInfo. JOIN_INFO_UP uses that same nested schema
            // for its single item.
            fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(138068), true, true, ChOpeActivityItem.GetPBMsgInfo(), typeof(System.Collections.Generic.List<PackOpeActivity.ChOpeActivityItem>), 21, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            // Same name argument as field 3 of B2C_OPE_ACTIVITY_BASE_DATA.
            fieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15880), false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
    public System.Collections.Generic.List<PackOpeActivity.ChOpeActivityItem> ch_activity_items
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return this._ch_activity_items;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._ch_activity_items = value;
        }
    }
    public int last_updated
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Reading this before assigning it throws, because the backing field is nullable but
            // the property is a plain int.
            return this._last_updated.Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._last_updated = value;
        }
    }
}
}
namespace PackOpeActivity
{
/// <summary>
/// Same field numbers as B2C_OPE_ACTIVITY_JOIN_INFO, but field 1 holds a single ChOpeActivityItem
/// instead of a list.
/// </summary>
public class B2C_OPE_ACTIVITY_JOIN_INFO_UP : PBBase.IPBData
{
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// Holds one nested item and stays null until set.
    /// </summary>
    private PackOpeActivity.ChOpeActivityItem _ch_activity_item;
    private Nullable<int> _last_updated;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public B2C_OPE_ACTIVITY_JOIN_INFO_UP()
    {
        mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        PBBase.CPBFieldInfo fieldInfo;
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(135318);
            gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(138106);
            gs_PBMsgInfo.tpCreateMsg = typeof(PackOpeActivity.B2C_OPE_ACTIVITY_JOIN_INFO_UP);
            // Both flags are false and the type is the item class itself rather than a List. That
            // difference is all that separates this field from field 1 of
            // B2C_OPE_ACTIVITY_JOIN_INFO in the schema.
            fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(138168), false, false, ChOpeActivityItem.GetPBMsgInfo(), typeof(PackOpeActivity.ChOpeActivityItem), 21, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            fieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15880), false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fieldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
    public PackOpeActivity.ChOpeActivityItem ch_activity_item
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Returns the stored item reference, or null when none was set.
            return this._ch_activity_item;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._ch_activity_item = value;
        }
    }
    public int last_updated
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Throws InvalidOperationException if no value was assigned.
            return this._last_updated.Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            this._last_updated = value;
        }
    }
}
}
