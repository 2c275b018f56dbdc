namespace GamePlugins
{
	// 功能模块的类别, 标在模块的类上 (InitializeClass)
	public enum PluginType
	{
		FAMILY,
	}
}
