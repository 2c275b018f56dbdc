/// <summary>
/// 外观展示房间的种类 (CustomRoom.CreateRoom 的房间)
/// </summary>
public enum AppearRoomKind
{
    awakening = 1,      // value not fixed by the code
}
