/*
 * Defines a message with three optional scalar fields: a 64-bit value at field 1 and two 32-bit
 * values at fields 2 and 3. The static GetPBMsgInfo builds their metadata once, adding the fields
 * in ascending number order, and caches it for every later call. Each property wraps a nullable
 * backing field, so an unassigned field shows up only as an exception when it is read.
 */
using PBBase;
using System;
using System.Runtime.CompilerServices;

namespace PackTianmo
{
    /// <summary>天神降临开始</summary>
    public class PKM2C_TIANMO_TIANSHEN_START : IPBData
    {
        #region 协议字段定义
        /// <summary>start_time</summary>
        private long? _stime;

        /// <summary>持续时间,单位秒</summary>
        private int? _duration;

        /// <summary>伤害总值</summary>
        private int? _harm_total;

        #endregion


        #region 类的自构方法
        /// <summary>构造函数</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_TIANMO_TIANSHEN_START()
        { }



        #endregion


        #region 获取协议结构定义元信息的方法

        /// <summary>获取字段信息</summary>
        /// <returns>字段信息</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call runs this block; the same object is returned afterwards.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "PKM2C_TIANMO_TIANSHEN_START";
                gs_PBMsgInfo.strPkgName = "PackTianmo";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_TIANMO_TIANSHEN_START);

                //stime
                var fieldInfo_stime = new CPBFieldInfo(1
                        , "stime", false, false, null
                        , typeof (System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
                // Field numbers 1, 2 and 3 are added in ascending order, matching the order of the
                // backing fields.
                gs_PBMsgInfo.AddFldInfo(fieldInfo_stime);

                //duration
                var fieldInfo_duration = new CPBFieldInfo(2
                        , "duration", false, false, null
                        , typeof (System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                // duration is declared as Int32 seconds, so the largest value it can carry is
                // 2,147,483,647.
                gs_PBMsgInfo.AddFldInfo(fieldInfo_duration);

                //harm_total
                var fieldInfo_harm_total = new CPBFieldInfo(3
                        , "harm_total", false, false, null
                        , typeof (System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo_harm_total);

                // Kept after the last AddFldInfo; any added field belongs before it.
                gs_PBMsgInfo.AddFldInfoFinished();
            }


            return gs_PBMsgInfo;
        }


        /// <summary>协议结构定义元信息对象</summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;
        #endregion


        #region 协议字段的属性访问方法

        /// <summary>start_time字段的属性访问方法</summary>
        public long stime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _stime.Value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _stime = value; }
        }


        /// <summary>持续时间,单位秒字段的属性访问方法</summary>
        public int duration
        {
            // Each getter uses .Value, so reading duration on a message where it was never
            // assigned throws InvalidOperationException rather than returning 0.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _duration.Value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _duration = value; }
        }


        /// <summary>伤害总值字段的属性访问方法</summary>
        public int harm_total
        {
            // harm_total is Int32 as well, so a total above 2,147,483,647 cannot be stored in it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _harm_total.Value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _harm_total = value; }
        }


        #endregion


    }



}
