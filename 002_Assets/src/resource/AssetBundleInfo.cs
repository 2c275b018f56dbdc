/*
 * Wraps one Unity AssetBundle and caches what is loaded from it in three places: a main object,
 * the full array from LoadAll, and a name-keyed dictionary for single loads. Each loader fills its
 * cache lazily and marks results DontSave. Once AllObjs has been read, LoadObj searches only that
 * array. UnloadAB releases the bundle while the caches stay, and UnloadObjs destroys the cached
 * objects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace resource {
	public class AssetBundleInfo {
		string _name;
		AssetBundle _ab = null;
		/// <summary>
		/// Set only by UnloadAB, so the error log in AssertHasAB can tell a released bundle from
		/// one that was never given.
		/// </summary>
		bool _has_unload_ab = false;
		Object _main_obj = null;
		Object[] _obj_arr = null;
		Dictionary<string, Object> _obj_dict = null;
		
		public AssetBundleInfo(string name, AssetBundle ab) {
			_name = name;
			_ab = ab;
		}
		
		/// <summary>
		/// Reports only objects already cached, loading nothing; null dictionary entries from
		/// failed loads are passed on too.
		/// </summary>
		public void CollectResUse(ResUseInfo info) {
			if(_main_obj != null) {
				info.AddObj(_main_obj);
			}
			if(_obj_arr != null) {
				foreach(Object obj in _obj_arr) {
					info.AddObj(obj);
				}
			}
			if(_obj_dict != null) {
				foreach(KeyValuePair<string, Object> kv in _obj_dict) {
					info.AddObj(kv.Value);
				}
			}
		}
		
		public void DumpObjs(System.Text.StringBuilder sb, string prefix) {
			if(_main_obj != null) {
				sb.AppendFormat("{0}main_obj:{1}\n", prefix, _main_obj.name);
			}
			if(_obj_arr != null) {
				for(int i=0; i<_obj_arr.Length; i++) {
					Object obj = _obj_arr[i];
					if(obj != null) {
						sb.AppendFormat("{0}[{1}]:{2}\n", prefix, i, obj.name);
					}
				}
			}
			if(_obj_dict != null) {
				foreach(KeyValuePair<string, Object> kv in _obj_dict) {
					if(kv.Value != null) {
						sb.AppendFormat("{0}[{1}]:{2}\n", prefix, kv.Key, kv.Value.name);
					}
				}
			}
		}
		
		public bool HasAB {
			get {return _ab != null;}
		}
		
		public bool HasObj {
			get {return _main_obj != null || _obj_arr != null || _obj_dict != null;}
		}
		
		/// <summary>
		/// Falls back to an asset named "main" when mainAsset is null; a null result is not cached,
		/// so the next read tries the bundle again.
		/// </summary>
		public Object MainObj {
			get {
				if(_main_obj == null) {
					AssertHasAB("MainObj");
					_main_obj = _ab.mainAsset;
					if(_main_obj == null) {
						_main_obj = _ab.Load("main");
					}
					if(_main_obj != null) {
						SetHideFlags(_main_obj);
					}
				}
				return _main_obj;
			}
		}

		public Object LoadedMainObj {
			get {
				return _main_obj;
			}
		}

		public Object[] AllObjs {
			get {
				if(_obj_arr == null) {
					AssertHasAB("AllObjs");
					_obj_arr = _ab.LoadAll();
					foreach(Object obj in _obj_arr) {
						SetHideFlags(obj);
					}
				}
				return _obj_arr;
			}
		}
		
		/// <summary>
		/// For "main" the cached main object is returned only if already loaded; otherwise the name
		/// is looked up like any other.
		/// </summary>
		public Object LoadObj(string name) {
			if(name == "main") {
				if(_main_obj != null)
					return _main_obj;
			}
			if(_obj_arr != null) {
				foreach(Object obj in _obj_arr) {
					if(obj.name == name)
						return obj;
				}
				// After AllObjs, a name missing from the array gives null without touching the
				// bundle.
				return null;
			}
			if(_obj_dict == null)
				_obj_dict = new Dictionary<string, Object>();
			Object ret;
			if(!_obj_dict.TryGetValue(name, out ret)) {
				AssertHasAB(name);
				ret = _ab.Load(name);
				if(ret != null) {
					SetHideFlags(ret);
				}
				// Misses are stored as null too, so repeated lookups of an absent name do not
				// reload.
				_obj_dict.Add(name, ret);
			}
			return ret;
		}

		public void AddObj(string name, Object obj) {
			if(name == "main") {
				_main_obj = obj;
			} else {
				if(_obj_dict == null)
					_obj_dict = new Dictionary<string, Object>();
				// Dictionary.Add throws if the name is already cached.
				_obj_dict.Add(name, obj);
			}
			SetHideFlags(obj);
		}

		public AssetBundleRequest LoadAsync(string name, System.Type type) {
			AssertHasAB(name);
			AssetBundleRequest abr =  _ab.LoadAsync(name, type);
			if(abr == null) {
				Log.LogError("LoadAsync failed, name:{0}, type:{1}, _name:{2}", 
					name, type, _name);
			}
			return abr;
		}
		
		/// <summary>
		/// Only logs; it does not stop the caller from going on.
		/// </summary>
		void AssertHasAB(string name2) {
			if(_ab == null)
				Log.LogError("[REPORT]AssetHasAB failed!, _name:{0}, _has_unload_ab:{1}, name2:{2}", _name, _has_unload_ab, name2);
		}
		
		void SetHideFlags(Object obj) {
			obj.hideFlags = HideFlags.DontSave;
		}
		
		/// <summary>
		/// The cached objects stay in their fields after the bundle is released.
		/// </summary>
		public void UnloadAB(bool unload_all, bool check_time) {
			if(_ab == null)
				return;
			_ab.Unload(unload_all);
			_ab = null;
			_has_unload_ab = true;
		}
		
		public void UnloadObjs() {
			if(_main_obj != null) {
				UnloadObj(_main_obj);
				_main_obj = null;
			}
			if(_obj_arr != null) {
				foreach(Object obj in _obj_arr) {
					UnloadObj(obj);
				}
				_obj_arr = null;
			}
			if(_obj_dict != null) {
				foreach(KeyValuePair<string, Object> kv in _obj_dict) {
					UnloadObj(kv.Value);
				}
				_obj_dict = null;
			}
		}
		
		void UnloadObj(Object obj) {
			if(obj != null) {
				// Passing true allows destroying objects that are assets rather than scene
				// instances.
				UnityEngine.Object.DestroyImmediate(obj, true);
			}
		}
	}
}
