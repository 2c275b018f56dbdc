namespace mygui2
{
    // 动态文字 (倒计时等): 每隔一段时间调用一次, 返回要显示的文字
    public delegate string GetDynTextHandler(UnityEngine.UI.Text text, object data);
}
