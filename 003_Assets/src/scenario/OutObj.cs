namespace scenario
{
    /// <summary>
    /// 协程的输出参数: 协程结束时把结果放进 obj
    /// </summary>
    public class OutObj<T>
    {
        public T obj;
    }
}
