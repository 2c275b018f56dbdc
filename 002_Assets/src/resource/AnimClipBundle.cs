using UnityEngine;

namespace resource
{
    /// <summary>
    /// 一个动作的资源: 动作文件名 -> AnimationClip
    /// </summary>
    public class AnimClipBundle : BaseBundle
    {
        DownloadItem _item;

        public AnimClipBundle(string config, bool is_fastest) : base(config, is_fastest, false)
        {
        }

        protected override bool CollectAllItems()
        {
            _item = AddDownload(_config);
            return true;
        }

        protected override Object OnBuild()
        {
            return _item.MainObj as AnimationClip;
        }
    }
}
