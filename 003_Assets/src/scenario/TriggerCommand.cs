namespace scenario
{
    /// <summary>
    /// 触发器块的类型: #create_trigger / #create_template / #create_element
    /// </summary>
    public enum TriggerCommand
    {
        Trigger,
        Template,
        Element,
    }
}
