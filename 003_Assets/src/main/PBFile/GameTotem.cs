/*
 * Declares message classes that the PBBase serializer encodes and decodes. Each class keeps its
 * fields as nullable values or lists. On first use, its static GetPBMsgInfo builds a
 * CPBMessageInfo descriptor that lists every field's number, name, CLR type and wire type, and
 * caches it for the whole class. Two of the classes carry repeated nested messages. Their
 * descriptors call the element type's GetPBMsgInfo, so the element descriptor is built before the
 * containing one is finished. C2B_GANG_TOTEM_REGISTER_DETAIL carries only type_id, and its
 * two-field reply B2C_GANG_TOTEM_REGISTER_DETAIL holds a list of GangTotemRegister entries.
 */
using System;
using System.Collections.Generic;
using PBBase;
namespace PackGangTotem{
//
// MsgName:B2C_GANG_TOTEM_TOPLIST{服务器发送给客户端的图腾排行榜数据}
//
public class B2C_GANG_TOTEM_TOPLIST : PBBase.IPBData {
    // 针对每个Message的FieldInfo静态成员
    static PBBase.CPBMessageInfo gs_PBMsgInfo;
    // 字段
     System.Nullable<int> _type_id;
     /// <summary>
     /// Stays null until assigned or decoded. The descriptor links it to the GangTotemToplist
     /// element descriptor.
     /// </summary>
     System.Collections.Generic.List<PackGangTotem.GangTotemToplist> _detail;
     System.Nullable<int> _gang_id;
     string _unique_key;
     /// <summary>
     /// Stored as a nullable long and registered as PBDT_INT64, so the full 64-bit range fits.
     /// </summary>
     System.Nullable<long> _fc_gang_total;

    // 构造函数
    public B2C_GANG_TOTEM_TOPLIST() : base() {
    }

    // 获得消息结构
    public static  PBBase.CPBMessageInfo GetPBMsgInfo() {
             // 生成消息处理类
            if( null == gs_PBMsgInfo )
            {
                // Only the first call creates and fills the descriptor. Later calls skip the block
                // and return the same cached object, so all instances of this class share one
                // descriptor.
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                // 初始化消息类型
                gs_PBMsgInfo.strMsgName = "B2C_GANG_TOTEM_TOPLIST";
                // The message name and package name are the strings PBBase sees for this type.
                // tpCreateMsg records the class to instantiate for it.
                gs_PBMsgInfo.strPkgName = "PackGangTotem";
                // 创建实例的方法
                gs_PBMsgInfo.tpCreateMsg = typeof( B2C_GANG_TOTEM_TOPLIST );

                PBBase.CPBFieldInfo fi = null;

                // Field for type_id
                fi = new PBBase.CPBFieldInfo(1, "type_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,false);
                // The first argument is the field number, and numbers run 1 to 5 in declaration
                // order. The name argument matches the property name.
                gs_PBMsgInfo.AddFldInfo(fi);

                // Field for detail
                fi = new PBBase.CPBFieldInfo(2, "detail", true, true, PackGangTotem.GangTotemToplist.GetPBMsgInfo(), typeof(System.Collections.Generic.List<PackGangTotem.GangTotemToplist>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false,false);
                // Only message-typed fields pass a nested descriptor; scalar fields pass null.
                // Calling GangTotemToplist.GetPBMsgInfo here builds or fetches that type's cached
                // descriptor.
                gs_PBMsgInfo.AddFldInfo(fi);

                // Field for gang_id
                fi = new PBBase.CPBFieldInfo(3, "gang_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,false);
                gs_PBMsgInfo.AddFldInfo(fi);

                // Field for unique_key
                fi = new PBBase.CPBFieldInfo(4, "unique_key", false, false, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false,false);
                gs_PBMsgInfo.AddFldInfo(fi);

                // Field for fc_gang_total
                fi = new PBBase.CPBFieldInfo(5, "fc_gang_total", false, false, null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false,false);
                gs_PBMsgInfo.AddFldInfo(fi);
                // Called once, after every AddFldInfo, so any new field must be added above this
                // line and given the next unused number.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
    }

    // Public方法集合
    // Field for type_id
    public System.Int32 type_id { 
        get { 
            // Casting the nullable throws InvalidOperationException when type_id was never set or
            // decoded. Every getter in this file that casts a nullable field behaves the same way.
            return (System.Int32)_type_id;
        }
        set  { 
            // Assigning through this int property always stores a value, so the field cannot be
            // put back to unset through it.
            _type_id = value;
        }
    }

    // Field for detail
    public System.Collections.Generic.List<PackGangTotem.GangTotemToplist> detail { 
        get { 
            // Returns the stored reference itself, so editing the returned list changes this
            // message's contents.
            return _detail;
        }
        set  { 
            _detail = value;
        }
    }

    // Field for gang_id
    public System.Int32 gang_id { 
        get { 
            // As with type_id, reading gang_id before it has a value throws.
            return (System.Int32)_gang_id;
        }
        set  { 
            _gang_id = value;
        }
    }

    // Field for unique_key
    public System.String unique_key { 
        get { 
            return _unique_key;
        }
        set  { 
            // Strings are kept as references, and null is allowed.
            _unique_key = value;
        }
    }

    // Field for fc_gang_total
    public System.Int64 fc_gang_total { 
        get { 
            // Throws if fc_gang_total is unset. Otherwise it returns the full long value.
            return (System.Int64)_fc_gang_total;
        }
        set  { 
            _fc_gang_total = value;
        }
    }
}

//
// MsgName:GangTotemRegister{图腾个人数据}
//
public class GangTotemRegister : PBBase.IPBData {
    // 针对每个Message的FieldInfo静态成员
    static PBBase.CPBMessageInfo gs_PBMsgInfo;
    // 字段
     System.Nullable<int> _type_id;
     /// <summary>
     /// Registered as PBDT_INT64 to match the nullable long backing field.
     /// </summary>
     System.Nullable<long> _gcid;
     string _nick;
     System.Nullable<long> _fc_register_obj;
     System.Nullable<int> _obj_id_base;
     /// <summary>
     /// Unlike fields 1 to 5, these two are exposed as int? rather than through a cast.
     /// </summary>
     System.Nullable<int> _obj_id_ch;
     System.Nullable<int> _obj_order_by;

    // 构造函数
    public GangTotemRegister() : base() {
    }

    // 获得消息结构
    public static  PBBase.CPBMessageInfo GetPBMsgInfo() {
             // 生成消息处理类
            if( null == gs_PBMsgInfo )
            {
                // Same lazy, cached construction as the class above, with seven fields numbered 1
                // to 7.
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                // 初始化消息类型
                gs_PBMsgInfo.strMsgName = "GangTotemRegister";
                gs_PBMsgInfo.strPkgName = "PackGangTotem";
                // 创建实例的方法
                gs_PBMsgInfo.tpCreateMsg = typeof( GangTotemRegister );

                PBBase.CPBFieldInfo fi = null;

                // Field for type_id
                fi = new PBBase.CPBFieldInfo(1, "type_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,false);
                gs_PBMsgInfo.AddFldInfo(fi);

                // Field for gcid
                fi = new PBBase.CPBFieldInfo(2, "gcid", false, false, null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false,false);
                gs_PBMsgInfo.AddFldInfo(fi);

                // Field for nick
                fi = new PBBase.CPBFieldInfo(3, "nick", false, false, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false,false);
                gs_PBMsgInfo.AddFldInfo(fi);

                // Field for fc_register_obj
                fi = new PBBase.CPBFieldInfo(4, "fc_register_obj", false, false, null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false,false);
                gs_PBMsgInfo.AddFldInfo(fi);

                // Field for obj_id_base
                fi = new PBBase.CPBFieldInfo(5, "obj_id_base", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,false);
                gs_PBMsgInfo.AddFldInfo(fi);

                // Field for obj_id_ch
                fi = new PBBase.CPBFieldInfo(6, "obj_id_ch", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,false);
                // Fields 6 and 7 pass true as the fourth argument while fields 1 to 5 pass false.
                // These are the same two fields whose properties return int?.
                gs_PBMsgInfo.AddFldInfo(fi);

                // Field for obj_order_by
                fi = new PBBase.CPBFieldInfo(7, "obj_order_by", false, true, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,false);
                gs_PBMsgInfo.AddFldInfo(fi);
                // Called only after all seven fields are added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
    }

    // Public方法集合
    // Field for type_id
    public System.Int32 type_id { 
        get { 
            // Throws when unset, like every cast getter here.
            return (System.Int32)_type_id;
        }
        set  { 
            _type_id = value;
        }
    }

    // Field for gcid
    public System.Int64 gcid { 
        get { 
            return (System.Int64)_gcid;
        }
        set  { 
            _gcid = value;
        }
    }

    // Field for nick
    public System.String nick { 
        get { 
            // May return null when nick was never set.
            return _nick;
        }
        set  { 
            _nick = value;
        }
    }

    // Field for fc_register_obj
    public System.Int64 fc_register_obj { 
        get { 
            // A cast read that throws if fc_register_obj has no value.
            return (System.Int64)_fc_register_obj;
        }
        set  { 
            _fc_register_obj = value;
        }
    }

    // Field for obj_id_base
    public System.Int32 obj_id_base { 
        get { 
            // A cast read that throws if obj_id_base has no value.
            return (System.Int32)_obj_id_base;
        }
        set  { 
            _obj_id_base = value;
        }
    }

    // Field for obj_id_ch
    public System.Int32? obj_id_ch { 
        get { 
            // Returns the nullable directly, so an absent value reads as null instead of throwing.
            // For example, a record holding only fields 1 to 5 reads obj_id_ch as null.
            return _obj_id_ch;
        }
        set  { 
            _obj_id_ch = value;
        }
    }

    // Field for obj_order_by
    public System.Int32? obj_order_by { 
        get { 
            // Same as obj_id_ch: null when unset, with no exception.
            return _obj_order_by;
        }
        set  { 
            _obj_order_by = value;
        }
    }
}

//
// MsgName:C2B_GANG_TOTEM_REGISTER_DETAIL{客户端发送给服务器请求报名信息的封包}
//
public class C2B_GANG_TOTEM_REGISTER_DETAIL : PBBase.IPBData {
    // 针对每个Message的FieldInfo静态成员
    static PBBase.CPBMessageInfo gs_PBMsgInfo;
    // 字段
     System.Nullable<int> _type_id;

    // 构造函数
    public C2B_GANG_TOTEM_REGISTER_DETAIL() : base() {
    }

    // 获得消息结构
    public static  PBBase.CPBMessageInfo GetPBMsgInfo() {
             // 生成消息处理类
            if( null == gs_PBMsgInfo )
            {
                // The descriptor has a single field, built on first call and cached afterwards.
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                // 初始化消息类型
                gs_PBMsgInfo.strMsgName = "C2B_GANG_TOTEM_REGISTER_DETAIL";
                gs_PBMsgInfo.strPkgName = "PackGangTotem";
                // 创建实例的方法
                gs_PBMsgInfo.tpCreateMsg = typeof( C2B_GANG_TOTEM_REGISTER_DETAIL );

                PBBase.CPBFieldInfo fi = null;

                // Field for type_id
                fi = new PBBase.CPBFieldInfo(1, "type_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,false);
                // Field number 1 is the only entry.
                gs_PBMsgInfo.AddFldInfo(fi);
                // Called after the single field is added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
    }

    // Public方法集合
    // Field for type_id
    public System.Int32 type_id { 
        get { 
            // Throws if type_id was never assigned before the message is read.
            return (System.Int32)_type_id;
        }
        set  { 
            _type_id = value;
        }
    }
}

//
// MsgName:B2C_GANG_TOTEM_REGISTER_DETAIL{服务器返回客户端所有报名玩家信息}
//
public class B2C_GANG_TOTEM_REGISTER_DETAIL : PBBase.IPBData {
    // 针对每个Message的FieldInfo静态成员
    static PBBase.CPBMessageInfo gs_PBMsgInfo;
    // 字段
     System.Nullable<int> _type_id;
     /// <summary>
     /// Each element's layout comes from GangTotemRegister's descriptor.
     /// </summary>
     System.Collections.Generic.List<PackGangTotem.GangTotemRegister> _detail;

    // 构造函数
    public B2C_GANG_TOTEM_REGISTER_DETAIL() : base() {
    }

    // 获得消息结构
    public static  PBBase.CPBMessageInfo GetPBMsgInfo() {
             // 生成消息处理类
            if( null == gs_PBMsgInfo )
            {
                // Built lazily, like the other classes.
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                // 初始化消息类型
                gs_PBMsgInfo.strMsgName = "B2C_GANG_TOTEM_REGISTER_DETAIL";
                gs_PBMsgInfo.strPkgName = "PackGangTotem";
                // 创建实例的方法
                gs_PBMsgInfo.tpCreateMsg = typeof( B2C_GANG_TOTEM_REGISTER_DETAIL );

                PBBase.CPBFieldInfo fi = null;

                // Field for type_id
                fi = new PBBase.CPBFieldInfo(1, "type_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,false);
                gs_PBMsgInfo.AddFldInfo(fi);

                // Field for detail
                fi = new PBBase.CPBFieldInfo(2, "detail", true, true, PackGangTotem.GangTotemRegister.GetPBMsgInfo(), typeof(System.Collections.Generic.List<PackGangTotem.GangTotemRegister>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false,false);
                // GangTotemRegister.GetPBMsgInfo runs first and completes that descriptor,
                // including its AddFldInfoFinished call, before it is attached here as field 2.
                gs_PBMsgInfo.AddFldInfo(fi);
                // Called only once both fields are in place.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
    }

    // Public方法集合
    // Field for type_id
    public System.Int32 type_id { 
        get { 
            // Throws when type_id is unset.
            return (System.Int32)_type_id;
        }
        set  { 
            _type_id = value;
        }
    }

    // Field for detail
    public System.Collections.Generic.List<PackGangTotem.GangTotemRegister> detail { 
        get { 
            // Returns the live list reference, or null when none was assigned.
            return _detail;
        }
        set  { 
            _detail = value;
        }
    }
}

//
// MsgName:GangTotemCup{图腾排行榜数据}
//
public class GangTotemCup : PBBase.IPBData {
    // 针对每个Message的FieldInfo静态成员
    static PBBase.CPBMessageInfo gs_PBMsgInfo;
    // 字段
     System.Nullable<int> _type_id;
     /// <summary>
     /// A nullable byte, so values range from 0 to 255.
     /// </summary>
     System.Nullable<byte> _gang_rank;

    // 构造函数
    public GangTotemCup() : base() {
    }

    // 获得消息结构
    public static  PBBase.CPBMessageInfo GetPBMsgInfo() {
             // 生成消息处理类
            if( null == gs_PBMsgInfo )
            {
                // Same lazy construction, with two scalar fields.
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                // 初始化消息类型
                gs_PBMsgInfo.strMsgName = "GangTotemCup";
                gs_PBMsgInfo.strPkgName = "PackGangTotem";
                // 创建实例的方法
                gs_PBMsgInfo.tpCreateMsg = typeof( GangTotemCup );

                PBBase.CPBFieldInfo fi = null;

                // Field for type_id
                fi = new PBBase.CPBFieldInfo(1, "type_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false,false);
                gs_PBMsgInfo.AddFldInfo(fi);

                // Field for gang_rank
                fi = new PBBase.CPBFieldInfo(2, "gang_rank", false, false, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false,false);
                // PBDT_UINT8 is paired with System.Byte, so rank values must fit in 0 to 255.
                gs_PBMsgInfo.AddFldInfo(fi);
                // Runs once, after both fields are added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
    }

    // Public方法集合
    // Field for type_id
    public System.Int32 type_id { 
        get { 
            // Throws if type_id has no value.
            return (System.Int32)_type_id;
        }
        set  { 
            _type_id = value;
        }
    }

    // Field for gang_rank
    public System.Byte gang_rank { 
        get { 
            // Casting to byte throws when gang_rank was never set. Otherwise it returns the stored
            // 0 to 255 value.
            return (System.Byte)_gang_rank;
        }
        set  { 
            // Byte-typed assignment keeps the stored rank within 0 to 255.
            _gang_rank = value;
        }
    }
}
}
