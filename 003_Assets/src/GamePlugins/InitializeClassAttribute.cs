using System;

namespace GamePlugins
{
	// 标出一个类属于哪个功能模块
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public class InitializeClassAttribute : Attribute
	{
		public PluginType plugin_type;

		public InitializeClassAttribute(PluginType plugin_type)
		{
			this.plugin_type = plugin_type;
		}
	}
}
