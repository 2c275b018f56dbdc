/*
 * Three classes describe and hold records in the PackAppear package. Each pairs a lazily built
 * static field descriptor with typed properties that carry the values. A caller gets the
 * descriptor from GetPBMsgInfo, which lists each field's number, name, CLR type and wire data
 * type, and uses it alongside instances of the same class. Scalar values sit in Nullable<int>
 * backing fields, so an instance keeps track of whether each field was ever set. List properties
 * start as null. The descriptor is built on the first call and then shared by every instance of
 * its class.
 */
using System;
using System.Collections.Generic;

namespace PackAppear
{
    /// <summary>
    /// Holds four int32 fields numbered 1 to 4 in the order they are added to the descriptor. The
    /// message name stored below is the string recorded for this type.
    /// </summary>
    public class ShizhaungAppear : PBBase.IPBData
    {
        public ShizhaungAppear() { }
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// The descriptor is built only while the cached field is null; later calls return that
        /// same object. Every AddFldInfo call comes before AddFldInfoFinished. A new field
        /// therefore goes above that line, with the next unused number (5 here).
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(ShizhaungAppear);
                gs_PBMsgInfo.strMsgName = "ShiXiaoShiZhuangItem";
                gs_PBMsgInfo.strPkgName = "PackAppear";
                PBBase.CPBFieldInfo pbField;
                // Argument order is number, name, two flags, nested descriptor, CLR type and wire
                // type. Each scalar field here passes false for both flags and null for the nested
                // descriptor.
                pbField = new PBBase.CPBFieldInfo(1, "hairstyle", false, false
					, null , typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new PBBase.CPBFieldInfo(2, "hair_color", false, false
					, null , typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new PBBase.CPBFieldInfo(3, "cloth_color", false, false
					, null , typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new PBBase.CPBFieldInfo(4, "equip_id", false, false
					, null , typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Stays null until the setter runs. The getter reads .Value, so reading hairstyle on a
        /// fresh instance throws InvalidOperationException instead of returning 0. The other three
        /// scalar properties in this class behave the same way.
        /// </summary>
        private System.Nullable<int> _hairstyle;
        public int hairstyle
        {
            get { return _hairstyle.Value; }
            set { _hairstyle = value; }
        }

        private System.Nullable<int> _hair_color;
        public int hair_color
        {
            get { return _hair_color.Value; }
            set { _hair_color = value; }
        }

        private System.Nullable<int> _cloth_color;
        public int cloth_color
        {
            get { return _cloth_color.Value; }
            set { _cloth_color = value; }
        }

        private System.Nullable<int> _equip_id;
        public int equip_id
        {
            get { return _equip_id.Value; }
            set { _equip_id = value; }
        }

    }

    /// <summary>
    /// Mixes three int32 scalars (numbers 1, 2 and 5) with two repeated int32 fields (numbers 3 and
    /// 4).
    /// </summary>
    public class AvataCarnival : PBBase.IPBData
    {
        public AvataCarnival() { }
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(AvataCarnival);
                gs_PBMsgInfo.strMsgName = "2_S2C_CarnivalText";
                gs_PBMsgInfo.strPkgName = "PackAppear";
                PBBase.CPBFieldInfo pbField;
                pbField = new PBBase.CPBFieldInfo(1, "carnival_id", false, false
					, null , typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new PBBase.CPBFieldInfo(2, "next_time", false, false
					, null , typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                // The repeated fields are the only entries that pass true for both flags and
                // List<int> as the CLR type. Their wire type is still PBDT_INT32, which describes
                // each element.
                pbField = new PBBase.CPBFieldInfo(3, "equip_ids", true, true
					, null , typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new PBBase.CPBFieldInfo(4, "geted_ids", true, true
					, null , typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new PBBase.CPBFieldInfo(5, "end_level", false, false
					, null , typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private System.Nullable<int> _carnival_id;
        public int carnival_id
        {
            get { return _carnival_id.Value; }
            set { _carnival_id = value; }
        }

        /// <summary>
        /// Like every Nullable-backed property here, next_time throws on read until it has been
        /// assigned, even if the intended value is 0.
        /// </summary>
        private System.Nullable<int> _next_time;
        public int next_time
        {
            get { return _next_time.Value; }
            set { _next_time = value; }
        }

        /// <summary>
        /// List fields have no Nullable wrapper. A fresh instance returns null here rather than an
        /// empty list. The setter stores the caller's list reference, so later changes to that list
        /// show through this property.
        /// </summary>
        private List<int> _equip_ids;
        public List<int> equip_ids
        {
            get { return _equip_ids; }
            set { _equip_ids = value; }
        }

        /// <summary>
        /// Behaves like equip_ids: null until assigned, and it shares the list that was passed in.
        /// </summary>
        private List<int> _geted_ids;
        public List<int> geted_ids
        {
            get { return _geted_ids; }
            set { _geted_ids = value; }
        }

        private System.Nullable<int> _end_level;
        public int end_level
        {
            get { return _end_level.Value; }
            set { _end_level = value; }
        }
    }


    /// <summary>
    /// Holds one scalar id (number 1) and two repeated int32 fields (numbers 2 and 3). It is built
    /// with the same lazy, cached descriptor pattern as the classes above.
    /// </summary>
    public class AvataSuit : PBBase.IPBData
    {
        public AvataSuit() { }
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(AvataSuit);
                gs_PBMsgInfo.strMsgName = "2_SuitText";
                gs_PBMsgInfo.strPkgName = "PackAppear";
                PBBase.CPBFieldInfo pbField;
                pbField = new PBBase.CPBFieldInfo(1, "id", false, false
					, null , typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new PBBase.CPBFieldInfo(2, "fetcheds", true, true
					, null , typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new PBBase.CPBFieldInfo(3, "fins", true, true
					, null , typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private System.Nullable<int> _id;
        public int id
        {
            get { return _id.Value; }
            set { _id = value; }
        }

        /// <summary>
        /// Both list properties start null. A caller that wants to add elements must assign a list
        /// first.
        /// </summary>
        private List<int> _fetcheds;
        public List<int> fetcheds
        {
            get { return _fetcheds; }
            set { _fetcheds = value; }
        }

        private List<int> _fins;
        public List<int> fins
        {
            get { return _fins; }
            set { _fins = value; }
        }
    }


}
