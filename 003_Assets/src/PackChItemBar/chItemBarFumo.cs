/*
 * Describes one nested fumo entry held in ChItemStrong's field 9. GetPBMsgInfo builds and caches a
 * descriptor for five fields, two of which are nested PackChEquip.Effects messages whose
 * descriptors come from calling into that type. id is the only field with a false fourth flag and
 * the only non-nullable property; the rest default to null.
 */
using PBBase;

namespace PackChItemBar
{
    public class chItemBarFumo : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Same build-once pattern as ChItemStrong; the package key equals ChItemStrong's, and
            // only the message key differs.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44162);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44276);
                gs_PBMsgInfo.tpCreateMsg = typeof(chItemBarFumo);
                CPBFieldInfo pbfldInfo;
                pbfldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int),
                    12, false, false);
                gs_PBMsgInfo.AddFldInfo(pbfldInfo);
                // effects and new_effects (fields 2 and 4) both reuse the Effects descriptor with
                // code 21, and the int quality fields 3 and 5 alternate with them.
                pbfldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44306), false, true, PackChEquip.Effects.GetPBMsgInfo(), typeof(PackChEquip.Effects),
                    21, false, false);
                gs_PBMsgInfo.AddFldInfo(pbfldInfo);
                pbfldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44324), false, true, null, typeof(int),
                    12, false, false);
                gs_PBMsgInfo.AddFldInfo(pbfldInfo);
                pbfldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44342), false, true, PackChEquip.Effects.GetPBMsgInfo(), typeof(PackChEquip.Effects),
                    21, false, false);
                gs_PBMsgInfo.AddFldInfo(pbfldInfo);
                pbfldInfo = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44368), false, true, null, typeof(int),
                    12, false, false);
                gs_PBMsgInfo.AddFldInfo(pbfldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public chItemBarFumo()
        {
        }
        /// <summary>
        /// Reading id before it is assigned throws InvalidOperationException, since the getter
        /// calls Value on an empty nullable.
        /// </summary>
        int? _id = null;
        public int id
        {
            get { return _id.Value; }
            set { _id = value; }
        }
        PackChEquip.Effects _effects = null;
        public PackChEquip.Effects effects
        {
            get { return _effects; }
            set { _effects = value; }
        }
        int? _quality = null;
        public int? quality
        {
            get { return _quality; }
            set { _quality = value; }
        }
        /// <summary>
        /// Paired with effects: each entry holds a current and a new_ set of effects and quality
        /// side by side.
        /// </summary>
        PackChEquip.Effects _new_effects = null;
        public PackChEquip.Effects new_effects
        {
            get { return _new_effects; }
            set { _new_effects = value; }
        }
        int? _new_quality = null;
        public int? new_quality
        {
            get { return _new_quality; }
            set { _new_quality = value; }
        }
    }
}
