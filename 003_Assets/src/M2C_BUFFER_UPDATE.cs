/*
 * Defines the PackBuffer message classes. Buffer holds an aoi_id, an id and a 64-bit expire_time.
 * M2C_BUFFER_UPDATE carries a list of Buffer entries, and BufferDel carries an aoi_id with a list
 * of int ids. Each class builds its own CPBMessageInfo on the first GetPBMsgInfo call and caches
 * it in a static field. M2C_BUFFER_UPDATE's descriptor embeds Buffer's descriptor for its list
 * field, so building it also builds Buffer's if needed. Scalar properties throw on read until set,
 * and list properties return null until assigned.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackBuffer
{
    public class Buffer : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;

        public Buffer() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBuffer";
                gs_PBMsgInfo.strMsgName = "Buffer";
                gs_PBMsgInfo.tpCreateMsg = typeof(Buffer);

                CPBFieldInfo fldInfo;
                // int aoi_id;
                fldInfo = new CPBFieldInfo(1, "aoi_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // int id;
                fldInfo = new CPBFieldInfo(2, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // long expire_time;
                fldInfo = new CPBFieldInfo(3, "expire_time", false, false, null, typeof(long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Nullable backing field, so reading aoi_id before it is set throws instead of returning
        /// 0.
        /// </summary>
        private int? _aoi_id;
        public int aoi_id
        {
            get { return _aoi_id.Value; }
            set { _aoi_id = value; }
        }

        private int? _id;
        public int id
        {
            get { return _id.Value; }
            set { _id = value; }
        }

        private long? _expire_time;
        public long expire_time
        {
            // Throws InvalidOperationException if expire_time was never assigned.
            get { return _expire_time.Value; }
            set { _expire_time = value; }
        }
    }

    public class M2C_BUFFER_UPDATE : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;

        public M2C_BUFFER_UPDATE() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBuffer";
                gs_PBMsgInfo.strMsgName = "M2C_BUFFER_UPDATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BUFFER_UPDATE);

                CPBFieldInfo fldInfo;
                // List<Buffer> arr_buffer;
                fldInfo = new CPBFieldInfo(1, "arr_buffer", true, true, Buffer.GetPBMsgInfo(), typeof(List<Buffer>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Null until assigned. Each element is a Buffer whose own scalar getters throw if their
        /// values were never set.
        /// </summary>
        private List<Buffer> _arr_buffer;
        public List<Buffer> arr_buffer
        {
            get { return _arr_buffer; }
            set { _arr_buffer = value; }
        }
    }

    public class BufferDel : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;

        public BufferDel() { }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBuffer";
                gs_PBMsgInfo.strMsgName = "BufferDel";
                gs_PBMsgInfo.tpCreateMsg = typeof(BufferDel);

                CPBFieldInfo fldInfo;
                // int aoi_id;
                fldInfo = new CPBFieldInfo(1, "aoi_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // List<int> arr_buffer_id;
                fldInfo = new CPBFieldInfo(2, "arr_buffer_id", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private int? _aoi_id;
        public int aoi_id
        {
            // Throws if aoi_id was never set.
            get { return _aoi_id.Value; }
            set { _aoi_id = value; }
        }

        /// <summary>
        /// Null until assigned. The setter stores the caller's list reference directly, so later
        /// changes to that list show through this property.
        /// </summary>
        private List<int> _arr_buffer_id;
        public List<int> arr_buffer_id
        {
            get { return _arr_buffer_id; }
            set { _arr_buffer_id = value; }
        }
    }
}
