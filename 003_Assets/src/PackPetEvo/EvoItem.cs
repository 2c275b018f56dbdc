/*
 * Declares one entry used inside EvoItemBar, with three integer fields pos, equip_id and
 * ch_equip_id numbered 1 to 3. EvoItemBar nests this cached description, so the entry layout is
 * fixed here once and reused wherever the bar is described.
 */
namespace PackPetEvo
{
    using PBBase;

    public class EvoItem : IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private int? _pos;
        private int? _equip_id;
        private int? _ch_equip_id;

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Built once; the three fields are registered in ascending number order before
            // AddFldInfoFinished closes the list, and the same instance is returned afterwards.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackPetEvo";
                gs_PBMsgInfo.strMsgName = "EvoItem";
                gs_PBMsgInfo.tpCreateMsg = typeof(EvoItem);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "pos", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "equip_id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, "ch_equip_id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int pos
        {
            get
            {
                // Reading pos before it is set throws InvalidOperationException; the same holds
                // for equip_id and ch_equip_id, since each getter calls Value on its nullable.
                return this._pos.Value;
            }
            set
            {
                this._pos = new int?(value);
                return;
            }
        }

        public int equip_id
        {
            get
            {
                return this._equip_id.Value;
            }
            set
            {
                this._equip_id = new int?(value);
                return;
            }
        }

        public int ch_equip_id
        {
            get
            {
                return this._ch_equip_id.Value;
            }
            set
            {
                this._ch_equip_id = new int?(value);
                return;
            }
        }
    }
}
