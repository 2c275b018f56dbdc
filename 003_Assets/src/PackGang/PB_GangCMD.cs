/*
 * Defines the messages for the gang features as classes that implement PBBase.IPBData. Each class
 * has a static GetPBMsgInfo that, on its first call, builds a PBBase.CPBMessageInfo: a package
 * name shared by every class, a message name, the class's own type, and one CPBFieldInfo per field
 * in field-number order. The message info is cached in the class's static field. A field that
 * holds another message passes that type's GetPBMsgInfo result, so describing the outer message
 * also builds the nested one. Data fields use nullable backing so that an unset value can be told
 * apart from zero.
 */
using System.Runtime;

namespace PackGang
{
    //消息
    public class M2C_GANG_SKILL_UPDATE : PBBase.IPBData
    {
        /// <summary>
        /// Stays null until GetPBMsgInfo first runs, then holds the one descriptor that every later
        /// call returns.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// These backing fields stay null until they are assigned, so a receiver can tell an absent
        /// field from a zero value.
        /// </summary>
        private GangSkill _gang_skill;
        private int? _gang_id;
        private int? _member_cid;

        public M2C_GANG_SKILL_UPDATE() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Lazy initialisation: only the first call builds the descriptor, and every later call
            // skips this block and returns the cached object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                // Every message class here passes the same lookup argument for the package name,
                // so all these messages share one package; only the message-name lookup differs
                // per class.
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(81232);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(84538);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GANG_SKILL_UPDATE);
                PBBase.CPBFieldInfo pbFieldInfo2;
                {
                    // Field 1 describes a nested message, so it passes GangSkill's own descriptor
                    // along with typeof(GangSkill). Calling GangSkill.GetPBMsgInfo here makes sure
                    // that descriptor exists before this one is finished.
                    PBBase.CPBFieldInfo pbFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(84584), false, false, GangSkill.GetPBMsgInfo(), typeof(GangSkill), 21, false, false);
                    gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
                    // Field 2 passes the same name lookup that C2B_GANG_SIMPLE_INFO uses for its
                    // gang_id field. Unlike field 1, its fourth argument is true.
                    pbFieldInfo2 = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18756), false, true, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(pbFieldInfo2);
                    PBBase.CPBFieldInfo pbFieldInfo3 = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(83120), false, true, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(pbFieldInfo3);
                }
                // Called once, after every AddFldInfo call for this message, so all fields are
                // registered before it runs.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        //GangSkill 帮派技能,
        public GangSkill gang_skill { 
            // Returns null when no skill was set, because the property exposes the reference
            // directly.
            get { return _gang_skill; } 
            set { _gang_skill = value; } 
        }
        //int 帮派ID,
        public int? gang_id { 
            // Unlike the int properties in the later classes, this getter returns int? and yields
            // null rather than throwing when the field was never set.
            get { return _gang_id; } 
            set { _gang_id = value; } 
        }
        //int 成员ID(cid),
        public int? member_cid { 
            get { return _member_cid; } 
            set { _member_cid = value; } 
        }
    }
    //消息
    public class C2B_GANG_CMD : PBBase.IPBData
    {
        /// <summary>
        /// Same lazy, cache-once pattern as the other messages, keyed per class because the static
        /// field is per type.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        private string _chat_content;

        public C2B_GANG_CMD() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(81232);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(84608);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_CMD);
                //string
                {
                    // Registers the single string field as field number 1. A string descriptor
                    // passes 20 where the int fields pass 12 and the message fields pass 21.
                    PBBase.CPBFieldInfo pbFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(40306), false, false, null, typeof(string), 20, false, false);
                    gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        //string 内容
        public string chat_content { 
            get { return _chat_content; } 
            set { _chat_content = value; } 
        }
    }
    //消息
    public class B2C_GANG_CMD : PBBase.IPBData
    {
        /// <summary>
        /// This message has no data fields, so its descriptor only carries names and the type
        /// before it is finished.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        public B2C_GANG_CMD() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(81232);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(84636);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_CMD);
                // AddFldInfoFinished is still called even though no field was added, matching the
                // sequence used by every class.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    //消息
    public class B2C_GANG_CMD_FREE_LEFT : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Nullable backing, but the public property below is a plain int.
        /// </summary>
        private int? _free_left;

        public B2C_GANG_CMD_FREE_LEFT() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(81232);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(84664);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_CMD_FREE_LEFT);
                //int
                {
                    PBBase.CPBFieldInfo pbFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(84712), false, false, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        //int 在帮派中的剩余次数
        public int free_left 
        { 
            // .Value on an unset int? throws InvalidOperationException, so reading free_left
            // before it is assigned or received fails instead of returning 0.
            get { return _free_left.Value; } 
            set { _free_left = value; } 
        }   
    }
    //消息
    public class C2B_GANG_APPLY_DENY_ALL : PBBase.IPBData
    {
        /// <summary>
        /// A message with no fields; its descriptor holds only the package name, the message name
        /// and the type.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        public C2B_GANG_APPLY_DENY_ALL() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(81232);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(84734);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_APPLY_DENY_ALL);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    //消息
    public class B2C_GANG_APPLY_DENY_ALL : PBBase.IPBData
    {
        /// <summary>
        /// Built the same way as C2B_GANG_APPLY_DENY_ALL but with its own message-name lookup and
        /// type.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        public B2C_GANG_APPLY_DENY_ALL() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(81232);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(84784);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_APPLY_DENY_ALL);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    //消息
    public class C2B_GANG_SIMPLE_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// The gang_id property below unwraps this with .Value, so reading it while it is still
        /// null throws InvalidOperationException.
        /// </summary>
        private int? _gang_id;

        public C2B_GANG_SIMPLE_INFO() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(81232);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(84834);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_SIMPLE_INFO);
                //int
                {
                    PBBase.CPBFieldInfo pbFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18756), false, false, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        //int 帮派ID,
        public int gang_id { get { return _gang_id.Value; } set { _gang_id = value; } }
    }
    //消息
    public class B2C_GANG_SIMPLE_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Reference to the nested gang data. It is null until it is set or decoded.
        /// </summary>
        private GangSimpleData _gang;

        public B2C_GANG_SIMPLE_INFO() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(81232);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(84878);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_SIMPLE_INFO);
                //GangSimpleData
                {
                    // Nests GangSimpleData as field 1 and builds that type's descriptor first.
                    // Like gang_id in M2C_GANG_SKILL_UPDATE, it passes true as its fourth
                    // argument.
                    PBBase.CPBFieldInfo pbFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(84922), false, true, GangSimpleData.GetPBMsgInfo(), typeof(GangSimpleData), 21, false, false);
                    gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        //GangSimpleData 帮派简单数据,
        public GangSimpleData gang { 
            get { return _gang; }
            set { _gang = value; }
        }
    }

    //消息
    public class C2B_GANG_CHANGE_BADGE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Holds the requested badge id. It stays null until it is assigned.
        /// </summary>
        private int? _badge_id;

        public C2B_GANG_CHANGE_BADGE() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(81232);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(84934);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_CHANGE_BADGE);
                //int
                {
                    PBBase.CPBFieldInfo pbFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18920), false, false, null, typeof(int), 12, false, false);
                    gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        //int 帮派徽章 id,
        public int badge_id 
        { 
            // Reading badge_id before it is set throws InvalidOperationException from .Value.
            // Assigning any int, 0 included, makes the value present.
            get { return _badge_id.Value; }
            set { _badge_id = value;}
        }
    }
}
