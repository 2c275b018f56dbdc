/*
 * Defines two chapter messages for the HHJ tollgate package: one holds a List<HHJChapter> and the
 * other holds a single HHJChapter. Each class builds a static descriptor on its first GetPBMsgInfo
 * call. The descriptor holds the package name, message name, the type to create and one field that
 * points at HHJChapter's own descriptor, and it is cached for later calls. The properties only
 * store what they are given, so a null list or chapter stays null.
 */
using System.Collections.Generic;

namespace PackHHJTollgate
{
    /// <summary>
    /// The setter stores the list reference as given, so the caller and the message share one list
    /// object.
    /// </summary>
    public class M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET : PBBase.IPBData
    {
        /// <summary>
        /// All instances share this descriptor. It is null until GetPBMsgInfo first runs, and only
        /// that method fills it.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        private List<HHJChapter> _arr_ch_chapter;

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo cPBFieldInfo = null;
            // The fields are registered only on the first call. Every later call returns the same
            // cached object.
            if (M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET.gs_PBMsgInfo == null)
            {
                M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET.gs_PBMsgInfo.strPkgName = "PackHHJTollgate";
                M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET.gs_PBMsgInfo.strMsgName = "M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET";
                M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET);
                // Calling HHJChapter.GetPBMsgInfo here builds or fetches the nested chapter
                // descriptor before this one is sealed. This field passes true for both booleans
                // and the type List<HHJChapter>.
                cPBFieldInfo = new PBBase.CPBFieldInfo(1, "arr_ch_chapter", true, true, HHJChapter.GetPBMsgInfo(), typeof(List<HHJChapter>), 21, false, false);
                M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // Called once, after every field has been added.
                M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET.gs_PBMsgInfo;
        }

        public List<HHJChapter> arr_ch_chapter
        {
            get
            {
                return this._arr_ch_chapter;
            }
            set
            {
                this._arr_ch_chapter = value;
            }
        }

        public M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET()
        {
        }
    }

    public class M2C_HHJ_TOLLGATE_CHAPTER_UPDATE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        private HHJChapter _ch_chapter;

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo cPBFieldInfo = null;
            if (M2C_HHJ_TOLLGATE_CHAPTER_UPDATE.gs_PBMsgInfo == null)
            {
                M2C_HHJ_TOLLGATE_CHAPTER_UPDATE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_HHJ_TOLLGATE_CHAPTER_UPDATE.gs_PBMsgInfo.strPkgName = "PackHHJTollgate";
                M2C_HHJ_TOLLGATE_CHAPTER_UPDATE.gs_PBMsgInfo.strMsgName = "M2C_HHJ_TOLLGATE_CHAPTER_UPDATE";
                M2C_HHJ_TOLLGATE_CHAPTER_UPDATE.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_HHJ_TOLLGATE_CHAPTER_UPDATE);
                // Same nested descriptor as the list message, but both booleans are false and the
                // type is a single HHJChapter.
                cPBFieldInfo = new PBBase.CPBFieldInfo(1, "ch_chapter", false, false, HHJChapter.GetPBMsgInfo(), typeof(HHJChapter), 21, false, false);
                M2C_HHJ_TOLLGATE_CHAPTER_UPDATE.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                M2C_HHJ_TOLLGATE_CHAPTER_UPDATE.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return M2C_HHJ_TOLLGATE_CHAPTER_UPDATE.gs_PBMsgInfo;
        }

        public HHJChapter ch_chapter
        {
            get
            {
                return this._ch_chapter;
            }
            set
            {
                this._ch_chapter = value;
            }
        }

        public M2C_HHJ_TOLLGATE_CHAPTER_UPDATE()
        {
        }
    }
}
