using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackLoverTemple
{
    public class wabao_task : IPBData
    {[MethodImpl(MethodImplOptions.NoInlining)]
        public wabao_task()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _bt_x; 
            private int? _bt_y; 
            private int? _bx_x; 
            private int? _bx_y; 
            private int? _status; 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "wabao_task";
                gs_PBMsgInfo.strPkgName = "PackLoverTemple";
                gs_PBMsgInfo.tpCreateMsg = typeof(wabao_task);
                CPBFieldInfo cFldInfo = null;

                cFldInfo = new CPBFieldInfo(1, "bt_x", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(cFldInfo);
                cFldInfo = new CPBFieldInfo(2, "bt_y", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(cFldInfo);
                cFldInfo = new CPBFieldInfo(3, "bx_x", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(cFldInfo);
                cFldInfo = new CPBFieldInfo(4, "bx_y", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(cFldInfo);
                cFldInfo = new CPBFieldInfo(5, "status", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(cFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
public int bt_x
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
#if DEBUG
			    if(false == _bt_x.HasValue) throw new InvalidOperationException("Getting a null value!");
#endif
                return (int)(_bt_x); 
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _bt_x = value; 
            }
        }    
public int bt_y
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
#if DEBUG
			    if(false == _bt_y.HasValue) throw new InvalidOperationException("Getting a null value!");
#endif
                return (int)(_bt_y); 
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _bt_y = value; 
            }
        }    
public int bx_x
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
#if DEBUG
			    if(false == _bx_x.HasValue) throw new InvalidOperationException("Getting a null value!");
#endif
                return (int)(_bx_x); 
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _bx_x = value; 
            }
        }    
public int bx_y
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
#if DEBUG
			    if(false == _bx_y.HasValue) throw new InvalidOperationException("Getting a null value!");
#endif
                return (int)(_bx_y); 
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _bx_y = value; 
            }
        }    
public int status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
#if DEBUG
			    if(false == _status.HasValue) throw new InvalidOperationException("Getting a null value!");
#endif
                return (int)(_status); 
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _status = value; 
            }
        }    
    }
    public class caiji_scedule : IPBData
    {[MethodImpl(MethodImplOptions.NoInlining)]
        public caiji_scedule()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _caiji_id; 
            private int? _need_cnt; 
            private int? _fin_cnt; 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "caiji_scedule";
                gs_PBMsgInfo.strPkgName = "PackLoverTemple";
                gs_PBMsgInfo.tpCreateMsg = typeof(caiji_scedule);
                CPBFieldInfo cFldInfo = null;

                cFldInfo = new CPBFieldInfo(1, "caiji_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(cFldInfo);
                cFldInfo = new CPBFieldInfo(2, "need_cnt", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(cFldInfo);
                cFldInfo = new CPBFieldInfo(3, "fin_cnt", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(cFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
public int caiji_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
#if DEBUG
			    if(false == _caiji_id.HasValue) throw new InvalidOperationException("Getting a null value!");
#endif
                return (int)(_caiji_id); 
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _caiji_id = value; 
            }
        }    
public int need_cnt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
#if DEBUG
			    if(false == _need_cnt.HasValue) throw new InvalidOperationException("Getting a null value!");
#endif
                return (int)(_need_cnt); 
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _need_cnt = value; 
            }
        }    
public int fin_cnt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
#if DEBUG
			    if(false == _fin_cnt.HasValue) throw new InvalidOperationException("Getting a null value!");
#endif
                return (int)(_fin_cnt); 
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _fin_cnt = value; 
            }
        }    
    }
    public class monster_scedule : IPBData
    {[MethodImpl(MethodImplOptions.NoInlining)]
        public monster_scedule()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _monster_id; 
            private int? _need_cnt; 
            private int? _fin_cnt; 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "monster_scedule";
                gs_PBMsgInfo.strPkgName = "PackLoverTemple";
                gs_PBMsgInfo.tpCreateMsg = typeof(monster_scedule);
                CPBFieldInfo cFldInfo = null;

                cFldInfo = new CPBFieldInfo(1, "monster_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(cFldInfo);
                cFldInfo = new CPBFieldInfo(2, "need_cnt", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(cFldInfo);
                cFldInfo = new CPBFieldInfo(3, "fin_cnt", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(cFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
public int monster_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
#if DEBUG
			    if(false == _monster_id.HasValue) throw new InvalidOperationException("Getting a null value!");
#endif
                return (int)(_monster_id); 
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _monster_id = value; 
            }
        }    
public int need_cnt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
#if DEBUG
			    if(false == _need_cnt.HasValue) throw new InvalidOperationException("Getting a null value!");
#endif
                return (int)(_need_cnt); 
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _need_cnt = value; 
            }
        }    
public int fin_cnt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
#if DEBUG
			    if(false == _fin_cnt.HasValue) throw new InvalidOperationException("Getting a null value!");
#endif
                return (int)(_fin_cnt); 
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _fin_cnt = value; 
            }
        }    
    }
}
