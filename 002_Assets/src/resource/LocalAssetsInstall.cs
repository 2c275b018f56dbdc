/*
 * Tracks an install of bundled local assets into the cache directory and reports its progress as
 * file counts through GetLoaded and GetTotal. Install only resets the counters to 0 of 1 and then
 * finishes. _Install_Ios first clears the cache. It then copies each listed file found under the
 * streaming assets local_assets folder to the same relative path under the cache asset path. It
 * writes one file-list line per copied file, saves that list, and then sets InstallOk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace resource
{
    class LocalAssetsInstall : IProgress
    {
        int _total;
        int _current;
        bool _done;

        public bool InstallOk
        {
            get { return _done; }
        }

        public IEnumerator Install(Dictionary<string, FileInfo> flist_data)
        {
            Log.LogGameState("LocalAssetsInstall.Install");
            _current = 0;
            _total = 1;

            yield break;
        }

        void SaveFileList(string text)
        {
            string fname = CacheManager.GetLocalFilelistName();
            File.WriteAllText(fname, text);
        }

        // Application.streamingAssetsPath 在 safari上简单粗暴不可写
        // 只能程序lib中带上资源并读取
        // 网页版的从/local_assets/ 走ab下载
        IEnumerator _Install_Ios(Dictionary<string, FileInfo> flist_data)
        {
            _current = 0;
            _total = flist_data.Count;

            Log.LogGameState("_Install_Ios, total:{0}", _total);
            CacheManager.ClearCache();
            StringBuilder sb = new StringBuilder();
            string asset_dir = Application.streamingAssetsPath + "/local_assets/";
            string record_dir = CacheManager.GetAssetPath();
            // Every listed entry advances _current, including skipped ones, so progress always
            // reaches _total.
            foreach (var fileinfo in flist_data.Values)
            {
                string name = fileinfo.rel_pathname;
                string old_name = asset_dir + name;
                string new_name = record_dir + name;
                // Files absent from streaming assets are not copied and get no line in the saved
                // list.
                if(File.Exists(old_name)){
                    sb.Append(FileListUtils.FormatLine(name, fileinfo.version_str, fileinfo.size));
                    CacheManager.CheckDirectory(new_name);
                    File.Copy(old_name, new_name);
                }
                _current++;
                // Yields one frame per 100 files to spread the copying over frames; with 250 files
                // it yields after the 100th and 200th, then once more at the end.
                if (_current % 100 == 0)
                    yield return null;
            }
            // The list is saved only after the loop, and _done is set only after the list is
            // saved.
            SaveFileList(sb.ToString());
            _done = true;
            yield return null;
        }

        public float GetLoaded()
        {
            return _current;
        }

        public float GetTotal()
        {
            return _total;
        }
    }
}
