using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace PackHorse
{
    //骑乘请求查询
    public class M2C_CH_HORSE_GET_INFO : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;

        private Int32? _ride_horse_id;
        private Byte? _is_ride;
        private ChHorse _ch_horse;
        private PackChEquip.Effects _extra_effect;
        private Int32? _level;
        private Int32? _exp;
        private Int32? _now_speed;
        private Int32? _next_speed;
        private Int32? _toplist_add_speed;
        private Int32? _skin_equip_id;
        private List<ChHorseSkin> _skins;
        private ChHorseXunhua _xunhua;
        private Int32? _xunhua_one_need_silver;
        private Int32? _horse_score;
        private Int32? _score_toplist_rank;

        [DebuggerNonUserCode, DebuggerStepThrough]
        public M2C_CH_HORSE_GET_INFO()
        {
        }

        [DebuggerNonUserCode, DebuggerStepThrough]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo != null)
            {
                return gs_PBMsgInfo;
            }
            PBBase.CPBFieldInfo oFld;
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackHorse";
            gs_PBMsgInfo.strMsgName = "M2C_CH_HORSE_GET_INFO";
            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_HORSE_GET_INFO);
            oFld = new PBBase.CPBFieldInfo(1, "ride_horse_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(2, "is_ride", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(3, "ch_horse", false, true, ChHorse.GetPBMsgInfo(), typeof(ChHorse), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(4, "extra_effect", false, true, PackChEquip.Effects.GetPBMsgInfo(), typeof(PackChEquip.Effects), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(5, "level", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(6, "exp", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(8, "now_speed", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(9, "next_speed", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(10, "toplist_add_speed", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(11, "skin_equip_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(12, "skins", true, true, ChHorseSkin.GetPBMsgInfo(), typeof(List<ChHorseSkin>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(13, "xunhua", false, true, ChHorseXunhua.GetPBMsgInfo(), typeof(ChHorseXunhua), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(14, "xunhua_one_need_silver", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(15, "horse_score", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(16, "score_toplist_rank", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }

        public Int32 ride_horse_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _ride_horse_id.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_ride_horse_id = value;}
        }
        public Byte is_ride
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _is_ride.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_is_ride = value;}
        }
        public ChHorse ch_horse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _ch_horse;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_ch_horse = value;}
        }
        public PackChEquip.Effects extra_effect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _extra_effect;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_extra_effect = value;}
        }
        public Int32? level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _level;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_level = value;}
        }
        public Int32? exp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _exp;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_exp = value;}
        }
        public Int32? now_speed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _now_speed;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_now_speed = value;}
        }
        public Int32? next_speed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _next_speed;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_next_speed = value;}
        }
        public Int32? toplist_add_speed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _toplist_add_speed;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_toplist_add_speed = value;}
        }
        public Int32? skin_equip_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _skin_equip_id;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_skin_equip_id = value;}
        }
        public List<ChHorseSkin> skins
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _skins;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_skins = value;}
        }
        public ChHorseXunhua xunhua
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _xunhua;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_xunhua = value;}
        }
        public Int32 xunhua_one_need_silver
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _xunhua_one_need_silver.Value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_xunhua_one_need_silver = value;}
        }
        public Int32? horse_score
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _horse_score;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_horse_score = value;}
        }
        public Int32? score_toplist_rank
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _score_toplist_rank;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_score_toplist_rank = value;}
        }
    }

    public class M2C_CH_HORSE_ATTRIB_UPDATE : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;

        private Int32? _ride_horse_id;
        private Byte? _is_ride;
        private ChHorse _ch_horse;
        private Int32? _level;
        private Int32? _exp;
        private Int32? _now_speed;
        private Int32? _next_speed;
        private Int32? _toplist_add_speed;
        private Int32? _skin_equip_id;
        private List<ChHorseSkin> _skins;
        private ChHorseXunhua _xunhua;
        private Int32? _horse_score;
        private Int32? _score_toplist_rank;

        [DebuggerNonUserCode, DebuggerStepThrough]
        public M2C_CH_HORSE_ATTRIB_UPDATE()
        {
        }

        [DebuggerNonUserCode, DebuggerStepThrough]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo != null)
            {
                return gs_PBMsgInfo;
            }
            PBBase.CPBFieldInfo oFld;
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackHorse";
            gs_PBMsgInfo.strMsgName = "M2C_CH_HORSE_ATTRIB_UPDATE";
            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_HORSE_ATTRIB_UPDATE);
            oFld = new PBBase.CPBFieldInfo(1, "ride_horse_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(2, "is_ride", false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(3, "ch_horse", false, true, ChHorse.GetPBMsgInfo(), typeof(ChHorse), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(4, "level", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(5, "exp", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(7, "now_speed", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(8, "next_speed", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(9, "toplist_add_speed", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(11, "skin_equip_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(12, "skins", true, true, ChHorseSkin.GetPBMsgInfo(), typeof(List<ChHorseSkin>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(13, "xunhua", false, true, ChHorseXunhua.GetPBMsgInfo(), typeof(ChHorseXunhua), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(14, "horse_score", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            oFld = new PBBase.CPBFieldInfo(15, "score_toplist_rank", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFld);
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }

        public Int32? ride_horse_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _ride_horse_id;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_ride_horse_id = value;}
        }
        public Byte? is_ride
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _is_ride;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_is_ride = value;}
        }
        public ChHorse ch_horse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _ch_horse;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_ch_horse = value;}
        }
        public Int32? level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _level;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_level = value;}
        }
        public Int32? exp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _exp;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_exp = value;}
        }
        public Int32? now_speed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _now_speed;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_now_speed = value;}
        }
        public Int32? next_speed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _next_speed;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_next_speed = value;}
        }
        public Int32? toplist_add_speed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _toplist_add_speed;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_toplist_add_speed = value;}
        }
        public Int32? skin_equip_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _skin_equip_id;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_skin_equip_id = value;}
        }
        public List<ChHorseSkin> skins
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _skins;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_skins = value;}
        }
        public ChHorseXunhua xunhua
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _xunhua;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_xunhua = value;}
        }
        public Int32? horse_score
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _horse_score;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_horse_score = value;}
        }
        public Int32? score_toplist_rank
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _score_toplist_rank;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_score_toplist_rank = value;}
        }
    }
}
