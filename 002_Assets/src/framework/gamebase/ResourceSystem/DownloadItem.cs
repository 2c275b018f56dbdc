/*
 * Loads one resource file and keeps what it yields, either an asset bundle registered with
 * AssetBundleManager or the raw bytes. The constructor creates the LoadingProc coroutine and steps
 * it once. DownloadManager then calls UpdateLoading each frame until SetDone marks the item done,
 * and calls EndLoading to fire the queued callbacks. The file is read synchronously when the
 * config allows it; otherwise it is downloaded with WWWLoaderEx, retrying while CacheManager
 * accepts a cache error. Accessors such as Text and DynamicTexture convert the bytes lazily and
 * then drop them. MainObj and AllObjs release the bundle with a non-full unload once they have
 * been read.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace resource {

	public partial class DownloadItem : IProgress, IDump {
		
		public object data;
		public GetPreloadInfos GetPreloadInfos;
		
		/// <summary>
		/// Set by LoadingProc and cleared by ClearAll; the second constructor leaves it null, so
		/// accessors that dereference it need a loaded item.
		/// </summary>
		FileInfo _info;
		LoadingConfig _cfg = null;
		int _frame_create;
		bool _has_destroy = false;

		/// <summary>
		/// Taken from s_next_id when loading starts; it is the owner key passed to
		/// AssetBundleManager.Reuse, Add and Unload for this item.
		/// </summary>
		int _id;
		bool _has_load_file = false;
		IEnumerator _load_fn;

		int _bytes_loaded = 0;
		int _bytes_total = 0;
		int _frame_loaded = 0;

		public bool HasDestroy {
			get { return _has_destroy; }
		}

		public FileInfo info {
			get { return _info;}
		}

		public bool IsRemote {
			get { return _cfg == null || _cfg.is_remote;}
		}

		public void Dump(StringBuilder sb, string sp) {
			sb.AppendFormat("{0}DownloadItem", sp);
			if(_info != null) {
				sb.AppendFormat(", rel_pathname:{0}", _info.rel_pathname);
			}
			if(_cfg != null) {
				// The three digits after "async:" are sync-file (0 when loading synchronously),
				// async bundle creation, and preload present, so "async:110" means asynchronous
				// file, asynchronous bundle and no preload.
				sb.AppendFormat(", is_ab:{0}, async:{1}{2}{3}", _cfg.is_ab, (_cfg.load_file_sync? 0 : 1), (_cfg.load_ab_async? 1:0), _cfg.preload == null? 0:1);
			}
			sb.AppendFormat(", is_done:{0}", _is_done);
			if(_is_done) {
				// The load time is counted in frames between the start of LoadingProc and SetDone.
				sb.AppendFormat(", time_load:{0}", _frame_loaded - _frame_create);
			}
			if(_error != null) {
				sb.AppendFormat(", error:{0}", _error);
			}
			sb.Append("\n");
		}

		/// <summary>
		/// Marks the item destroyed so DownloadManager.GetDownload builds a new item instead of
		/// reusing this one. _cfg and _info are assigned together in LoadingProc, so _info is
		/// non-null inside the _cfg block. The bundle is released here with a full unload, unlike
		/// UnloadAssetbundle.
		/// </summary>
		public void ClearAll() {
			if(_cfg != null) {
				if(_ab != null) {
					AssetBundleManager.Unload(_info.rel_pathname, _id, true);
					_ab = null;
				}
				_loaded_text = null;
				_loaded_bytes = null;
				if(_info.is_dynamic_added) {
					AssetDestroyer.Destroy(_dynamic_added_tex);
					_dynamic_added_tex = null;
				}
			}
			_has_destroy = true;
			_cfg = null;
			_info = null;
			_load_fn = null;
			_callback = null;
		}

		/// <summary>
		/// An item that is not done always holds an enumerator, because the lost-name constructor
		/// finishes it at once. The enumerator is dropped as soon as the coroutine reports done.
		/// </summary>
		public void UpdateLoading() {
			if(!_is_done) {
				_load_fn.MoveNext();
				if(_is_done)
					_load_fn = null;
			}
		}

		/// <summary>
		/// Drops the pending requests so later SpeedUp calls no longer change their priority.
		/// Callback exceptions are logged and swallowed so one failing listener does not stop the
		/// manager loop, and the delegate is cleared so the callbacks fire once.
		/// </summary>
		internal void EndLoading() {
			_tmp_loader = null;
			_tmp_abcr = null;
			_tmp_abr = null;
			if(_callback != null) {
				try {
					_callback(this);
				} catch(Exception exec) {
                    Log.LogError("_SetComplete, callback error! name:{0}, error:{1}", RelPathname, exec.Message);
				}
				_callback = null;
			}
		}

		bool _is_speedup = false;
		/// <summary>
		/// Only the first call has an effect. LoadingProc reads the same config object, so the
		/// changes apply to steps it has not reached yet. The request that is running gets its
		/// priority raised, and the manager moves the item to the front of its queue.
		/// </summary>
		public void SpeedUp() {
			if(_is_speedup)
				return;
			_is_speedup = true;
			if(_cfg != null) {
				if(_cfg.support_file_sync) {
					_cfg.load_file_sync = true;
				}
				_cfg.load_ab_async = false;
				_cfg.preload = null;
			}
			SetPriority(_tmp_loader, _tmp_abcr, _tmp_abr);
			DownloadManager.Speedup(this);
		}

		void SetPriority(WWWLoaderEx loader, AssetBundleCreateRequest abrq, AssetBundleRequest abr) {
			if(loader != null)
				loader.Priority = _is_speedup? ThreadPriority.High : ThreadPriority.Normal;
			if(abrq != null)
				abrq.priority = _is_speedup ? 1 : 0;
			if(abr != null)
				abr.priority = _is_speedup ? 1 : 0;
		}

		public bool HasLoadFile {
			get { return _has_load_file; } 
		}

		/// <summary>
		/// Runs inside the constructor up to the first yield, so the download proper starts only
		/// when the manager grants a slot.
		/// </summary>
		IEnumerator LoadingProc(FileInfo info, bool is_fastest) {
		    if (info.lost_type == LostType.PreviewVer) //进度文件缺失，加载之
		    {
		        if (BaseAppLoader.pv_NeedLoad(info))
		        {
		            Log.LogInfo("file:{0} ext:{1} is lost", info.basename, info.ext);
		            yield return Task.Call(BaseAppLoader.pv_UpdateRes(info.pv, true));
		        }
		    }
		    // This check runs after the preview-version update step, so any lost type still set at
		    // that point fails the item.
		    if (info.lost_type != LostType.None) //文件缺失加载失败，退出
		    {
		        var mes = string.Format("{0}, lost_type:{1}, rel_pathname:{2}", info.lost_msg, info.lost_type, info.rel_pathname);
		        SetDone(mes);
				yield break;
			}
			_info = info;
			_cfg = FileManager.GetLoadConfig(info, is_fastest);
			_frame_create = Time.frameCount;
			_id = s_next_id++;
			_has_load_file = false;

			var cfg = _cfg;

			byte[] bytes = null;
			_bytes_loaded = 0;
			_bytes_total = info.size;
			// When a synchronous read returns bytes, no network request is made.
			if(cfg.load_file_sync) { //同步加载
				bytes = FileManager.ReadAllBytes(cfg.url, info.rel_pathname, true);
			}
			if(bytes == null) {
				// Yields before requesting so the network download starts only on a later
				// UpdateLoading, which the manager calls only when a remote slot is free.
				yield return null;
				while(true) {
					_bytes_loaded = 0;
					_bytes_total = info.size;
					WWWLoaderEx www = new WWWLoaderEx(cfg.url, info.size);
					SetPriority(_tmp_loader = www, null, null);
					while(!www.IsDone) {
						_bytes_loaded = (int)www.GetLoaded();
						yield return null;
					}
					// When CacheManager accepts the error report, the config is fetched again, and
					// its url may differ, and the download restarts with progress reset; otherwise
					// the item fails with the loader's error.
					if(www.HasError) {
						www.Dispose();
	                    if (CacheManager.ReportCacheError(info)) {
	                        cfg = _cfg = FileManager.GetLoadConfig(info, is_fastest);
	                        continue;
	                    } else {
	                        SetDone(www.Error);
	                        www = null;
	                        yield break;
	                    }
					}
					bytes = www.Bytes;
				    www.Dispose();
					www = null;
					break;
				}
			}

            CacheManager.UpdateToCache(info.rel_pathname, bytes);
			// Progress is replaced by the real byte count, so GetLoaded and GetTotal agree once
			// the file is in, even if info.size differed.
			_bytes_loaded = _bytes_total = bytes.Length;
			_has_load_file = true;

			if(cfg.is_ab) {
				// A bundle already registered for this path is reused, and no bytes are
				// decompressed or parsed.
				AssetBundleInfo ab = AssetBundleManager.Reuse(info.rel_pathname, _id);
				bool skip_create = ab != null;
				if(ab == null) {
					if(cfg.is_compress) {
						bytes = ZipUtils.Decompress2(bytes);
					}

					AssetBundle abundle = null;
					if(cfg.load_ab_async) {
						AssetBundleCreateRequest abr = AssetBundle.CreateFromMemory(bytes);
						if(abr == null) {
							SetDone("call AssetBundle.CreateFromMemory failed.");
							yield break;
						}
						SetPriority(null, _tmp_abcr = abr, null);
						while(!abr.isDone)
							yield return null;
						abundle = abr.assetBundle;
						// When async creation yields no bundle, immediate creation is tried up to
						// three times, one frame apart, before the item fails.
						if(abundle == null) {
						    int fail_count;
						    for (fail_count = 0; fail_count < 3; fail_count++)
						    {
						        abundle = AssetBundle.CreateFromMemoryImmediate(bytes); //has a try
						        if (abundle != null)
						            break;
						        yield return null;
						    }
						}
					}
					else {
						abundle = AssetBundle.CreateFromMemoryImmediate(bytes);
					}
					if(abundle != null) {
						ab = AssetBundleManager.Add(info.rel_pathname, _id, abundle);
					}
				}
				if(ab == null) {
					SetDone("ab is null.");
					yield break;
				}
				else {
					_ab = ab;
					// Resets the flag so UnloadAssetbundle can release this new bundle once.
					_has_unload_false = false;
					TryFreeAssetBundle();
				}
			}
			else {
				// Non-bundle files keep their bytes for Bytes, Text, DecodedBytes and
				// DynamicTexture.
				_loaded_bytes = bytes;
			}

			SetDone(null);
		}

		bool _is_done = false;
		bool _is_lost = false;
		string _error = null;
		
		/// <summary>
		/// A null error means success. The frame is recorded for the load-time figures in Dump and
		/// ToString.
		/// </summary>
		void SetDone(string error) {
			if(error != null) {
                Log.LogError("Set Done, error:{0}, rel_pathname:{1}", error, RelPathname);
            }
            _is_done = true;
			_error = error;
			_frame_loaded = Time.frameCount;
		}

		ItemLoadedCallback _callback; 
		/// <summary>
		/// On a finished item the callback runs at once and is not stored; otherwise it is added to
		/// the multicast delegate that EndLoading invokes.
		/// </summary>
		public void SetCallback(ItemLoadedCallback cb) {
			if(IsDone) {
				cb(this);
			}
			else {
				_callback += cb;
			}
		}

		AssetBundleInfo _ab = null;
		bool _has_unload_false = false;
		void TryFreeAssetBundle() {
			string temp = _info.rel_pathname;
			if(temp.EndsWith(".ab"))
				return;
			var main_obj = MainObj;
		}
		
		public override string ToString() {
			string s = string.Format("DownloadItem, name:{0}, is_done:{1}", _info != null? _info.rel_pathname : null, _is_done);
			if(_cfg != null) {
				s += string.Format(", load_time:{0}, sync:{1}{2}{3}, _is_speedup:{4}, ab:{5}, url:{6}", _frame_loaded - _frame_create, _cfg.load_file_sync? 0 : 1, _cfg.load_ab_async? 1:0, _cfg.preload == null? 0:1, _is_speedup, _ab != null && _ab.HasAB, _cfg.url);
			}
			return s;
		}

		public float GetLoaded() {
			return _bytes_loaded;
		}

		public float GetTotal() {
			return _bytes_total;
		}

		public string BaseName {
			get { return _info != null? _info.basename : null;}
		}

		public string RelPathname{
			get { return _info != null? _info.rel_pathname : null;}
		}
		public string Url {
			get {return _cfg != null? _cfg.url : null;}
		}

		public bool IsDone {
			get {return _is_done;}
		}

		public bool IsLost {
			get {return _is_lost;}
		}

		public bool HasError {
			get { return _error != null; }
		}
		public string Error {
			get { return _error; }
		}

		public bool IsDynamicAdded {
			get { return _info.is_dynamic_added; }
		}
		public bool IsAssetBundle {
			get { return _cfg != null && _cfg.is_ab; }
		}
		/// <summary>
		/// Runs at most once per bundle and unloads without the full flag, so objects already
		/// loaded from the bundle are left to the caller.
		/// </summary>
		public void UnloadAssetbundle() {
			if(_ab != null && !_has_unload_false) {
				_has_unload_false = true;
				if(_info != null)
					AssetBundleManager.Unload(_info.rel_pathname, _id, false);
			}
		}
		
		Texture2D _dynamic_added_tex = null;
		/// <summary>
		/// The first read decodes the stored bytes into a texture; LoadImage replaces the 2x2
		/// placeholder size. It then drops the bytes, so Bytes and Text return null afterwards.
		/// </summary>
		public Texture2D DynamicTexture {
			get {
				if(_dynamic_added_tex == null) {
					if(_loaded_bytes != null && _info.is_dynamic_added) {
						Texture2D tex = _dynamic_added_tex = new Texture2D(2, 2);
						tex.LoadImage(_loaded_bytes);
						_loaded_bytes = null;
					}
				}
				return _dynamic_added_tex;
			}
		}
		
		/// <summary>
		/// Reading this property also calls UnloadAssetbundle.
		/// </summary>
		public Object MainObj {
			get {
				if(_ab == null)
					return null;
				Object obj = _ab.MainObj;
				UnloadAssetbundle();
				return obj;
			}
		}

		public Object LoadedMainObj {
			get { return _ab.LoadedMainObj;}
		}		

		/// <summary>
		/// Returns true only on the first call and only when the main object is a GameObject. The
		/// template is deactivated, and ClearByMask is applied when the mask is non-zero.
		/// </summary>
		public bool InitMainGo(uint clear_mask) {
			if(_has_init_main_go) {
				return false;
			}
			_has_init_main_go = true;
			GameObject tpl = LoadedMainObj as GameObject;
			if(tpl == null) {
                Log.LogError("InitMainGo, no main_go, name:{0}", BaseName);
                return false;
			}
			else {
				tpl.SetActive(false);
				if(clear_mask != 0)
					GameObjectUtils.ClearByMask(tpl, clear_mask);
				return true;
			}
		}

		public Object[] AllObjs {
			get {
				Object[] ret = _ab.AllObjs;
				UnloadAssetbundle();
				return ret;
			}
		}

		public Object LoadObj(string name) {
			Object ret = _ab.LoadObj(name);
			return ret;
		}

		string _loaded_text = null;
		/// <summary>
		/// The string is decoded from UTF-8 once and cached. The bytes are released, so Bytes and
		/// DynamicTexture have nothing left after Text is read.
		/// </summary>
		public string Text {
			get {
				if(_loaded_text == null) {
					if(_loaded_bytes != null) {
						_loaded_text = Encoding.UTF8.GetString(_loaded_bytes);
						_loaded_bytes = null;
					}
				}
				return _loaded_text;
			}
		}

		byte[] _loaded_bytes = null;
		public byte[] Bytes{
			get { return _loaded_bytes; }
		}

		byte[] _decoded_bytes = null;
		/// <summary>
		/// Decompressed once and cached; unlike Text, this keeps _loaded_bytes.
		/// </summary>
		public byte[] DecodedBytes {
			get {
				if(_decoded_bytes == null)
					_decoded_bytes = ZipUtils.DecompressFast(_loaded_bytes);
				return _decoded_bytes;
			}
		}

		public void CollectResUse(ResUseInfo info) {
			if(_ab != null) {
				_ab.CollectResUse(info);
			}
		}

		static int s_next_id = 1;

		bool _has_init_main_go = false;
		
		WWWLoaderEx _tmp_loader = null;
		AssetBundleCreateRequest _tmp_abcr = null;
		AssetBundleRequest _tmp_abr = null;
		/// <summary>
		/// Builds an item that is already done, flagged lost, and carries an error naming the
		/// missing resource.
		/// </summary>
		public DownloadItem(string name) {
			SetDone("lost! name=" + name);
			_is_lost = true;
		}
		public DownloadItem(FileInfo info, bool is_fastest) {
			_load_fn = LoadingProc(info, is_fastest);
			_load_fn.MoveNext();
		}
		~DownloadItem() {
			ClearAll();
		}
	}
}
