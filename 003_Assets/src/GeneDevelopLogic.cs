using mygui2;

// 好友界面里的基因开发页; FriendPanel 只持有它
public class GeneDevelopLogic : UILogic
{
}
