/*
 * Defines xilian_effects, a PackShenbing message holding two integers, a string and a float. Like
 * the other types here, it describes itself through a static CPBMessageInfo that is built on the
 * first GetPBMsgInfo call and reused after that.
 */
using PBBase;
using System;

namespace PackShenbing
{
    public class xilian_effects : IPBData
    {
        /// <summary>
        /// own and quality are Nullable&lt;int&gt;, so reading either before assignment throws.
        /// effect_type is a plain string and returns null when unset.
        /// </summary>
        private System.Nullable<int> _own;
        private System.Nullable<int> _quality;
        private string _effect_type;
        private System.Nullable<float> _effect_value;

        public int own
        {
            get { return _own.Value; }
            set { _own = value; }
        }
        public int quality
        {
            get { return _quality.Value; }
            set { _quality = value; }
        }
        public string effect_type
        {
            get { return _effect_type; }
            set { _effect_type = value; }
        }
        public float effect_value
        {
            // Reading effect_value when unset throws InvalidOperationException from
            // Nullable<float>.Value.
            get { return (float)_effect_value.Value; }
            set { _effect_value = (float)value; }
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        #region 构造函数
        public xilian_effects()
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
                    stFieldInfo = new CPBFieldInfo(1, "own", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
                    gs_PBMsgInfo.AddFldInfo(stFieldInfo);
                }
                {
                    stFieldInfo = new CPBFieldInfo(2, "quality", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
                    gs_PBMsgInfo.AddFldInfo(stFieldInfo);
                }
                {
                    // Each entry pairs a CLR type with its data type code: System.String with
                    // PBDT_STRING here, and float with PBDT_FLOAT for field 4.
                    stFieldInfo = new CPBFieldInfo(3, "effect_type", false, false, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING);
                    gs_PBMsgInfo.AddFldInfo(stFieldInfo);
                }
                {
                    stFieldInfo = new CPBFieldInfo(4, "effect_value", false, false, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT);
                    gs_PBMsgInfo.AddFldInfo(stFieldInfo);
                }
                // Closes the field list after all four entries. The message name, package name and
                // creation type are set after it.
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.strMsgName = "xilian_effects";
                gs_PBMsgInfo.strPkgName = "PackShenbing";
                gs_PBMsgInfo.tpCreateMsg = typeof(xilian_effects);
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
