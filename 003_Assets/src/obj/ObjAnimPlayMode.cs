namespace obj
{
    /// <summary>
    /// 模型动作的播放方式
    /// </summary>
    public enum ObjAnimPlayMode
    {
        Play,
        CrossFade,
    }
}
