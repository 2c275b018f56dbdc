namespace findpath
{
    /// <summary>
    /// AStar.Search 的寻路结果
    /// </summary>
    public enum Result
    {
        Ok,
        Failed,
        TimeOut,
    }
}
