using System.Runtime.CompilerServices;

// 调试: 记下调用的方法名; 特效资源名 (effect names: the tree does not hold them, each is named after itself)
public partial class G2v2Control
{
	static class RenderEffectConst
	{
		public const string UI_Spell_Explosion = "UI_Spell_Explosion";
		public const string UI_Spell_Startup = "UI_Spell_Startup";
	}

	void LogTrace([CallerMemberName] string method = "")
	{
		Log.LogInfo("G2v2Control.{0}", method);
	}
}
