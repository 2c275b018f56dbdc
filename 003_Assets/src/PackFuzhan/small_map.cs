/*
 * Describes one small_map record with five scalar fields: an id, two float coordinates x and y,
 * and start_time and end_time stored as int. GetPBMsgInfo fills its field table once into a static
 * and returns that same object afterward. Each value sits in a nullable backing field, so an unset
 * field is kept distinct from zero, and each getter throws if it is read before being set.
 */
#pragma warning disable 1591
#region Designer generated code

using global::System.Runtime.CompilerServices;
using scg = global::System.Collections.Generic;
namespace PackFuzhan {
    public class small_map : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        
        private int? _end_time;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public small_map() {}



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            // This is a lazy first-call build. Building M2C_FUZHAN_SMALL_MAP's table also triggers
            // it, through the nested descriptor argument.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "small_map";
                gs_PBMsgInfo.strPkgName = "PackFuzhan";
                gs_PBMsgInfo.tpCreateMsg = typeof(small_map);
                PBBase.CPBFieldInfo oFldInfo = null;
                // The numbers here, not the order of the properties below, set the field
                // numbering: 1 end_time, 2 y, 3 x, 4 id, 5 start_time.
                oFldInfo = new PBBase.CPBFieldInfo(1, "end_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                oFldInfo = new PBBase.CPBFieldInfo(2, "y", false, false, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                oFldInfo = new PBBase.CPBFieldInfo(3, "x", false, false, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                oFldInfo = new PBBase.CPBFieldInfo(4, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                oFldInfo = new PBBase.CPBFieldInfo(5, "start_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(oFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        /// <summary>
        /// On a freshly constructed object _end_time is null, so this getter throws
        /// InvalidOperationException until end_time is assigned.
        /// </summary>
        public int end_time {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _end_time.Value; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _end_time = value;}
        }
        
        /// <summary>
        /// The float type here matches typeof(float) and PBDT_FLOAT in the table, so changing one
        /// without the others would make them disagree.
        /// </summary>
        private float? _x;
        public float x {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _x.Value; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _x = value;}
        }
        
        private float? _y;
        public float y {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _y.Value; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _y = value;}
        }
        
        private int? _start_time;
        public int start_time {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _start_time.Value; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _start_time = value;}
        }
        
        /// <summary>
        /// id is registered as field 4 with type int. Like the other properties, its getter throws
        /// until a value is set.
        /// </summary>
        private int? _id;
        public int id {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return _id.Value; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { _id = value;}
        }
    }
    
}
#endregion
#pragma warning restore 1591
