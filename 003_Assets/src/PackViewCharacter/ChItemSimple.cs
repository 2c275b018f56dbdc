/*
 * Holds an int size, two lists of nested messages (ChItemBar and ChItemStrong) and three int level
 * values, with one static CPBMessageInfo describing them for PBBase. GetPBMsgInfo builds that
 * metadata on its first call, calling ChItemBar.GetPBMsgInfo and ChItemStrong.GetPBMsgInfo along
 * the way so each list field carries its element type's info. The int properties throw when read
 * while unset. The list properties return the stored reference, which is null until a list is
 * assigned.
 */
using System.Collections.Generic;
using PBBase;
using PackChItemBar;
namespace PackViewCharacter
{
    public class ChItemSimple : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _size;
        private List<ChItemBar> _items;
        private List<ChItemStrong> _item_strongs;
        private int? _full_jl_level;
        private int? _reach_jewel_lev;
        private int? _reach_strong_lev;
        public ChItemSimple()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The metadata is built once, on the first call; the six fields are added in number
            // order and then closed with AddFldInfoFinished.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "ChItemSimple";
                gs_PBMsgInfo.strPkgName = "PackViewCharacter";
                gs_PBMsgInfo.tpCreateMsg = typeof(ChItemSimple);
                CPBFieldInfo cPBFieldInfo_1 = new CPBFieldInfo(1, "size", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_1);
                // Both list fields set the third and fourth arguments to true and pass the element
                // type's message info together with the List<T> type.
                CPBFieldInfo cPBFieldInfo_2 = new CPBFieldInfo(2, "items", true, true, ChItemBar.GetPBMsgInfo(), typeof(List<ChItemBar>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_2);
                CPBFieldInfo cPBFieldInfo_3 = new CPBFieldInfo(3, "item_strongs", true, true, ChItemStrong.GetPBMsgInfo(), typeof(List<ChItemStrong>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_3);
                CPBFieldInfo cPBFieldInfo_4 = new CPBFieldInfo(4, "full_jl_level", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_4);
                CPBFieldInfo cPBFieldInfo_5 = new CPBFieldInfo(5, "reach_jewel_lev", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_5);
                CPBFieldInfo cPBFieldInfo_6 = new CPBFieldInfo(6, "reach_strong_lev", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_6);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo result = gs_PBMsgInfo;
            return result;
        }

        public int size
        {
            get
            {
                // Reading size while it is unset throws InvalidOperationException, and
                // full_jl_level, reach_jewel_lev and reach_strong_lev behave the same way.
                return this._size.Value;
            }
            set
            {
                this._size = new int?(value);
            }
        }

        public List<ChItemBar> items
        {
            get
            {
                // No list is created here, so items is null on a fresh instance. Changes made
                // through the returned list also change this object's list.
                return this._items;
            }
            set
            {
                this._items = value;
            }
        }

        public List<ChItemStrong> item_strongs
        {
            get
            {
                // Works like items: null until assigned, and the caller's list is stored as given
                // rather than copied.
                return this._item_strongs;
            }
            set
            {
                this._item_strongs = value;
            }
        }

        public int full_jl_level
        {
            get
            {
                return this._full_jl_level.Value;
            }
            set
            {
                this._full_jl_level = new int?(value);
            }
        }

        public int reach_jewel_lev
        {
            get
            {
                return this._reach_jewel_lev.Value;
            }
            set
            {
                this._reach_jewel_lev = new int?(value);
            }
        }

        public int reach_strong_lev
        {
            get
            {
                return this._reach_strong_lev.Value;
            }
            set
            {
                this._reach_strong_lev = new int?(value);
            }
        }
    }
}
