/*
 * Defines message data classes for the PackPetEvo package, each implementing PBBase.IPBData with
 * private backing fields, public properties and a static GetPBMsgInfo that describes the message
 * to PBBase. Each descriptor is built on the first call and cached in that class's own static
 * field, so later calls return the same object. A descriptor records the package name, the message
 * name, the type to instantiate, and one CPBFieldInfo per field keyed by field number, with
 * AddFldInfoFinished called once all fields are added. Scalar fields are stored as nullable ints,
 * so an unset field is null rather than 0. The list field holds EvoItemBar entries, whose own
 * descriptor is nested into this one.
 */
using System.Collections.Generic;

namespace PackPetEvo {
    public class M2C_PET_EVO_ITEM_UPDATE : PBBase.IPBData {
        /// <summary>
        /// Shared by every instance of this class; it stays null until GetPBMsgInfo first runs.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private List<EvoItemBar> _update_item_bars;
        public M2C_PET_EVO_ITEM_UPDATE() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackPetEvo";
                gs_PBMsgInfo.strMsgName = "M2C_PET_EVO_ITEM_UPDATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_PET_EVO_ITEM_UPDATE);
                // Field 1 passes EvoItemBar.GetPBMsgInfo() as its nested descriptor, so that call
                // runs while this descriptor is being built, and its result describes the elements
                // of the List<EvoItemBar> type.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "update_item_bars", true, true, EvoItemBar.GetPBMsgInfo(), typeof(List<EvoItemBar>), 21, false, false));
                // Runs only on the first build and only after every AddFldInfo call, so a new
                // field must have its CPBFieldInfo added before this line.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Returns the stored reference directly; nothing here creates the list, so it is null
        /// until assigned.
        /// </summary>
        public List<EvoItemBar> update_item_bars { get { return this._update_item_bars; } set { this._update_item_bars = value; } }
    }

    /// <summary>
    /// Has three int fields numbered 1 to 3, listed in the descriptor in the same order as the
    /// backing fields.
    /// </summary>
    public class C2M_PET_EVO_DRESS : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private int? _bar_id;
        private int? _ch_equip_id;
        private int? _pos;
        public C2M_PET_EVO_DRESS() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackPetEvo";
                gs_PBMsgInfo.strMsgName = "C2M_PET_EVO_DRESS";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_PET_EVO_DRESS);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "bar_id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "ch_equip_id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, "pos", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// The getter reads .Value on the nullable backing field, so reading bar_id before it has
        /// been set throws InvalidOperationException; assigning 0 counts as a set value, not the
        /// unset state.
        /// </summary>
        public int bar_id { get { return this._bar_id.Value; } set { this._bar_id = value; } }
        public int ch_equip_id { get { return this._ch_equip_id.Value; } set { this._ch_equip_id = value; } }
        public int pos { get { return this._pos.Value; } set { this._pos = value; } }
    }

    /// <summary>
    /// Field numbers, names and types match C2M_PET_EVO_DRESS exactly, but this class has its own
    /// static cache and descriptor, whose strMsgName and tpCreateMsg name this class.
    /// </summary>
    public class M2C_PET_EVO_DRESS : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private int? _bar_id;
        private int? _ch_equip_id;
        private int? _pos;
        public M2C_PET_EVO_DRESS() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackPetEvo";
                gs_PBMsgInfo.strMsgName = "M2C_PET_EVO_DRESS";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_PET_EVO_DRESS);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "bar_id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "ch_equip_id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, "pos", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int bar_id { get { return this._bar_id.Value; } set { this._bar_id = value; } }
        public int ch_equip_id { get { return this._ch_equip_id.Value; } set { this._ch_equip_id = value; } }
        public int pos { get { return this._pos.Value; } set { this._pos = value; } }
    }

    /// <summary>
    /// Carries bar_id as field 1 and evo_id as field 2, both ints.
    /// </summary>
    public class C2M_PET_EVO_JIHUO_NODE : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private int? _bar_id;
        private int? _evo_id;
        public C2M_PET_EVO_JIHUO_NODE() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackPetEvo";
                gs_PBMsgInfo.strMsgName = "C2M_PET_EVO_JIHUO_NODE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_PET_EVO_JIHUO_NODE);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "bar_id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "evo_id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int bar_id { get { return this._bar_id.Value; } set { this._bar_id = value; } }
        public int evo_id { get { return this._evo_id.Value; } set { this._evo_id = value; } }
    }

    /// <summary>
    /// Has the same two fields and numbers as C2M_PET_EVO_JIHUO_NODE; only the message name and the
    /// created type differ.
    /// </summary>
    public class M2C_PET_EVO_JIHUO_NODE : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private int? _bar_id;
        private int? _evo_id;
        public M2C_PET_EVO_JIHUO_NODE() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackPetEvo";
                gs_PBMsgInfo.strMsgName = "M2C_PET_EVO_JIHUO_NODE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_PET_EVO_JIHUO_NODE);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "bar_id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "evo_id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int bar_id { get { return this._bar_id.Value; } set { this._bar_id = value; } }
        public int evo_id { get { return this._evo_id.Value; } set { this._evo_id = value; } }
    }

    /// <summary>
    /// Its field layout matches the two JIHUO_NODE classes, with bar_id at 1 and evo_id at 2.
    /// </summary>
    public class C2M_PET_EVO_NODE_USE : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private int? _bar_id;
        private int? _evo_id;
        public C2M_PET_EVO_NODE_USE() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackPetEvo";
                gs_PBMsgInfo.strMsgName = "C2M_PET_EVO_NODE_USE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_PET_EVO_NODE_USE);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "bar_id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "evo_id", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int bar_id { get { return this._bar_id.Value; } set { this._bar_id = value; } }
        /// <summary>
        /// As with every scalar property here, reading evo_id before any assignment throws, because
        /// the nullable backing field is still null.
        /// </summary>
        public int evo_id { get { return this._evo_id.Value; } set { this._evo_id = value; } }
    }
}
