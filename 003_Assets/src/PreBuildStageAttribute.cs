using System;

/// <summary>
/// 标记打包时某个阶段 (如 "collect") 要调用的静态方法, 用来收集依赖资源
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class PreBuildStageAttribute : Attribute
{
    public string stage;
    public bool is_editor_only;

    public PreBuildStageAttribute(string stage, bool is_editor_only)
    {
        this.stage = stage;
        this.is_editor_only = is_editor_only;
    }
}
