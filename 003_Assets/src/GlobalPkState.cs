using UnityEngine;
using System.Net.NetworkInformation;

public enum GlobalPkState
{
    None = 0,           // 初始状态
    Disconnect = 1,     // 断开连接状态
    Connecting = 2,     // 连接中状态
    Connected = 3,      // 连接成功，此时为选择界面
    Entered = 4,        // 进入游戏状态
    Reconnecting = 5,   // 重新连接中
    Max
}
