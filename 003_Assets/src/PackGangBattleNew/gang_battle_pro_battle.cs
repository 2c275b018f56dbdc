/*
 * Request and reply messages for paged gang battle report queries, plus one empty request, each of
 * which describes its own wire layout to the PBBase serializer. Each scalar field sits in a
 * nullable backing field, so an unset value stays distinct from an assigned zero. Each static
 * GetPBMsgInfo builds a CPBMessageInfo on its first call and returns the cached object on later
 * calls. The two reply classes also call gang_battle_vs.GetPBMsgInfo() to describe their list
 * entries. Every builder registers fields with AddFldInfo in field-number order and then closes
 * the set with AddFldInfoFinished.
 */
using PBBase;
using System.Collections.Generic;

namespace PackGangBattleNew
{
    // 新跨服帮派战战报查询(本服)
    public class C2B_NEW_GANG_BATTLE_VS_LIST_LOCAL : IPBData
    {
        /// <summary>
        /// Descriptor cache for this class, shared by all instances; it stays null until
        /// GetPBMsgInfo first runs.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Null means the field was never assigned, which is different from an assigned zero.
        /// </summary>
        private uint? _update_time = null;
        private int? _page = null;
        private int? _one_page_num = null;

        // [页签基础数据CRC]
        public uint update_time
        {
            // Reading .Value on an unset nullable throws InvalidOperationException, so callers
            // must set the field, or know it was received, before they read it.
            get { return _update_time.Value; }
            set { _update_time = value; }
        }

        // 查询第几页数据
        public int page
        {
            get { return _page.Value; }
            set { _page = value; }
        }

        // 查询每页显示个数
        public int one_page_num
        {
            get { return _one_page_num.Value; }
            set { _one_page_num = value; }
        }

        public C2B_NEW_GANG_BATTLE_VS_LIST_LOCAL() { }

        /// <summary>
        /// On the first call this checks the cache, creates the descriptor, records the type,
        /// message name and package, registers update_time, page and one_page_num as fields 1 to 3,
        /// and finishes. Later calls skip all of this and return the same object.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                CPBFieldInfo tpInfo;
                gs_PBMsgInfo = new CPBMessageInfo();

                // The name and package are string literals, so they do not follow a rename of the
                // class or namespace and must be edited by hand to match.
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_NEW_GANG_BATTLE_VS_LIST_LOCAL);
                gs_PBMsgInfo.strMsgName = "C2B_NEW_GANG_BATTLE_VS_LIST_LOCAL";
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";

                // Each CPBFieldInfo pairs a field number with the property name and its CLR type.
                // The uint field passes 16 and the int fields pass 12 in the same position, so a
                // type change has to update both arguments together.
                tpInfo = new CPBFieldInfo(1, "update_time",
                                            false, false,
                                            null,
                                            typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(tpInfo);

                tpInfo = new CPBFieldInfo(2, "page",
                                            false, false,
                                            null,
                                            typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tpInfo);

                tpInfo = new CPBFieldInfo(3, "one_page_num",
                                            false, false,
                                            null,
                                            typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tpInfo);

                // Called once, after the last AddFldInfo, to close the field set; every builder in
                // this file keeps this order.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            // After the first call this is the same instance every time, so callers share one
            // descriptor.
            return gs_PBMsgInfo;
        }
    };

    // 新跨服帮派战战报查询返回(本服)
    public class B2C_NEW_GANG_BATTLE_VS_LIST_LOCAL : IPBData
    {
        /// <summary>
        /// Separate from the request's cache, because each class has its own static field.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private uint? _update_time = null;
        private int? _one_page_num = null;
        private int? _totle_page = null;
        private int? _page = null;
        /// <summary>
        /// Unlike the scalars, this list getter does not throw when unset; it returns null until
        /// something is assigned, so readers must handle null as well as an empty list.
        /// </summary>
        private List<gang_battle_vs> _vs_list = null;

        // [页签基础数据CRC]
        public uint update_time
        {
            get { return _update_time.Value; }
            set { _update_time = value; }
        }

        // 每页显示个数
        public int one_page_num
        {
            get { return _one_page_num.Value; }
            set { _one_page_num = value; }
        }

        // 一共多少页数据
        public int totle_page
        {
            get { return _totle_page.Value; }
            set { _totle_page = value; }
        }

        // 查询第几页数据
        public int page
        {
            get { return _page.Value; }
            set { _page = value; }
        }

        public List<gang_battle_vs> vs_list
        {
            get { return _vs_list; }
            set { _vs_list = value; }
        }

        public B2C_NEW_GANG_BATTLE_VS_LIST_LOCAL() { }

        /// <summary>
        /// This builds the reply layout: four scalars as fields 1 to 4 and the list as field 5. The
        /// numbering differs from the request: here one_page_num is 2 and page is 4, while the
        /// request puts page at 2 and one_page_num at 3. The two layouts therefore cannot be
        /// swapped, even where property names match.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                CPBFieldInfo tpInfo;
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_NEW_GANG_BATTLE_VS_LIST_LOCAL);
                gs_PBMsgInfo.strMsgName = "B2C_NEW_GANG_BATTLE_VS_LIST_LOCAL";
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";

                tpInfo = new CPBFieldInfo(1, "update_time",
                                            false, false,
                                            null,
                                            typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(tpInfo);

                tpInfo = new CPBFieldInfo(2, "one_page_num",
                                            false, false,
                                            null,
                                            typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tpInfo);

                tpInfo = new CPBFieldInfo(3, "totle_page",
                                            false, false,
                                            null,
                                            typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tpInfo);

                // page is registered last among the scalars, after totle_page, which is the
                // reverse of its position in the request.
                tpInfo = new CPBFieldInfo(4, "page",
                                            false, false,
                                            null,
                                            typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tpInfo);

                // Only the list field passes true for both flags and a nested descriptor. Because
                // it calls gang_battle_vs.GetPBMsgInfo() inside this builder, building the reply
                // descriptor also triggers the build of the element descriptor.
                tpInfo = new CPBFieldInfo(5, "vs_list",
                                            true, true,
                                            gang_battle_vs.GetPBMsgInfo(),
                                            typeof(List<gang_battle_vs>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(tpInfo);

                // The set is closed only after the list field, so all five fields are registered
                // before it is finished.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
    };

    // 新跨服帮派战个人战报查询
    public class C2B_NEW_GANG_BATTLE_VS_LIST_PK : IPBData
    {
        /// <summary>
        /// The personal-report request has its own cache, even though its layout matches the local
        /// request.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private uint? _update_time = null;
        private int? _page = null;
        private int? _one_page_num = null;

        // [页签基础数据CRC]
        public uint update_time
        {
            get { return _update_time.Value; }
            set { _update_time = value; }
        }

        // 查询第几页数据
        public int page
        {
            get { return _page.Value; }
            set { _page = value; }
        }

        // 查询每页显示个数
        public int one_page_num
        {
            get { return _one_page_num.Value; }
            set { _one_page_num = value; }
        }

        public C2B_NEW_GANG_BATTLE_VS_LIST_PK() { }

        /// <summary>
        /// The same three fields under the same numbers 1 to 3 as the local request, so the two
        /// requests differ on the wire only in the message name recorded here.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                CPBFieldInfo tpInfo;
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_NEW_GANG_BATTLE_VS_LIST_PK);
                gs_PBMsgInfo.strMsgName = "C2B_NEW_GANG_BATTLE_VS_LIST_PK";
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";

                tpInfo = new CPBFieldInfo(1, "update_time",
                                            false, false,
                                            null,
                                            typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(tpInfo);

                tpInfo = new CPBFieldInfo(2, "page",
                                            false, false,
                                            null,
                                            typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tpInfo);

                tpInfo = new CPBFieldInfo(3, "one_page_num",
                                            false, false,
                                            null,
                                            typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tpInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
    };

    // 新跨服帮派战个人战报查询返回
    public class B2C_NEW_GANG_BATTLE_VS_LIST_PK : IPBData
    {
        /// <summary>
        /// The personal-report reply has the same fields and types as the local reply, with its own
        /// separate cache.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private uint? _update_time = null;
        private int? _one_page_num = null;
        private int? _totle_page = null;
        private int? _page = null;
        private List<gang_battle_vs> _vs_list = null;

        // [页签基础数据CRC]
        public uint update_time
        {
            get { return _update_time.Value; }
            set { _update_time = value; }
        }

        // 每页显示个数
        public int one_page_num
        {
            get { return _one_page_num.Value; }
            set { _one_page_num = value; }
        }

        // 一共多少页数据
        public int totle_page
        {
            get { return _totle_page.Value; }
            set { _totle_page = value; }
        }

        // 查询第几页数据
        public int page
        {
            get { return _page.Value; }
            set { _page = value; }
        }

        public List<gang_battle_vs> vs_list
        {
            get { return _vs_list; }
            set { _vs_list = value; }
        }

        public B2C_NEW_GANG_BATTLE_VS_LIST_PK() { }

        /// <summary>
        /// This follows the local reply's build sequence step by step, including the unusual order
        /// of page after totle_page; a layout change made to one reply is not applied to the other.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                CPBFieldInfo tpInfo;
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_NEW_GANG_BATTLE_VS_LIST_PK);
                gs_PBMsgInfo.strMsgName = "B2C_NEW_GANG_BATTLE_VS_LIST_PK";
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";

                tpInfo = new CPBFieldInfo(1, "update_time",
                                            false, false,
                                            null,
                                            typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(tpInfo);

                tpInfo = new CPBFieldInfo(2, "one_page_num",
                                            false, false,
                                            null,
                                            typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tpInfo);

                tpInfo = new CPBFieldInfo(3, "totle_page",
                                            false, false,
                                            null,
                                            typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tpInfo);

                tpInfo = new CPBFieldInfo(4, "page",
                                            false, false,
                                            null,
                                            typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tpInfo);

                // This lists the same element type, gang_battle_vs, as the local reply, so a
                // change to that element's layout affects both replies.
                tpInfo = new CPBFieldInfo(5, "vs_list",
                                            true, true,
                                            gang_battle_vs.GetPBMsgInfo(),
                                            typeof(List<gang_battle_vs>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(tpInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
    };

    // 新跨服帮派战查看录像
    public class C2B_NEW_GANG_BATTLE_VS_HISTORY : IPBData
    {
        /// <summary>
        /// This message has no fields, so its descriptor holds only the type, name and package.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public C2B_NEW_GANG_BATTLE_VS_HISTORY() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                // No CPBFieldInfo local is declared here, because nothing is registered.
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_NEW_GANG_BATTLE_VS_HISTORY);
                gs_PBMsgInfo.strMsgName = "C2B_NEW_GANG_BATTLE_VS_HISTORY";
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";

                // Finish is still called with zero fields registered, so this descriptor goes
                // through the same build sequence as the others.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
    };
}
