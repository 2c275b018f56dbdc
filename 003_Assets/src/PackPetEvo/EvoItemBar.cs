/*
 * Declares a bar message grouping a bar_id, a list of EvoItem entries, a used_evo integer and a
 * list of plain integers in evos. Its description nests EvoItem's and is itself nested by
 * M2C_PET_EVO_GET_INFO, so building the top message's description walks down through this one.
 */
namespace PackPetEvo
{
    using PBBase;
    using System.Collections.Generic;

    public class EvoItemBar : IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Scalar fields throw on read while unset; the two lists are plain references that stay
        /// null until assigned, so callers must check for null before enumerating.
        /// </summary>
        private int? _bar_id;
        private List<EvoItem> _items;
        private int? _used_evo;
        private List<int> _evos;

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackPetEvo";
                gs_PBMsgInfo.strMsgName = "EvoItemBar";
                gs_PBMsgInfo.tpCreateMsg = typeof(EvoItemBar);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "bar_id", false, false, null, typeof(int), 12, false, false));
                // Element description comes from EvoItem.GetPBMsgInfo, which builds and caches
                // EvoItem's info first if needed.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "items", true, true, EvoItem.GetPBMsgInfo(), typeof(List<EvoItem>), 21, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, "used_evo", false, false, null, typeof(int), 12, false, false));
                // evos holds plain ints, so unlike items it passes null for the element
                // description.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(4, "evos", true, true, null, typeof(List<int>), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int bar_id
        {
            get
            {
                return this._bar_id.Value;
            }
            set
            {
                this._bar_id = new int?(value);
                return;
            }
        }

        public List<EvoItem> items
        {
            get
            {
                return this._items;
            }
            set
            {
                this._items = value;
                return;
            }
        }

        public int used_evo
        {
            get
            {
                return this._used_evo.Value;
            }
            set
            {
                this._used_evo = new int?(value);
                return;
            }
        }

        public List<int> evos
        {
            get
            {
                return this._evos;
            }
            set
            {
                this._evos = value;
                return;
            }
        }
    }
}
