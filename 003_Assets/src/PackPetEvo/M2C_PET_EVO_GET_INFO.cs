/*
 * Declares the top-level message holding a list of EvoItemBar. Its first GetPBMsgInfo call also
 * builds EvoItemBar's cached description and, through it, EvoItem's.
 */
namespace PackPetEvo
{
    using PBBase;
    using System.Collections.Generic;

    public class M2C_PET_EVO_GET_INFO : IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private List<EvoItemBar> _itembars;

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackPetEvo";
                gs_PBMsgInfo.strMsgName = "M2C_PET_EVO_GET_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_PET_EVO_GET_INFO);
                // Only this one field is registered, numbered 1, with EvoItemBar's description for
                // each element.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "itembars", true, true, EvoItemBar.GetPBMsgInfo(), typeof(List<EvoItemBar>), 21, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<EvoItemBar> itembars
        {
            get
            {
                // Returns the stored list reference, null until set; no copy is made here.
                return this._itembars;
            }
            set
            {
                this._itembars = value;
                return;
            }
        }
    }
}
