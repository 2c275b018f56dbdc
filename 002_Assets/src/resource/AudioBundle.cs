using UnityEngine;

namespace resource
{
    /// <summary>
    /// 一个声音的资源: 声音 id -> 资源名 "sound_id"
    /// </summary>
    public class AudioBundle : BaseBundle
    {
        DownloadItem _item;

        public AudioBundle(string config, bool is_fastest) : base(config, is_fastest, false)
        {
        }

        public static string GetResName(int sound_id)
        {
            return "sound_" + sound_id;
        }

        protected override bool CollectAllItems()
        {
            _item = AddDownload(_config);
            return true;
        }

        protected override Object OnBuild()
        {
            return _item.MainObj as AudioClip;
        }
    }
}
