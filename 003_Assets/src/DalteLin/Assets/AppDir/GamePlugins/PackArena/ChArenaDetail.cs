/*
 * Holds one record of 43 numbered fields: mostly integers, one float, one string, two nested
 * single messages and two lists of nested messages. The schema for this record is built once by
 * GetPBMsgInfo and kept in a static field. Each field number is registered with a name from the
 * JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T lookup, a CLR type and a PBMSG_DATATYPE. The
 * descriptors are registered in the same order, and with the same types, as the properties
 * declared further down. Values live in nullable backing fields: value-typed properties unwrap
 * with .Value, while reference properties and the last four properties return null when unset.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using PBBase;
using PackCharacter;


namespace PackArena
{
/// <summary>
/// Every public property corresponds to exactly one descriptor added in GetPBMsgInfo. Adding or
/// removing a field means changing three places together: the descriptor, the property and the
/// backing field.
/// </summary>
public class ChArenaDetail : IPBData
{
    /// <summary>
    /// This schema is shared by every instance. It stays null until the first GetPBMsgInfo call,
    /// and nothing in this class resets it afterwards.
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo;
    
    
    /// <summary>
    /// Builds the schema on the first call and returns the same object on every later call. Nested
    /// schemas for ChPetArena, ChSkillArena and EffectsEx are obtained by calling their own
    /// GetPBMsgInfo while this one is being built.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        CPBFieldInfo  _PBMsgFld;
        CPBMessageInfo  _PBMsgInfo;

        // This is the fast path once the schema exists. No field is re-added, so repeated calls
        // never duplicate field entries.
        if (gs_PBMsgInfo != null)
        {
            _PBMsgInfo = gs_PBMsgInfo;
            return _PBMsgInfo;
        }

        // The new object is stored in the static field before any field is added. A call made
        // while construction is still under way therefore takes the fast path and receives the
        // object as built so far.
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22450);
        gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22908);
        // tpCreateMsg records ChArenaDetail as the type tied to this schema; the class has a
        // public parameterless constructor.
        gs_PBMsgInfo.tpCreateMsg = typeof (ChArenaDetail);

        // Each entry passes, in order: the field number, a name from the lookup, two flags, a
        // nested schema or null, the CLR type, the data-type code and two false flags. The first
        // flag is true only for fields 47 and 50, which are the List types. The second flag is
        // true only for fields 46, 47, 50 and 59 through 63. Here field 1 pairs ulong with
        // PBDT_UINT64, matching the UInt64 property gcid.
        _PBMsgFld = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22122),
                    false, false, null, typeof (ulong), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        // Field numbers are not contiguous: they jump 1 to 5, 9 to 16, 17 to 25 and 31 to 34. A
        // number therefore cannot be inferred from an entry's position and must stay with its own
        // entry.
        _PBMsgFld = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962),
                    false, false, null, typeof (string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        // Fields 7, 8 and 9 use byte with PBDT_UINT8, matching the Byte properties gender, prof
        // and level.
        _PBMsgFld = new CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19036),
                    false, false, null, typeof (byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22938),
                    false, false, null, typeof (byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566),
                    false, false, null, typeof (byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(16, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22950),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(17, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22968),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(25, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22600),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        // Field 27 is the only float entry in the schema, and it matches the Single property
        // speed.
        _PBMsgFld = new CPBFieldInfo(27, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19534),
                    false, false, null, typeof (float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        // The Int64 entries are fields 29, 48 and 49, which match the three long properties
        // max_hp, max_hp2 and max_hp3.
        _PBMsgFld = new CPBFieldInfo(29, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13540),
                    false, false, null, typeof (long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(30, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22496),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(31, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22520),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(34, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22544),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(35, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22570),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(36, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22632),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(37, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22648),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(38, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22676),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(39, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22690),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(40, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22704),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(41, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(42, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22726),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(43, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(44, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22752),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(45, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22776),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        // Field 46 is a single nested message. ChPetArena.GetPBMsgInfo() is evaluated as a
        // constructor argument, so that call completes before this entry is added.
        _PBMsgFld = new CPBFieldInfo(46, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22984),
                    false, true, ChPetArena.GetPBMsgInfo(),
                    typeof (ChPetArena), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        // Field 47 is repeated: its first flag is true and its type is List<ChSkillArena>. The
        // nested schema passed in is still the one for a single ChSkillArena, which describes each
        // element of arena_skills.
        _PBMsgFld = new CPBFieldInfo(47, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23024),
                    true, true, ChSkillArena.GetPBMsgInfo(),
                    typeof (List<ChSkillArena>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(48, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23052),
                    false, false, null, typeof (long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(49, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23070),
                    false, false, null, typeof (long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        // Field 50 takes the ChPetArena schema again, as field 46 does, but declares it as a list.
        // This field feeds heti_ch_pets, which is separate from the single arena_fight_ch_pet.
        _PBMsgFld = new CPBFieldInfo(50, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23088),
                    true, true, ChPetArena.GetPBMsgInfo(),
                    typeof (List<ChPetArena>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(51, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18646),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(52, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18708),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(53, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23116),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(54, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23136),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        // Fields 55 and 56 are the only UInt32 entries, matching qihun_wuqi and qihun_yifu.
        _PBMsgFld = new CPBFieldInfo(55, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18774),
                    false, false, null, typeof (uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(56, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18798),
                    false, false, null, typeof (uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(57, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23170),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(58, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23198),
                    false, false, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        // Field 59 is a single nested EffectsEx message, exposed through effects_ex.
        _PBMsgFld = new CPBFieldInfo(59, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23230),
                    false, true, EffectsEx.GetPBMsgInfo(),
                    typeof (EffectsEx), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        // Fields 60 to 63 are the only scalar entries whose second flag is true. They are also the
        // only four fields whose properties (head_id, hair_color, cloth_color, hairstyle) expose
        // nullable types.
        _PBMsgFld = new CPBFieldInfo(60, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19416),
                    false, true, null, typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(61, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19344),
                    false, true, null, typeof (byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(62, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19390),
                    false, true, null, typeof (byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        _PBMsgFld = new CPBFieldInfo(63, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19368),
                    false, true, null, typeof (byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
        gs_PBMsgInfo.AddFldInfo(_PBMsgFld);

        // AddFldInfoFinished is called once, after every AddFldInfo. Any new descriptor must be
        // added above this line.
        gs_PBMsgInfo.AddFldInfoFinished();

        // The return value is the object now held in gs_PBMsgInfo, so the first caller and all
        // later callers share one instance.
        _PBMsgInfo = gs_PBMsgInfo;

        return _PBMsgInfo;
    }
    
    
    /// <summary>
    /// The getter unwraps _gcid with .Value. After gcid = 5UL it returns 5, but before any
    /// assignment it throws InvalidOperationException. The setter takes a plain ulong, so through
    /// this property the field can be set but never cleared back to null. The value-typed
    /// properties through sb_skill_level follow this same pattern.
    /// </summary>
    public System.UInt64 gcid
    {
        // NoInlining tells the JIT to keep each accessor as a separate call rather than folding it
        // into the caller.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _gcid.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _gcid = value;
        }
    }
    
    
    /// <summary>
    /// This is the Int32 counterpart for field 5 (PBDT_INT32). Reading id on a fresh instance
    /// throws, because _id starts null.
    /// </summary>
    public System.Int32 id
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _id.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _id = value;
        }
    }
    
    
    /// <summary>
    /// nick is a reference type and does not use .Value. It returns null until assigned, and the
    /// setter also accepts null.
    /// </summary>
    public System.String nick
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // This returns the stored string reference directly, so no null check is needed before
            // reading the property.
            return _nick;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _nick = value;
        }
    }
    
    
    /// <summary>
    /// gender is stored as byte? and unwrapped on read. A record decoded without field 7 would
    /// throw here rather than return 0.
    /// </summary>
    public System.Byte gender
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _gender.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _gender = value;
        }
    }
    
    
    /// <summary>
    /// 职业
    /// </summary>
    
    public System.Byte prof
    {
        // Reading prof on an instance where only gcid and id were assigned throws, because _prof
        // is still null.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _prof.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _prof = value;
        }
    }
    
    
    /// <summary>
    /// 等级
    /// </summary>
    
    public System.Byte level
    {
        // level is a Byte, so its range is 0 to 255. An int of 300 cast to byte in an unchecked
        // context wraps to 44 before it reaches this setter.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _level.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _level = value;
        }
    }
    
    
    /// <summary>
    /// 头像
    /// </summary>
    
    public System.Int32 picture
    {
        // picture is a plain Int32 wrapper over field 16, with the same throw-on-unset behaviour.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _picture.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _picture = value;
        }
    }
    
    
    /// <summary>
    /// 对应人物的人形图id
    /// </summary>
    
    public System.Int32 res_id
    {
        // res_id maps to field 17 (Int32). Its getter unwraps the value the same way.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _res_id.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _res_id = value;
        }
    }
    
    
    /// <summary>
    /// 总的战力
    /// </summary>
    
    public System.Int32 fight_capacity
    {
        // fight_capacity is Int32, so it cannot exceed 2,147,483,647, unlike the Int64 hp
        // properties.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _fight_capacity.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _fight_capacity = value;
        }
    }
    
    
    /// <summary>
    /// 速度
    /// </summary>
    
    public System.Single speed
    {
        // _speed is float?, so .Value is already a float. After speed = 1.5f the getter returns
        // 1.5f.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return (float)_speed.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _speed = value;
        }
    }
    
    
    /// <summary>
    /// 最大血量
    /// </summary>
    
    public System.Int64 max_hp
    {
        // max_hp is Int64, paired with PBDT_INT64 on field 29, so it can hold values above the
        // Int32 limit of 2,147,483,647.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _max_hp.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _max_hp = value;
        }
    }
    
    
    /// <summary>
    /// 最大攻击力
    /// </summary>
    
    public System.Int32 max_attack
    {
        // max_attack and min_attack are assigned independently, and nothing in this class keeps
        // min_attack at or below max_attack.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _max_attack.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _max_attack = value;
        }
    }
    
    
    /// <summary>
    /// 最小攻击力
    /// </summary>
    
    public System.Int32 min_attack
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _min_attack.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _min_attack = value;
        }
    }
    
    
    /// <summary>
    /// 物理防御力
    /// </summary>
    
    public System.Int32 defence_phy
    {
        // defence_phy and defence_magic use separate fields, 34 and 35, and each must be set
        // before it is read.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _defence_phy.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _defence_phy = value;
        }
    }
    
    
    /// <summary>
    /// 法术防御力
    /// </summary>
    
    public System.Int32 defence_magic
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _defence_magic.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _defence_magic = value;
        }
    }
    
    
    /// <summary>
    /// 斗志
    /// </summary>
    
    public System.Int32 douzhi
    {
        // douzhi maps to field 36 (Int32) and uses the same unwrap-on-read rule as the other
        // stats.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _douzhi.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _douzhi = value;
        }
    }
    
    
    /// <summary>
    /// 暴击等级
    /// </summary>
    
    public System.Int32 critical_hit
    {
        // Fields 37 to 39 (critical_hit, dodge, parry) are consecutive Int32 entries in the
        // schema.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _critical_hit.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _critical_hit = value;
        }
    }
    
    
    /// <summary>
    /// 闪避等级
    /// </summary>
    
    public System.Int32 dodge
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _dodge.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _dodge = value;
        }
    }
    
    
    /// <summary>
    /// 格挡等级
    /// </summary>
    
    public System.Int32 parry
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _parry.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _parry = value;
        }
    }
    
    
    /// <summary>
    /// 附加伤害
    /// </summary>
    
    public System.Int32 addi_harm
    {
        // addi_harm and addi_harm_perc are both Int32 fields (40 and 41). Neither is scaled or
        // converted here.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _addi_harm.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _addi_harm = value;
        }
    }
    
    
    /// <summary>
    /// 附加对抗(PVP)伤害
    /// </summary>
    
    public System.Int32 addi_harm_perc
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _addi_harm_perc.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _addi_harm_perc = value;
        }
    }
    
    
    /// <summary>
    /// 忽视伤害
    /// </summary>
    
    public System.Int32 reduce_harm
    {
        // reduce_harm and reduce_harm_perc map to fields 42 and 43 and are stored exactly as
        // given.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _reduce_harm.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _reduce_harm = value;
        }
    }
    
    
    /// <summary>
    /// 忽视对抗（PVP）伤害
    /// </summary>
    
    public System.Int32 reduce_harm_perc
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _reduce_harm_perc.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _reduce_harm_perc = value;
        }
    }
    
    
    /// <summary>
    /// 必杀
    /// </summary>
    
    public System.Int32 kill_force
    {
        // kill_force and luck, fields 44 and 45, are the last plain stats before the nested
        // message fields begin.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _kill_force.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _kill_force = value;
        }
    }
    
    
    /// <summary>
    /// 幸运
    /// </summary>
    
    public System.Int32 luck
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _luck.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _luck = value;
        }
    }
    
    
    /// <summary>
    /// This holds a single nested ChPetArena (field 46). It is null until assigned, and the setter
    /// stores the given reference without creating a new object.
    /// </summary>
    public ChPetArena arena_fight_ch_pet
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _arena_fight_ch_pet;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _arena_fight_ch_pet = value;
        }
    }
    
    
    /// <summary>
    /// The getter returns the stored List reference itself, so callers modify this record's list
    /// directly. The list is null until one is assigned, so calling Add before that throws
    /// NullReferenceException.
    /// </summary>
    public List<ChSkillArena> arena_skills
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _arena_skills;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _arena_skills = value;
        }
    }
    
    
    /// <summary>
    /// 血量2
    /// </summary>
    
    public System.Int64 max_hp2
    {
        // max_hp2 and max_hp3 are Int64 fields 48 and 49. Each throws on read while unset, like
        // max_hp.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _max_hp2.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _max_hp2 = value;
        }
    }
    
    
    /// <summary>
    /// 血量3
    /// </summary>
    
    public System.Int64 max_hp3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _max_hp3.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _max_hp3 = value;
        }
    }
    
    
    /// <summary>
    /// heti_ch_pets is a list of ChPetArena (field 50), independent of arena_fight_ch_pet.
    /// Assigning one does not affect the other.
    /// </summary>
    public List<ChPetArena> heti_ch_pets
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _heti_ch_pets;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _heti_ch_pets = value;
        }
    }
    
    
    /// <summary>
    /// 坐骑
    /// </summary>
    
    public System.Int32 ride_horse_id
    {
        // Fields 51 to 54 (ride_horse_id, wing_base_id, wuqi_eid, yifu_avatar_eid) are consecutive
        // Int32 entries.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _ride_horse_id.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _ride_horse_id = value;
        }
    }
    
    
    public System.Int32 wing_base_id
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _wing_base_id.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _wing_base_id = value;
        }
    }
    
    
    public System.Int32 wuqi_eid
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _wuqi_eid.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _wuqi_eid = value;
        }
    }
    
    
    public System.Int32 yifu_avatar_eid
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _yifu_avatar_eid.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _yifu_avatar_eid = value;
        }
    }
    
    
    /// <summary>
    /// qihun_wuqi is UInt32 (field 55), so negative values cannot be stored. Casting int -1 in an
    /// unchecked context gives 4,294,967,295.
    /// </summary>
    public System.UInt32 qihun_wuqi
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _qihun_wuqi.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _qihun_wuqi = value;
        }
    }
    
    
    /// <summary>
    /// qihun_yifu is the second UInt32 field (56), with the same range of 0 to 4,294,967,295.
    /// </summary>
    public System.UInt32 qihun_yifu
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _qihun_yifu.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _qihun_yifu = value;
        }
    }
    
    
    /// <summary>
    /// shenbing_eid and sb_skill_level, fields 57 and 58, are the last Int32 properties that unwrap
    /// with .Value.
    /// </summary>
    public System.Int32 shenbing_eid
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _shenbing_eid.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _shenbing_eid = value;
        }
    }
    
    
    public System.Int32 sb_skill_level
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _sb_skill_level.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _sb_skill_level = value;
        }
    }
    
    
    /// <summary>
    /// effects_ex holds the nested EffectsEx for field 59. It is null until set, and reading it
    /// never throws.
    /// </summary>
    public EffectsEx effects_ex
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _effects_ex;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _effects_ex = value;
        }
    }
    
    /// <summary>
    /// head_id returns the Int32? itself, so null means unset. Its setter also accepts null, so
    /// unlike the properties above, this one can be cleared.
    /// </summary>
    public System.Int32? head_id
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _head_id;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _head_id = value;
        }
    }
    
    /// <summary>
    /// hair_color, cloth_color and hairstyle are byte? and behave the same way as head_id: reading
    /// returns null rather than throwing.
    /// </summary>
    public System.Byte? hair_color
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _hair_color;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _hair_color = value;
        }
    }
    
    public System.Byte? cloth_color
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _cloth_color;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _cloth_color = value;
        }
    }
    
    public System.Byte? hairstyle
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _hairstyle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _hairstyle = value;
        }
    }
    
    /// <summary>
    /// The constructor does nothing, so all 43 backing fields start out null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ChArenaDetail()
    {
    }
    
    /// <summary>
    /// Value-typed fields are Nullable so that "never set" stays distinct from 0. The property
    /// getters above turn that "never set" state into an exception when read.
    /// </summary>
    private System.UInt64? _gcid;

    private System.Int32? _id;

    private System.String _nick;

    private System.Byte? _gender;

    private System.Byte? _prof;

    private System.Byte? _level;

    private System.Int32? _picture;

    private System.Int32? _res_id;

    private System.Int32? _fight_capacity;

    private System.Single? _speed;

    private System.Int64? _max_hp;

    private System.Int32? _max_attack;

    private System.Int32? _min_attack;

    private System.Int32? _defence_phy;

    private System.Int32? _defence_magic;

    private System.Int32? _douzhi;

    private System.Int32? _critical_hit;

    private System.Int32? _dodge;

    private System.Int32? _parry;

    private System.Int32? _addi_harm;

    private System.Int32? _addi_harm_perc;

    private System.Int32? _reduce_harm;

    private System.Int32? _reduce_harm_perc;

    private System.Int32? _kill_force;

    private System.Int32? _luck;

    /// <summary>
    /// The nested message fields and the list fields default to null, not to empty objects or empty
    /// lists.
    /// </summary>
    private ChPetArena _arena_fight_ch_pet;

    private List<ChSkillArena> _arena_skills;

    private System.Int64? _max_hp2;

    private System.Int64? _max_hp3;

    private List<ChPetArena> _heti_ch_pets;

    private System.Int32? _ride_horse_id;

    private System.Int32? _wing_base_id;

    private System.Int32? _wuqi_eid;

    private System.Int32? _yifu_avatar_eid;

    private System.UInt32? _qihun_wuqi;

    private System.UInt32? _qihun_yifu;

    private System.Int32? _shenbing_eid;

    private System.Int32? _sb_skill_level;

    private EffectsEx _effects_ex;

    private System.Int32? _head_id;

    private System.Byte? _hair_color;

    private System.Byte? _cloth_color;

    /// <summary>
    /// This is the last backing field, matching field 63 and the hairstyle property.
    /// </summary>
    private System.Byte? _hairstyle;
}
}
