/*
 * Carries a connection's status (its state, message, queue size, maintenance and kick flags) plus
 * a queue that holds packets while a Lua call runs.
 */
using System;

namespace Net
{
    public class SocketInfo
    {
        public ConnectState state;
        public string	msg;
        public int		QueueSize;
        //给别人挤掉线的，或服务器关闭的都属于IsMaintain需要，区分来自客户端有意的断开
        // 当在登录状态或游戏状态下，可能的原因是挤号或服务器维护
        // 当在选角状态下，可能的原因是服务器维护
        public bool		IsMaintain;		
        public DateTime MaintainEndTime;

        public bool     IsKickByOther;

        // 正在 lua 调用中的帧数, 期间收到的包暂存到 M_LongTime_Events, 调用结束后再交给 LuaPlugin
        public int      M_InLuaPCall;
        /// <summary>
        /// Created along with the object, so it starts empty rather than null.
        /// </summary>
        public System.Collections.Generic.Queue<NetPack> M_LongTime_Events = new System.Collections.Generic.Queue<NetPack>();
        public override string ToString()
        {
            // Only state, msg and QueueSize appear in the text; the flags and the maintenance end
            // time are left out.
            return string.Format("SocketInfo : state={0},msg={1},QueueSize={2}", this.state, this.msg, this.QueueSize);
        }
    }
}
