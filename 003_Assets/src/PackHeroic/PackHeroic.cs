/*
 * Protobuf-style message classes for a "heroic" gate feature, each implementing PBBase.IPBData
 * with public properties over private backing fields. Every class exposes a static GetPBMsgInfo
 * that lazily builds one CPBMessageInfo descriptor per type on first call and returns the cached
 * copy afterwards. Each build sets the concrete type and the package and message names, then
 * registers fields by number and calls AddFldInfoFinished. Descriptors for messages with nested
 * message fields call the nested type's GetPBMsgInfo during their own build, so the nested
 * descriptor is ready first. No constructor initializes a field, so lists and nested messages
 * start null and the int properties start unset.
 */
using System.Collections.Generic;

namespace PackHeroic
{
    // C2B_HEROIC_INFO
    public class C2B_HEROIC_INFO : PBBase.IPBData
    {
        /// <summary>
        /// Shared by every instance of the class; it stays null until the first GetPBMsgInfo call
        /// and is then returned unchanged on each later call.
        /// </summary>
        static private PBBase.CPBMessageInfo gs_PBMsgInfo;
        public C2B_HEROIC_INFO()
        {
        }
        /// <summary>
        /// This message declares no fields, so the build only sets the type and the two names
        /// before finishing.
        /// </summary>
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                // The descriptor records the concrete class so it can produce instances of this
                // message type.
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_HEROIC_INFO);
                // Every message in this namespace passes key 106204 here, so all of them report
                // the same package name; only the message-name key differs per class.
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106204);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106722);
                // Finishing is still required with zero fields registered, and it is the last step
                // of every build in this file.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    // B2C_HEROIC_INFO
    public class B2C_HEROIC_INFO : PBBase.IPBData
    {
        static private PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Stays null until assigned, because the constructor creates no list; callers reading
        /// cur_gates must handle null.
        /// </summary>
        private List<HeroicInfo> _cur_gates;
        private List<int> _gateids;
        public B2C_HEROIC_INFO()
        {
        }
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo fi;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_HEROIC_INFO);
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106204);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106756);
                // Field 1 is a repeated nested message, and HeroicInfo.GetPBMsgInfo is evaluated
                // here, so that type's descriptor is built before this one. In this file, the two
                // true flags appear only on List-typed fields.
                fi = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106654), true, true, HeroicInfo.GetPBMsgInfo(), typeof(List<HeroicInfo>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                // Field 2 holds plain ints, so no nested descriptor is passed (null). The
                // List<int> type matches the gateids property.
                fi = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106790), true, true, null, typeof(List<int>), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                // Called only after both fields are added, so the descriptor is finished with
                // field numbers 1 and 2 in place.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// 当前可打副本的信息
        ///Repeated Variable.
        /// </summary>
        public List<HeroicInfo> cur_gates
        {
            get { return _cur_gates; }
            set { _cur_gates = value; }
        }
        /// <summary>
        /// 首次通关的副本ID
        /// Repeated Variable.
        /// </summary>
        public List<int> gateids
        {
            get { return _gateids; }
            set { _gateids = value; }
        }
    }
    // C2B_HEROIC_GATE_JOIN
    public class C2B_HEROIC_GATE_JOIN : PBBase.IPBData
    {
        static private PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// The int? backing field lets the message distinguish never assigned from an assigned 0.
        /// </summary>
        private int? _cur_gateid;
        public C2B_HEROIC_GATE_JOIN()
        {
        }
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo fi;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_HEROIC_GATE_JOIN);
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106204);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106808);
                // Field 1 is a single int, not repeated, so both flags are false and there is no
                // nested descriptor.
                fi = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106274), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// 加入的关卡ID
        /// </summary>
        public int cur_gateid
        {
            // The cast unwraps the nullable field, so reading cur_gateid before any assignment
            // throws InvalidOperationException instead of returning 0.
            get { return (int)_cur_gateid; }
            set { _cur_gateid = value; }
        }
    }
    // M2C_HEROIC_CUR_WAR
    public class M2C_HEROIC_CUR_WAR : PBBase.IPBData
    {
        static private PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// A single nested message, null until assigned.
        /// </summary>
        private HeroicGateNeedTo _pre_gate;
        public M2C_HEROIC_CUR_WAR()
        {
        }
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo fi;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_HEROIC_CUR_WAR);
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106204);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106852);
                // HeroicGateNeedTo.GetPBMsgInfo is called during this build, so the nested
                // descriptor exists before field 1 is registered. The false flags mark it as a
                // single value rather than a list.
                fi = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106892), false, false, HeroicGateNeedTo.GetPBMsgInfo(), typeof(HeroicGateNeedTo), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// 之前的关卡结果
        /// </summary>
        public HeroicGateNeedTo pre_gate
        {
            get { return _pre_gate; }
            set { _pre_gate = value; }
        }
    }
    // C2M_HEROIC_GATE_OVER
    public class C2M_HEROIC_GATE_OVER : PBBase.IPBData
    {
        static private PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Stays null until fight_status is set, because the constructor assigns nothing.
        /// </summary>
        private int? _fight_status;
        public C2M_HEROIC_GATE_OVER()
        {
        }
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo fi;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_HEROIC_GATE_OVER);
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106204);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106912);
                fi = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106956), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// 战斗状态
        /// </summary>
        public int fight_status
        {
            // Reading before any assignment throws InvalidOperationException, because the cast
            // unwraps an empty int?.
            get { return (int)_fight_status; }
            set { _fight_status = value; }
        }
    }
    // M2C_HEROIC_GATE_OVER
    public class M2C_HEROIC_GATE_OVER : PBBase.IPBData
    {
        static private PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Both fields start null, since neither is created in the constructor.
        /// </summary>
        private RewardInfo _reward_info;
        private List<PackRedGodd.EquipIdNum> _passed_rewards;
        public M2C_HEROIC_GATE_OVER()
        {
        }
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo fi;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_HEROIC_GATE_OVER);
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106204);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106984);
                // Field 1 is a single RewardInfo; its descriptor is fetched or built here first.
                fi = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106490), false, false, RewardInfo.GetPBMsgInfo(), typeof(RewardInfo), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                // Field 2 reuses the element type and descriptor from the PackRedGodd namespace,
                // so that namespace's GetPBMsgInfo also runs during this build.
                fi = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107028), true, true, PackRedGodd.EquipIdNum.GetPBMsgInfo(), typeof(List<PackRedGodd.EquipIdNum>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// 奖励内容
        /// </summary>
        public RewardInfo reward_info
        {
            get { return _reward_info; }
            set { _reward_info = value; }
        }
        /// <summary>
        /// 首次通关奖励的物品id和数量
        /// Repeated Variable.
        /// </summary>
        public List<PackRedGodd.EquipIdNum> passed_rewards
        {
            get { return _passed_rewards; }
            set { _passed_rewards = value; }
        }
    }
    // C2M_HEROIC_GET_GOLD_REWARD
    public class C2M_HEROIC_GET_GOLD_REWARD : PBBase.IPBData
    {
        static private PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Both ints are nullable so an unset field is distinguishable from 0. The getters cast
        /// them back to int.
        /// </summary>
        private int? _type;
        private int? _pos;
        public C2M_HEROIC_GET_GOLD_REWARD()
        {
        }
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo fi;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_HEROIC_GET_GOLD_REWARD);
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(106204);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107060);
                // Field 1 is backed by _type and field 2 by _pos, and both are single non-repeated
                // ints.
                fi = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39012), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(33266), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// 传奇副本类型
        /// </summary>
        public int type
        {
            // Throws InvalidOperationException if type is read before it has been assigned.
            get { return (int)_type; }
            set { _type = value; }
        }
        /// <summary>
        /// id
        /// </summary>
        public int pos
        {
            // Like type, this cast fails on an unset field. For example, setting type = 3 alone
            // and then reading pos throws.
            get { return (int)_pos; }
            set { _pos = value; }
        }
    }
}
