namespace Tests.Scene
{
    // The plugin's start as PluginApp runs it: every module of PluginMM gets OnAppInit, once per test run.
    static class PluginStart
    {
        static bool _done;

        public static void FireOnAppInit()
        {
            if (_done)
                return;
            _done = true;
            if (BaseApp.simpleEffect == null)
                BaseApp.simpleEffect = SimpleEffectManager.CreateInstance("_Simple Effect"); // as BaseApp's start
            // GameBase's modules (BaseMM) and PluginMM's Controls exist before the start: in the game GameBase runs first
            // and PluginLoaderControl (PluginMM.plugin_loader) runs the start
            if (BaseMM.sdk == null || PluginMM.plugin_loader == null)
                return;
            var it = PluginMM.FireOnAppInit();
            while (it.MoveNext()) { }
        }
    }
}
