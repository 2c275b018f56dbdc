/*
 * Defines four PackMall message classes. C2B_MALL_GET carries sort_id and update_time.
 * B2C_MALL_GET adds a list of Goods and a refresh_time. B2C_MALL_GLB_BUY_CNT_GET and
 * B2C_MALL_CH_BUY_CNT_GET each pair a sort_id with a list of GoodsSaleStat. Every class uses one
 * pattern: a static CPBMessageInfo built lazily by either the constructor or GetPBMsgInfo, fields
 * added in order, and typed properties over private backing fields. List fields take their element
 * metadata from the element type's own GetPBMsgInfo, so building a class's metadata also builds
 * the nested type's metadata first.
 */
using System;
using System.Collections.Generic;

namespace PackMall
{
    public class C2B_MALL_GET : PBBase.IPBData
    {
        #region MsgInfo

        /// <summary>
        /// One metadata object per class, shared by all C2B_MALL_GET instances and kept for the
        /// life of the static field once built.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2B_MALL_GET()
        {
            // GetPBMsgInfo contains the same builder; whichever runs first fills gs_PBMsgInfo and
            // the other skips it, so both copies must stay identical field for field.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                // Records which class this metadata describes, so the metadata and the class are
                // tied together by type rather than only by name.
                gs_PBMsgInfo.tpCreateMsg = typeof(PackMall.C2B_MALL_GET);

                gs_PBMsgInfo.strMsgName = "C2B_MALL_GET";
                gs_PBMsgInfo.strPkgName = "PackMall";

                {
                    // Fields are added in the order of their first argument, 1 then 2; both are
                    // uint scalars and pass null where list fields pass nested metadata.
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(2, "update_time", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }
                // Runs only after every AddFldInfo, and only on the pass that created the
                // metadata; a field added after this line would come after it.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Lets metadata be fetched without creating an instance, the same way the reply
            // classes below fetch Goods and GoodsSaleStat metadata.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(PackMall.C2B_MALL_GET);

                gs_PBMsgInfo.strMsgName = "C2B_MALL_GET";
                gs_PBMsgInfo.strPkgName = "PackMall";

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(2, "update_time", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        #endregion

        #region sort_id
        private System.UInt32? _sort_id;
        public System.UInt32 sort_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when sort_id was never assigned, since the
                // nullable backing field starts as null.
                return _sort_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _sort_id = value;
            }
        }
        #endregion

        #region update_time
        private System.UInt32? _update_time;
        public System.UInt32 update_time
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Same as sort_id: update_time reads throw until a value has been set.
                return _update_time.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _update_time = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Carries four fields: the same sort_id and update_time as C2B_MALL_GET as fields 1 and 2, a
    /// Goods list as field 3, and refresh_time as field 4.
    /// </summary>
    public class B2C_MALL_GET : PBBase.IPBData
    {
        #region MsgInfo

        /// <summary>
        /// Separate from C2B_MALL_GET's static even though the first two fields match, because each
        /// class keeps its own metadata.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public B2C_MALL_GET()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(PackMall.B2C_MALL_GET);

                gs_PBMsgInfo.strMsgName = "B2C_MALL_GET";
                gs_PBMsgInfo.strPkgName = "PackMall";

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(2, "update_time", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                {
                    // The one field with nested metadata: Goods.GetPBMsgInfo() runs here, before
                    // AddFldInfo, so building this class's metadata also builds or reuses the
                    // Goods metadata. The two true flags and the List type set it apart from the
                    // scalar entries.
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(3, "items", true, true, PackMall.Goods.GetPBMsgInfo(), typeof(List<PackMall.Goods>), 21, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(4, "refresh_time", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(PackMall.B2C_MALL_GET);

                gs_PBMsgInfo.strMsgName = "B2C_MALL_GET";
                gs_PBMsgInfo.strPkgName = "PackMall";

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(2, "update_time", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                {
                    // Mirrors the constructor's field 3 entry; if the element type ever changes,
                    // both the typeof and the GetPBMsgInfo call must change here and in the
                    // constructor.
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(3, "items", true, true, PackMall.Goods.GetPBMsgInfo(), typeof(List<PackMall.Goods>), 21, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(4, "refresh_time", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        #endregion

        #region sort_id
        private System.UInt32? _sort_id;
        public System.UInt32 sort_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _sort_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _sort_id = value;
            }
        }
        #endregion

        #region update_time
        private System.UInt32? _update_time;
        public System.UInt32 update_time
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _update_time.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _update_time = value;
            }
        }
        #endregion

        #region items
        private List<PackMall.Goods> _items;
        public List<PackMall.Goods> items
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Returns null until a list is assigned; no empty list is created by the class, so
                // callers that iterate items must handle null.
                return _items;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stores the caller's list reference itself, so later changes made to that list
                // are visible through items.
                _items = value;
            }
        }
        #endregion

        #region refresh_time
        private System.UInt32? _refresh_time;
        public System.UInt32 refresh_time
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if refresh_time was never set, like the other
                // scalar properties.
                return _refresh_time.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _refresh_time = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds a sort_id and a GoodsSaleStat list, with the same field layout as
    /// B2C_MALL_CH_BUY_CNT_GET; the two differ only in class and message name.
    /// </summary>
    public class B2C_MALL_GLB_BUY_CNT_GET : PBBase.IPBData
    {
        #region MsgInfo

        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public B2C_MALL_GLB_BUY_CNT_GET()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(PackMall.B2C_MALL_GLB_BUY_CNT_GET);

                gs_PBMsgInfo.strMsgName = "B2C_MALL_GLB_BUY_CNT_GET";
                gs_PBMsgInfo.strPkgName = "PackMall";

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                {
                    // Building this metadata also builds GoodsSaleStat's when no GoodsSaleStat
                    // instance or GetPBMsgInfo call has done so yet; otherwise it reuses the
                    // existing object.
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(2, "sale_list", true, true, PackMall.GoodsSaleStat.GetPBMsgInfo(), typeof(List<PackMall.GoodsSaleStat>), 21, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(PackMall.B2C_MALL_GLB_BUY_CNT_GET);

                // Must equal the name set in the constructor, since either path may be the one
                // that creates the shared object.
                gs_PBMsgInfo.strMsgName = "B2C_MALL_GLB_BUY_CNT_GET";
                gs_PBMsgInfo.strPkgName = "PackMall";

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(2, "sale_list", true, true, PackMall.GoodsSaleStat.GetPBMsgInfo(), typeof(List<PackMall.GoodsSaleStat>), 21, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        #endregion

        #region sort_id
        private System.UInt32? _sort_id;
        public System.UInt32 sort_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws until sort_id has been assigned on this instance.
                return _sort_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _sort_id = value;
            }
        }
        #endregion

        #region sale_list
        private List<PackMall.GoodsSaleStat> _sale_list;
        public List<PackMall.GoodsSaleStat> sale_list
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Null until assigned; the class never creates a default list.
                return _sale_list;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Keeps the caller's list by reference rather than copying its elements.
                _sale_list = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Same layout as B2C_MALL_GLB_BUY_CNT_GET: sort_id as field 1 and a GoodsSaleStat list as
    /// field 2.
    /// </summary>
    public class B2C_MALL_CH_BUY_CNT_GET : PBBase.IPBData
    {
        #region MsgInfo

        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public B2C_MALL_CH_BUY_CNT_GET()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(PackMall.B2C_MALL_CH_BUY_CNT_GET);

                // The message name is what separates this metadata from B2C_MALL_GLB_BUY_CNT_GET,
                // whose field list is otherwise identical.
                gs_PBMsgInfo.strMsgName = "B2C_MALL_CH_BUY_CNT_GET";
                gs_PBMsgInfo.strPkgName = "PackMall";

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(2, "sale_list", true, true, PackMall.GoodsSaleStat.GetPBMsgInfo(), typeof(List<PackMall.GoodsSaleStat>), 21, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.tpCreateMsg = typeof(PackMall.B2C_MALL_CH_BUY_CNT_GET);

                gs_PBMsgInfo.strMsgName = "B2C_MALL_CH_BUY_CNT_GET";
                gs_PBMsgInfo.strPkgName = "PackMall";

                {
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(uint), 16, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }

                {
                    // GoodsSaleStat.GetPBMsgInfo returns its single static object, so this class
                    // and B2C_MALL_GLB_BUY_CNT_GET refer to the same element metadata.
                    PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo(2, "sale_list", true, true, PackMall.GoodsSaleStat.GetPBMsgInfo(), typeof(List<PackMall.GoodsSaleStat>), 21, false, false);

                    gs_PBMsgInfo.AddFldInfo(fldInfo);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        #endregion

        #region sort_id
        private System.UInt32? _sort_id;
        public System.UInt32 sort_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when sort_id was never set.
                return _sort_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _sort_id = value;
            }
        }
        #endregion

        #region sale_list
        private List<PackMall.GoodsSaleStat> _sale_list;
        public List<PackMall.GoodsSaleStat> sale_list
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Returns null until a list is assigned, so callers must check before iterating.
                return _sale_list;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stores the given reference as is; a null assigned here is returned unchanged by
                // the getter.
                _sale_list = value;
            }
        }
        #endregion
    }

}
