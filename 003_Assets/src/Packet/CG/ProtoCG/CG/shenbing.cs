/*
 * Defines three message types in the PackShenbing package. Each keeps its values in private
 * backing fields behind public properties. Each also builds one static CPBMessageInfo on the first
 * GetPBMsgInfo call and returns that same object on later calls. The descriptor numbers every
 * field and gives its name, CLR type and PBMSG_DATATYPE code. The M2C_SHENBING_INJECT descriptor
 * calls shenbing_info.GetPBMsgInfo() while it is being built, so it also fetches the nested type's
 * descriptor.
 */
using PBBase;
using System;
using System.Collections.Generic;

namespace PackShenbing
{
    public class C2M_SHENBING_INJECT : IPBData
    {
        /// <summary>
        /// Nullable backing fields keep an unset value apart from zero. Reading sort_id or element
        /// before assigning it throws InvalidOperationException, because the getter reads
        /// Nullable&lt;int&gt;.Value.
        /// </summary>
        private System.Nullable<int> _sort_id;
        private System.Nullable<int> _element;

        public int sort_id
        {
            get { return _sort_id.Value; }
            set { _sort_id = value; }
        }
        public int element
        {
            get { return _element.Value; }
            set { _element = value; }
        }

        /// <summary>
        /// Descriptor shared by every instance of the class. It stays null until GetPBMsgInfo first
        /// runs and is then reused.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        #region 构造函数
        public C2M_SHENBING_INJECT()
        {
        }
        #endregion // 构造函数

        #region 实现 IPBData 接口
        /// <summary>
        /// The first call creates the descriptor, adds the fields in number order and calls
        /// AddFldInfoFinished. It then sets the message name, package name and the type to create.
        /// Every later call takes the else branch and returns the stored object unchanged.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                CPBFieldInfo stFieldInfo = null;
                {
                    // Field 1 maps sort_id to a 32-bit integer. The name string matches the
                    // property name exactly, and the flags and nested descriptor are false, false
                    // and null, as for every scalar field here.
                    stFieldInfo = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
                    gs_PBMsgInfo.AddFldInfo(stFieldInfo);
                }
                {
                    stFieldInfo = new CPBFieldInfo(2, "element", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
                    gs_PBMsgInfo.AddFldInfo(stFieldInfo);
                }
                // Runs once, after the last AddFldInfo and before the names and tpCreateMsg are
                // filled in.
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.strMsgName = "C2M_SHENBING_INJECT";
                gs_PBMsgInfo.strPkgName = "PackShenbing";
                // tpCreateMsg records the concrete class, which has a public parameterless
                // constructor.
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHENBING_INJECT);
                return gs_PBMsgInfo;
            }
            else
            {
                return gs_PBMsgInfo;
            }
        }
        #endregion // 实现 IPBData 接口
    }

    /// <summary>
    /// Has no properties of its own, so its descriptor holds only the message name, package name
    /// and creation type.
    /// </summary>
    public class M2C_SHENBING_INJECT_FAIL : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        #region 构造函数
        public M2C_SHENBING_INJECT_FAIL()
        {
        }
        #endregion // 构造函数

        #region 实现 IPBData 接口
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                CPBFieldInfo stFieldInfo = null;
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.strMsgName = "M2C_SHENBING_INJECT_FAIL";
                gs_PBMsgInfo.strPkgName = "PackShenbing";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHENBING_INJECT_FAIL);
                return gs_PBMsgInfo;
            }
            else
            {
                return gs_PBMsgInfo;
            }
        }
        #endregion // 实现 IPBData 接口
    }

    public class M2C_SHENBING_INJECT : IPBData
    {
        private System.Nullable<int> _sort_id;
        private System.Nullable<int> _element;
        /// <summary>
        /// multi and add_exp follow the same rule: they are unset until assigned, and reading them
        /// earlier throws.
        /// </summary>
        private System.Nullable<int> _multi;
        /// <summary>
        /// Plain reference field: shenbing stays null, not an empty list, until a list is assigned.
        /// </summary>
        private List<shenbing_info> _shenbing;
        private System.Nullable<int> _add_exp;

        public int sort_id
        {
            get { return _sort_id.Value; }
            set { _sort_id = value; }
        }
        public int element
        {
            get { return _element.Value; }
            set { _element = value; }
        }
        public int multi
        {
            get { return _multi.Value; }
            set { _multi = value; }
        }
        public List<shenbing_info> shenbing
        {
            get { return _shenbing; }
            set { _shenbing = value; }
        }
        public int add_exp
        {
            get { return _add_exp.Value; }
            set { _add_exp = value; }
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        #region 构造函数
        public M2C_SHENBING_INJECT()
        {
        }
        #endregion // 构造函数

        #region 实现 IPBData 接口
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                CPBFieldInfo stFieldInfo = null;
                {
                    stFieldInfo = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
                    gs_PBMsgInfo.AddFldInfo(stFieldInfo);
                }
                {
                    stFieldInfo = new CPBFieldInfo(2, "element", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
                    gs_PBMsgInfo.AddFldInfo(stFieldInfo);
                }
                {
                    stFieldInfo = new CPBFieldInfo(3, "multi", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
                    gs_PBMsgInfo.AddFldInfo(stFieldInfo);
                }
                {
                    // Unlike the scalar entries, this one passes true for both flags and the
                    // nested descriptor from shenbing_info. It uses PBDT_MESSAGE as the data type
                    // and List<shenbing_info> as the CLR type.
                    stFieldInfo = new CPBFieldInfo(4, "shenbing", true, true, shenbing_info.GetPBMsgInfo(), typeof(List<shenbing_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE);
                    gs_PBMsgInfo.AddFldInfo(stFieldInfo);
                }
                {
                    stFieldInfo = new CPBFieldInfo(5, "add_exp", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
                    gs_PBMsgInfo.AddFldInfo(stFieldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.strMsgName = "M2C_SHENBING_INJECT";
                gs_PBMsgInfo.strPkgName = "PackShenbing";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHENBING_INJECT);
                return gs_PBMsgInfo;
            }
            else
            {
                return gs_PBMsgInfo;
            }
        }
        #endregion // 实现 IPBData 接口
    }

}
