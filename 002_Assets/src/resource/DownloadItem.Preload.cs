using UnityEngine;

namespace resource {

	// 预加载 (PreloadResPack) 用到的状态与异步读取
	public partial class DownloadItem {

		// 预加载的资源: 加载完后保留 assetbundle, 之后按名字异步读取其中的对象
		public bool preloadBundle;

		public ResLoadState Status {
			get {
				if (_has_destroy) return ResLoadState.None;
				if (!_is_done) return ResLoadState.Downloading;
				return _error == null ? ResLoadState.Loaded : ResLoadState.Error;
			}
		}

		// 确保在下载队列中 (已完成时直接回调)
		public void BeginLoad(ItemLoadedCallback cb) {
			if (cb != null)
				SetCallback(cb);
			if (!_is_done && _info != null)
				DownloadManager.GetDownload(_info.rel_pathname, _is_speedup);
		}

		public AssetBundleRequest BeginLoadObjAsync(string name) {
			if (_ab == null || !_ab.HasAB)
				return null;
			return _ab.LoadAsync(name, typeof(Object));
		}
	}
}
