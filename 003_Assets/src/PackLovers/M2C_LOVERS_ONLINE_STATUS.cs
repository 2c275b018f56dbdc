/*
 * Describes a PackLovers message with three values: an int for whether the lover is online and two
 * float percentages. On the first call, GetPBMsgInfo builds one static CPBMessageInfo and
 * registers field numbers 1 to 3 in order, each with its name, CLR type and data type code, before
 * calling AddFldInfoFinished. Each later call returns the cached object. Every property keeps its
 * value in a nullable backing field, so a value exists only once it has been set.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;
namespace PackLovers
{
    /// <summary>
    /// 伴侣上下线状态变化
    /// </summary>
    public class M2C_LOVERS_ONLINE_STATUS:IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_LOVERS_ONLINE_STATUS()
        {}
        #region IPBData 成员
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackLovers";
                gs_PBMsgInfo.strMsgName = "M2C_LOVERS_ONLINE_STATUS";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LOVERS_ONLINE_STATUS);


                CPBFieldInfo fldInfo;

                // Field 1, lover_is_online, is passed as not nullable and not an array. It pairs
                // typeof(int) with the PBDT_INT32 code, which matches the int property below.
                fldInfo = new CPBFieldInfo(1,
                                                "lover_is_online",
                                                false,
                                                false,
                                                null,
                                                typeof(int),
                                                (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
                                                false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);


                // Field 2 takes the same non-null, non-array arguments as field 1 but pairs
                // typeof(float) with PBDT_FLOAT, matching the float add_percent property.
                fldInfo = new CPBFieldInfo(2,
                                                "add_percent",
                                                false,
                                                false,
                                                null,
                                                typeof(float),
                                                (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT,
                                                false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);


                // Field 3 mirrors field 2 for add_percent_team. As with the other two fields, the
                // name string equals the property name.
                fldInfo = new CPBFieldInfo(3,
                                                "add_percent_team",
                                                false,
                                                false,
                                                null,
                                                typeof(float),
                                                (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT,
                                                false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);


                // AddFldInfoFinished is called only after all three AddFldInfo calls, so it sees
                // fields 1, 2 and 3 in that order.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

        /// <summary>
        /// Like the other two backing fields, this stays null until it is set, and reading
        /// lover_is_online before that throws InvalidOperationException from .Value.
        /// </summary>
        private int? _lover_is_online;
        public int lover_is_online
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _lover_is_online.Value;}
             [MethodImpl(MethodImplOptions.NoInlining)]
            set{_lover_is_online=value;}
        }
        /// <summary>
        /// 个人经验加成
        /// </summary>
        private float? _add_percent;
        /// <summary>
        /// Reading add_percent before it has been assigned throws in the same way, because the
        /// getter calls .Value on a null float?.
        /// </summary>
        public float add_percent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _add_percent.Value;}
             [MethodImpl(MethodImplOptions.NoInlining)]
            set{_add_percent=value;}
        }
        /// <summary>
        /// 情侣经验分配加成
        /// </summary>
        private float? _add_percent_team;
        public float add_percent_team
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _add_percent_team.Value;}
             [MethodImpl(MethodImplOptions.NoInlining)]
            set{_add_percent_team=value;}
        }
}
}
