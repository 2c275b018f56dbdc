/*
 * Declares the tollgate message classes: a Tollgate record and four wrapper messages, one of which
 * nests a Tollgate. Each class keeps its data in private backing fields, mostly nullable, and
 * exposes them through plain get/set properties. Each class also builds a static CPBMessageInfo
 * descriptor the first time GetPBMsgInfo is called and reuses it afterwards. The descriptor
 * records the package name, message name and class type, then one CPBFieldInfo per field, and is
 * closed with AddFldInfoFinished. Building M2C_TOLLGATE_INFO_GET's descriptor also builds
 * Tollgate's if it does not exist yet.
 */
using System;
using System.Collections;
using PBBase;using System.Collections.Generic;

namespace PackTollgate { 
/// <summary>
/// Holds one tollgate's state and rewards. Nullable backing fields let an unset value be told apart
/// from a zero.
/// </summary>
public class Tollgate : IPBData
{
    /// <summary>
    /// Nullable even though the scene_id property is a plain int. Reading scene_id before any
    /// assignment throws InvalidOperationException.
    /// </summary>
    private System.Nullable<int> _scene_id;
    /// <summary>
    /// Untyped Hashtable. It is the only entry in this file whose descriptor passes true as the
    /// eighth argument.
    /// </summary>
    private Hashtable _drop_equips;
    private List<int> _reward_equips;
    private System.Nullable<int> _reward_silver;
    private System.Nullable<int> _reward_exp;
    private System.Nullable<byte> _is_finished;
    private System.Nullable<int> _g1_rand_reward_eid;
    private System.Nullable<int> _g1_rand_reward_num;
    private System.Nullable<int> _g2_rand_reward_eid;
    private System.Nullable<int> _g2_rand_reward_num;
    private System.Nullable<byte> _is_done;
    
    public Tollgate()
    {
    }

    /// <summary>
    /// Static, so every Tollgate shares one descriptor. It stays null until the first GetPBMsgInfo
    /// call.
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo = null;
    
    public static CPBMessageInfo GetPBMsgInfo()
    {
        // The descriptor is built only on the first call; every later call returns the same cached
        // object.
        if ((null == gs_PBMsgInfo))
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackTollgate";
            gs_PBMsgInfo.strMsgName = "Tollgate";
            gs_PBMsgInfo.tpCreateMsg = typeof(Tollgate);
            {
                CPBFieldInfo fldInfo;
                // Each entry's number, name and type go with the property of the same name, and
                // the numbers run 1 to 11 in the order added. In Tollgate, only scene_id and
                // drop_equips pass false as the second flag.
                fldInfo = new CPBFieldInfo(1, "scene_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            {
                CPBFieldInfo fldInfo;
                fldInfo = new CPBFieldInfo(2, "drop_equips", false, true, null, typeof(Hashtable), 12, true, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            {
                CPBFieldInfo fldInfo;
                // This is the only entry in this file with the first flag set to true, and
                // reward_equips is the only List field.
                fldInfo = new CPBFieldInfo(3, "reward_equips", true, true, null, typeof(List<int>), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            {
                CPBFieldInfo fldInfo;
                fldInfo = new CPBFieldInfo(4, "reward_silver", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            {
                CPBFieldInfo fldInfo;
                fldInfo = new CPBFieldInfo(5, "reward_exp", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            {
                CPBFieldInfo fldInfo;
                // The byte fields (is_finished, is_done) pass 14 where the int fields pass 12. A
                // new field should follow the code already used for its type.
                fldInfo = new CPBFieldInfo(6, "is_finished", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            {
                CPBFieldInfo fldInfo;
                fldInfo = new CPBFieldInfo(7, "g1_rand_reward_eid", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            {
                CPBFieldInfo fldInfo;
                fldInfo = new CPBFieldInfo(8, "g1_rand_reward_num", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            {
                CPBFieldInfo fldInfo;
                fldInfo = new CPBFieldInfo(9, "g2_rand_reward_eid", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            {
                CPBFieldInfo fldInfo;
                fldInfo = new CPBFieldInfo(10, "g2_rand_reward_num", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            {
                CPBFieldInfo fldInfo;
                fldInfo = new CPBFieldInfo(11, "is_done", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            // Called after the last AddFldInfo. Any field added later in this block would have to
            // come before this call.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
    
    /// <summary>
    /// Returns _scene_id.Value, so this getter throws if the field was never assigned.
    /// </summary>
    public int scene_id
    {
        get
        {
            return this._scene_id.Value;
        }
        set
        {
            this._scene_id = value;
        }
    }
    
    /// <summary>
    /// Returns the stored Hashtable reference itself, so a caller's changes to it show up in this
    /// message.
    /// </summary>
    public Hashtable drop_equips
    {
        get
        {
            return this._drop_equips;
        }
        set
        {
            this._drop_equips = value;
        }
    }
    
    /// <summary>
    /// Null until assigned. Like drop_equips, the getter hands back the stored reference.
    /// </summary>
    public List<int> reward_equips
    {
        get
        {
            return this._reward_equips;
        }
        set
        {
            this._reward_equips = value;
        }
    }
    
    /// <summary>
    /// Returns null when reward_silver was never set, so callers should check HasValue before using
    /// it. The other nullable properties below behave the same way.
    /// </summary>
    public System.Nullable<int> reward_silver
    {
        get
        {
            return this._reward_silver;
        }
        set
        {
            this._reward_silver = value;
        }
    }
    
    public System.Nullable<int> reward_exp
    {
        get
        {
            return this._reward_exp;
        }
        set
        {
            this._reward_exp = value;
        }
    }
    
    public System.Nullable<byte> is_finished
    {
        get
        {
            return this._is_finished;
        }
        set
        {
            this._is_finished = value;
        }
    }
    
    public System.Nullable<int> g1_rand_reward_eid
    {
        get
        {
            return this._g1_rand_reward_eid;
        }
        set
        {
            this._g1_rand_reward_eid = value;
        }
    }
    
    public System.Nullable<int> g1_rand_reward_num
    {
        get
        {
            return this._g1_rand_reward_num;
        }
        set
        {
            this._g1_rand_reward_num = value;
        }
    }
    
    public System.Nullable<int> g2_rand_reward_eid
    {
        get
        {
            return this._g2_rand_reward_eid;
        }
        set
        {
            this._g2_rand_reward_eid = value;
        }
    }
    
    public System.Nullable<int> g2_rand_reward_num
    {
        get
        {
            return this._g2_rand_reward_num;
        }
        set
        {
            this._g2_rand_reward_num = value;
        }
    }
    
    public System.Nullable<byte> is_done
    {
        get
        {
            return this._is_done;
        }
        set
        {
            this._is_done = value;
        }
    }
}

/// <summary>
/// Request message with a single optional scene_id.
/// </summary>
public class C2M_TOLLGATE_INFO_GET : IPBData
{
    private System.Nullable<int> _scene_id;
    
    public C2M_TOLLGATE_INFO_GET()
    {
    }

    private static CPBMessageInfo gs_PBMsgInfo = null;
    
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if ((null == gs_PBMsgInfo))
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackTollgate";
            gs_PBMsgInfo.strMsgName = "C2M_TOLLGATE_INFO_GET";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TOLLGATE_INFO_GET);
            {
                CPBFieldInfo fldInfo;
                // Unlike Tollgate's scene_id entry, this one passes true as the second flag. Its
                // property is nullable, so it may be left unset.
                fldInfo = new CPBFieldInfo(1, "scene_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
    
    public System.Nullable<int> scene_id
    {
        get
        {
            return this._scene_id;
        }
        set
        {
            this._scene_id = value;
        }
    }
}

/// <summary>
/// Response message whose only field is a nested Tollgate.
/// </summary>
public class M2C_TOLLGATE_INFO_GET : IPBData
{
    private Tollgate _tollgate_info;
    
    public M2C_TOLLGATE_INFO_GET()
    {
    }

    private static CPBMessageInfo gs_PBMsgInfo = null;
    
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if ((null == gs_PBMsgInfo))
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackTollgate";
            gs_PBMsgInfo.strMsgName = "M2C_TOLLGATE_INFO_GET";
            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TOLLGATE_INFO_GET);
            {
                CPBFieldInfo fldInfo;
                // Passes Tollgate's own descriptor and uses 21 for this nested-message field. This
                // call builds Tollgate's descriptor if it has not been built yet.
                fldInfo = new CPBFieldInfo(1, "tollgate_info", false, false, Tollgate.GetPBMsgInfo(), typeof(Tollgate), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
    
    /// <summary>
    /// Null until assigned. It stores and returns the Tollgate reference it was given.
    /// </summary>
    public Tollgate tollgate_info
    {
        get
        {
            return this._tollgate_info;
        }
        set
        {
            this._tollgate_info = value;
        }
    }
}

/// <summary>
/// Message carrying an is_passed integer and an attrib_check string.
/// </summary>
public class C2M_TOLLGATE_FINISH : IPBData
{
    private System.Nullable<int> _is_passed;
    private string _attrib_check;
    
    public C2M_TOLLGATE_FINISH()
    {
    }

    private static CPBMessageInfo gs_PBMsgInfo = null;
    
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if ((null == gs_PBMsgInfo))
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackTollgate";
            gs_PBMsgInfo.strMsgName = "C2M_TOLLGATE_FINISH";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TOLLGATE_FINISH);
            {
                CPBFieldInfo fldInfo;
                // is_passed passes false as the second flag, like the other fields in this file
                // whose getters read .Value.
                fldInfo = new CPBFieldInfo(1, "is_passed", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            {
                CPBFieldInfo fldInfo;
                // The only string field here, and the only entry that uses 20.
                fldInfo = new CPBFieldInfo(2, "attrib_check", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
    
    /// <summary>
    /// Throws InvalidOperationException if is_passed is read before it was set.
    /// </summary>
    public int is_passed
    {
        get
        {
            return this._is_passed.Value;
        }
        set
        {
            this._is_passed = value;
        }
    }
    
    /// <summary>
    /// Null until assigned.
    /// </summary>
    public string attrib_check
    {
        get
        {
            return this._attrib_check;
        }
        set
        {
            this._attrib_check = value;
        }
    }
}

/// <summary>
/// Response message carrying only a scene_id.
/// </summary>
public class M2C_TOLLGATE_FINISH : IPBData
{
    private System.Nullable<int> _scene_id;
    
    public M2C_TOLLGATE_FINISH()
    {
    }

    private static CPBMessageInfo gs_PBMsgInfo = null;
    
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if ((null == gs_PBMsgInfo))
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackTollgate";
            gs_PBMsgInfo.strMsgName = "M2C_TOLLGATE_FINISH";
            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TOLLGATE_FINISH);
            {
                CPBFieldInfo fldInfo;
                // Passes false as the second flag, matching the non-nullable scene_id property
                // below.
                fldInfo = new CPBFieldInfo(1, "scene_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
    
    /// <summary>
    /// Reading this property before setting it throws, because the getter reads _scene_id.Value.
    /// </summary>
    public int scene_id
    {
        get
        {
            return this._scene_id.Value;
        }
        set
        {
            this._scene_id = value;
        }
    }
}
}
