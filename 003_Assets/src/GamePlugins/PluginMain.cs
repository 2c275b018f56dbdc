/*
 * Plugin entry point whose Start logs its call, then passes control to PluginMM's plugin loader.
 */
using UnityEngine;
using UnityEngine.UI;

using GamePlugins;


namespace GamePlugins
{
    public class PluginMain : IGamePlugin
    {
        public void Start()
        {
            Log.LogGameState("PluginMain.Start");
            // Logging comes first, so the entry is recorded before the loader runs.
            PluginMM.plugin_loader.StartPlugin();
        }

        public void InitJit()
        {

        }
    }
}
