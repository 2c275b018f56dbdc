/*
 * Declares message data classes that each implement IPBData and pair plain properties with a
 * lazily built, per-class CPBMessageInfo schema. A caller gets a class's schema through its static
 * GetPBMsgInfo. On the first call this creates the info, sets a package name, a message name and
 * the concrete type to create, registers one CPBFieldInfo per property in numbered order, and then
 * calls AddFldInfoFinished; later calls return the cached object. Integer properties keep a
 * nullable backing field, so reading one that was never assigned throws InvalidOperationException,
 * while reference properties and the byte? property read back as null. Most class names pair a C2M
 * form with an M2C form of the same suffix.
 */
namespace PackHHJTollgate
{
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using PBBase;

#region hhj_tollgate.proto

#region C2M_HHJ_TOLLGATE_FINISH
/// <summary>
/// Carries two fields: an int as field number 1 and a string as field number 2. The int property
/// has no default, so a sender must assign is_passed before anything reads it.
/// </summary>
public class C2M_HHJ_TOLLGATE_FINISH : IPBData
{

    /// <summary>
    /// Schema cache for this class only; each class in this file declares its own static field, so
    /// schemas are not shared between message types. It stays null until the first GetPBMsgInfo
    /// call.
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo = null;
    /// <summary>
    /// Null means the value was never set; the getter below does not substitute a default.
    /// </summary>
    private int? _is_passed;
    public int is_passed
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        get
        {
            // Nullable<int>.Value throws InvalidOperationException when _is_passed has no value,
            // for example on a freshly constructed instance.
            return _is_passed.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        set
        {
            // Assigning any value, including 0, marks the field as set, after which the getter
            // stops throwing.
            _is_passed = value;
        }
    }

    /// <summary>
    /// Plain reference field, so an unset value reads back as null instead of throwing.
    /// </summary>
    private string _attrib_check;
    public string attrib_check
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        get
        {
            return _attrib_check;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        set
        {
            _attrib_check = value;
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public C2M_HHJ_TOLLGATE_FINISH()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        // Builds the schema only once; after the first call this branch is skipped and the same
        // instance is returned.
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            // The package name literal is identical in every GetPBMsgInfo of this file, while each
            // message name literal differs.
            gs_PBMsgInfo.strPkgName = "㔛\uf099絵";
            gs_PBMsgInfo.strMsgName = "㔍\uf068絇葻㍵ጣ";
            // Records the concrete type to create for this message, so it must name the enclosing
            // class; a copy of this method left unchanged in another class would point the schema
            // at the wrong type.
            gs_PBMsgInfo.tpCreateMsg = typeof (C2M_HHJ_TOLLGATE_FINISH);
            // The first argument is the field number, counting up from 1 in the order fields are
            // added; this int entry and the string entry below differ in their second boolean and
            // in the numeric code, 12 versus 20.
            CPBFieldInfo oPBFieldInfo = new CPBFieldInfo(1, "Ⰲⳋ枃", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
            oPBFieldInfo = new CPBFieldInfo(2, "㔸纬", false, true, null, typeof(string), 20, false, false);
            gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
            // Every GetPBMsgInfo here calls this last, after all AddFldInfo calls, including in
            // classes that register no fields.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
}
#endregion

#region M2C_HHJ_TOLLGATE_FINISH
/// <summary>
/// Holds a single int, scene_id; its field-1 entry, including the name literal, is identical to the
/// int entries of the other classes here, even though the property names differ.
/// </summary>
public class M2C_HHJ_TOLLGATE_FINISH : IPBData
{

    private static CPBMessageInfo gs_PBMsgInfo = null;
    private int? _scene_id;
    public int scene_id
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        get
        {
            return _scene_id.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        set
        {
            _scene_id = value;
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public M2C_HHJ_TOLLGATE_FINISH()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "㔛\uf099絵";
            gs_PBMsgInfo.strMsgName = "㔍\uf068給赳≅ጳ";
            gs_PBMsgInfo.tpCreateMsg = typeof (M2C_HHJ_TOLLGATE_FINISH);
            CPBFieldInfo oPBFieldInfo = new CPBFieldInfo(1, "Ⰲⳋ枃", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
}
#endregion

#region C2M_HHJ_TOLLGATE_RAID
/// <summary>
/// Single-field message whose layout matches M2C_HHJ_TOLLGATE_FINISH; only the class, the message
/// name literal and tpCreateMsg differ.
/// </summary>
public class C2M_HHJ_TOLLGATE_RAID : IPBData
{

    private static CPBMessageInfo gs_PBMsgInfo = null;
    private int? _scene_id;
    public int scene_id
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        get
        {
            return _scene_id.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        set
        {
            _scene_id = value;
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public C2M_HHJ_TOLLGATE_RAID()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "㔛\uf099絵";
            gs_PBMsgInfo.strMsgName = "㔍\uf068赪檏䧾⿞礠";
            gs_PBMsgInfo.tpCreateMsg = typeof (C2M_HHJ_TOLLGATE_RAID);
            CPBFieldInfo oPBFieldInfo = new CPBFieldInfo(1, "Ⰲⳋ枃", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
}
#endregion

#region M2C_HHJ_TOLLGATE_RAID
/// <summary>
/// Extends the single scene_id layout with a Hashtable as field number 2.
/// </summary>
public class M2C_HHJ_TOLLGATE_RAID : IPBData
{

    private static CPBMessageInfo gs_PBMsgInfo = null;
    private int? _scene_id;
    public int scene_id
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        get
        {
            return _scene_id.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        set
        {
            _scene_id = value;
        }
    }

    /// <summary>
    /// Untyped Hashtable, so keys and values come back as object and callers must cast them; an
    /// unset value reads as null.
    /// </summary>
    private Hashtable _reward_equips;
    public Hashtable reward_equips
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        get
        {
            return _reward_equips;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        set
        {
            _reward_equips = value;
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public M2C_HHJ_TOLLGATE_RAID()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "㔛\uf099絵";
            gs_PBMsgInfo.strMsgName = "㔍\uf068赪跹媋⛠鑴";
            gs_PBMsgInfo.tpCreateMsg = typeof (M2C_HHJ_TOLLGATE_RAID);
            CPBFieldInfo oPBFieldInfo = new CPBFieldInfo(1, "Ⰲⳋ枃", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
            // Unlike the int and string entries, this one passes true as the eighth argument; it
            // shares the numeric code 12 with the int entries.
            oPBFieldInfo = new CPBFieldInfo(2, "㔿簴✺〓㐘ᾜ㠂㥖", false, true, null, typeof(Hashtable), 12, true, false);
            gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
}
#endregion

#region HHJChapter

/// <summary>
/// Combines three property kinds with different unset behaviour: chapter_id throws if never
/// assigned, pass_scene_ids reads as null, and is_all_pass reads as null because it is exposed as
/// byte?.
/// </summary>
public class HHJChapter : IPBData
{

    private static CPBMessageInfo gs_PBMsgInfo = null;
    private int? _chapter_id;
    public int chapter_id
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        get
        {
            return _chapter_id.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        set
        {
            _chapter_id = value;
        }
    }

    private List<int> _pass_scene_ids;
    public List<int> pass_scene_ids
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        get
        {
            return _pass_scene_ids;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        set
        {
            _pass_scene_ids = value;
        }
    }

    private byte? _is_all_pass;
    /// <summary>
    /// Exposed as nullable, unlike the int properties, so callers must test HasValue or compare
    /// with null before using the value.
    /// </summary>
    public byte? is_all_pass
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        get
        {
            return _is_all_pass;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        set
        {
            _is_all_pass = value;
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public HHJChapter()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "㔛\uf099絵";
            gs_PBMsgInfo.strMsgName = "㔍\uf068赬以䆿㦀㛈";
            gs_PBMsgInfo.tpCreateMsg = typeof (HHJChapter);
            CPBFieldInfo oPBFieldInfo = new CPBFieldInfo(1, "Ⰲⳋ枃", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
            // The list entry is the only one in this file whose first boolean argument is true,
            // and it is declared with typeof(List<int>) rather than the element type.
            oPBFieldInfo = new CPBFieldInfo(2, "㔜赴巀\u0da5", true, true, null, typeof(List<int>), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
            // Registered with typeof(byte) and code 14 even though the property itself is byte?.
            oPBFieldInfo = new CPBFieldInfo(3, "㔳轱㚐畷᫂", false, true, null, typeof(byte), 14, false, false);
            gs_PBMsgInfo.AddFldInfo(oPBFieldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
}
#endregion

#region C2M_HHJ_TOLLGATE_TIMES_BUY
/// <summary>
/// Declares no properties, so only the package name, message name and type are registered before
/// AddFldInfoFinished.
/// </summary>
public class C2M_HHJ_TOLLGATE_TIMES_BUY : IPBData
{

    private static CPBMessageInfo gs_PBMsgInfo = null;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public C2M_HHJ_TOLLGATE_TIMES_BUY()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "㔛\uf099絵";
            gs_PBMsgInfo.strMsgName = "㔍\uf068赹曤迒姺嗔纘㔜旆陪";
            gs_PBMsgInfo.tpCreateMsg = typeof (C2M_HHJ_TOLLGATE_TIMES_BUY);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
}
#endregion

#region M2C_HHJ_TOLLGATE_TIMES_BUY
/// <summary>
/// Empty like its C2M counterpart; it differs only in the class, the message name literal and
/// tpCreateMsg.
/// </summary>
public class M2C_HHJ_TOLLGATE_TIMES_BUY : IPBData
{

    private static CPBMessageInfo gs_PBMsgInfo = null;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public M2C_HHJ_TOLLGATE_TIMES_BUY()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "㔛\uf099絵";
            gs_PBMsgInfo.strMsgName = "㔍\uf068赹曤迀姺嗔软㔘旘陪";
            gs_PBMsgInfo.tpCreateMsg = typeof (M2C_HHJ_TOLLGATE_TIMES_BUY);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
}
#endregion

#region C2M_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET
/// <summary>
/// Has no M2C counterpart in this file and, like the TIMES_BUY pair, registers no fields.
/// </summary>
public class C2M_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET : IPBData
{

    private static CPBMessageInfo gs_PBMsgInfo = null;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public C2M_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "㔛\uf099絵";
            gs_PBMsgInfo.strMsgName = "㔍\uf068赪旯堌ᳱ㠀᫅㫫蜨斔間髜碨軞";
            gs_PBMsgInfo.tpCreateMsg = typeof (C2M_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
}
#endregion

#endregion
}
