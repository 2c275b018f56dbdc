/*
 * Describes a message whose single field is a list of shenbing_info entries, and exposes that list
 * through a property. GetPBMsgInfo builds the class-wide descriptor once and caches it in a static
 * field. It registers field 1 together with the element type's own descriptor, so the nested
 * entries are described as well. Every later call returns the cached instance.
 */
using PBBase;
using System.Collections.Generic;
namespace PackShenbing
{
    public class M2C_SHENBING_TUNSHI_JIHUO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// A plain reference, not wrapped in a nullable like the scalar fields elsewhere. It is
        /// null until assigned, and the getter returns it as is, including null.
        /// </summary>
        private List<shenbing_info> _shenbing;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_SHENBING_TUNSHI_JIHUO() {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo result;
            if (M2C_SHENBING_TUNSHI_JIHUO.gs_PBMsgInfo == null)
            {
                M2C_SHENBING_TUNSHI_JIHUO.gs_PBMsgInfo = new CPBMessageInfo();
                M2C_SHENBING_TUNSHI_JIHUO.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(160318);
                M2C_SHENBING_TUNSHI_JIHUO.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(161972);
                M2C_SHENBING_TUNSHI_JIHUO.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHENBING_TUNSHI_JIHUO);
                // Unlike the scalar fields in the other files, both flags are true here and the
                // element descriptor is passed in. Calling shenbing_info.GetPBMsgInfo() first
                // builds or fetches that descriptor. The declared type is the List itself, not its
                // element type.
                CPBFieldInfo cpBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18974), true, true, shenbing_info.GetPBMsgInfo(), typeof(List<shenbing_info>), 21, false, false);
                M2C_SHENBING_TUNSHI_JIHUO.gs_PBMsgInfo.AddFldInfo(cpBFieldInfo);
                M2C_SHENBING_TUNSHI_JIHUO.gs_PBMsgInfo.AddFldInfoFinished();
            }
            result = M2C_SHENBING_TUNSHI_JIHUO.gs_PBMsgInfo;
            return result;
        }

        public List<shenbing_info> shenbing {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._shenbing;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Stores the caller's list reference, so later changes to that list show through
                // this property.
                this._shenbing = value;
            }
        }
    }
}
