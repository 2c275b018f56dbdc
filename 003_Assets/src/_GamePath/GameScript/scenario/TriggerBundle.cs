/*
 * Loads a scene's trigger script asynchronously, expands its include rows, puts the shared default
 * triggers in front, and compiles the result into a TriggerAssembly plus one TriggerRunner per
 * Trigger or Element block. Callers construct it with a scene, call StartLoad once, then poll
 * IsDone and check HasError or HasScript before reading Asm or RunnerList. _Load drives the work
 * as a coroutine that calls _LoadTriggerCSV, which loads included files recursively, and every
 * path through _Load ends in SetDone. The rows of default.csv are cached in a static list shared
 * by all bundles until DebugClearShareTriggers resets it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace scenario
{
	public class TriggerBundle
	{
	    /// <summary>
	    /// Load state only moves forward: TB_NONE becomes TB_LOADING in StartLoad, then TB_DONE in
	    /// SetDone.
	    /// </summary>
	    private const int TB_NONE = 0;

	    private const int TB_LOADING = 1;

	    private const int TB_DONE = 2;

	    /// <summary>
	    /// Rows of default.csv, loaded by the first bundle that needs them and reused by each later
	    /// one; an empty list if that file could not be read.
	    /// </summary>
	    private static List<TriggerBase> _share_list;

	    private entity.SceneBase _sbase;

	    private string _fname;

	    private int _load_state;

	    private string _error;

	    private TriggerAssembly _asm;

	    private ArrayListT<TriggerRunner> _list;

	    // 场景的触发器脚本: script/trigger/<trigger_id>.csv, 没有配置 trigger_id 的场景不加载
	    public TriggerBundle(entity.SceneBase sbase)
	    {
	        this._sbase = sbase;
	        if (sbase != null && sbase.trigger_id != 0)
	            this._fname = string.Format("script/trigger/{0}.csv", sbase.trigger_id);
	    }

	    public string FileName
	    {
	        get
	        {
	            return this._fname;
	        }
	    }

        public bool IsDone
        {
            get
            {
                return this._load_state == TriggerBundle.TB_DONE;
            }
        }

        public bool HasError
        {
            get
            {
                return this._error != null;
            }
        }

        public bool HasScript
        {
            get
            {
                return this._asm != null;
            }
        }

        internal TriggerAssembly Asm
        {
            get
            {
                return this._asm;
            }
        }

        internal TriggerRunner[] RunnerList
        {
            get
            {
                // Null until a load has compiled without throwing.
                return (this._list == null) ? null : this._list.Array;
            }
        }

        public override string ToString()
		{
            return string.Format("TriggerBundle[{0}]", this._fname);
        }

        public void CollectDepends(SceneResPack pack)
        {
            // Does nothing before the runners are built.
            if (this._list != null)
            {
	            TriggerRunner[] array = this._list.Array;
	            for (int i = 0; i < array.Length; i++)
                {
		            TriggerRunner triggerRunner = array[i];
                    triggerRunner.CollectDepends(pack);
	            }
            }
        }

        public void StartLoad()
        {
            // Repeated calls are ignored, so a bundle starts loading at most once.
            if (this._load_state != TriggerBundle.TB_NONE)
            {
	            return;
            }
            this._load_state = TriggerBundle.TB_LOADING;
            Task.Run(this._Load());
        }

        public IEnumerator _Load()
        {
            // A scene without a trigger_id finishes with no error and no assembly, so HasScript
            // stays false.
            if (this._fname == null)
            {
                this.SetDone(null);
                yield break;
            }
            OutObj<List<TriggerBase>> ret = new OutObj<List<TriggerBase>>();
            yield return Task.Call(this._LoadTriggerCSV(this._fname, ret));
            List<TriggerBase> list = ret.obj;
            if (list == null)
            {
                this.SetDone(string.Format("missing bundle file:{0}\nPlease ReImport All!", this._fname));
                yield break;
            }
            if (TriggerBundle._share_list == null)
            {
                ret = new OutObj<List<TriggerBase>>();
                yield return Task.Call(this._LoadTriggerCSV("script/trigger/default.csv", ret));
                TriggerBundle._share_list = ret.obj;
                if (TriggerBundle._share_list == null)
                {
                    TriggerBundle._share_list = new List<TriggerBase>();
                }
            }
            // The shared rows go first, so they come before the scene's own rows in the compiled
            // list.
            list.InsertRange(0, TriggerBundle._share_list);
            try
            {
                this._asm = new TriggerCompiler().Build(list);
                this._list = new ArrayListT<TriggerRunner>();
                for (int i = 0; i < this._asm.tri_list.Count; i++)
                {
                    TriggerBlock triggerBlock = this._asm.tri_list[i];
                    // Only Trigger and Element blocks get runners, each created without a
                    // TriggerManager.
                    if (triggerBlock.type == TriggerCommand.Trigger || triggerBlock.type == TriggerCommand.Element)
                    {
                        TriggerRunner triggerRunner = new TriggerRunner((TriggerManager)null, triggerBlock);
                        this._list.Add(triggerRunner);
                    }
                }
                this.SetDone(null);
            }
            catch (Exception ex)
            {
                // A compile exception ends the load as done with an error message instead of
                // propagating.
                string text = string.Format("load failed {0}: {1}", this._fname, ex);
                this.SetDone(text);
            }
        }

        private IEnumerator _LoadTriggerCSV(string name, OutObj<List<TriggerBase>> ret)
        {
            // Polls the download once per frame; on a download error ret.obj stays null, which
            // _Load reports as a missing file.
            resource.DownloadItem item = resource.DownloadManager.GetDownload(name, true);
            while (!item.IsDone)
            {
                yield return null;
            }
            if (item.HasError)
            {
                yield break;
            }
            List<TriggerBase> list = null;
            try
            {
                string text = ZipUtils.Decompress(item.DecodedBytes, Encoding.UTF8);
                list = CSV.Deserialize<TriggerBase>(text);
                TriggerBundle.TrimSpaces(list);
            }
            catch (Exception ex)
            {
                // A parse failure leaves list null, so the loop below is skipped and null is
                // returned.
                Log.LogError("csv error: " + ex);
            }
            for (int i = 0; list != null && i < list.Count; i++)
            {
                TriggerBase triggerBase = list[i];
                string cmdType = triggerBase.cmd_type;
                string cmd = triggerBase.cmd;
                // An exact include row is replaced in place by the rows of cmd plus .csv, loaded
                // recursively so nested includes are already expanded; for example [A, include x,
                // B] with x giving [X1, X2] becomes [A, X1, X2, B], and i-- makes X1 the next row
                // checked. If the file is missing, the row is just dropped.
                if (cmdType == "include")
                {
                    string includeName = cmd + ".csv";
                    OutObj<List<TriggerBase>> included = new OutObj<List<TriggerBase>>();
                    yield return Task.Call(this._LoadTriggerCSV(includeName, included));
                    List<TriggerBase> includedList = included.obj;
                    if (includedList == null)
                    {
                        Log.LogError("include file not found: {0}", includeName);
                    }
                    else
                    {
                        list.InsertRange(i + 1, includedList);
                    }
                    list.RemoveAt(i);
                    i--;
                }
                else if (string.IsNullOrEmpty(cmdType) || cmdType.StartsWith("include"))
                {
                    list.RemoveAt(i);
                    i--;
                }
            }
            ret.obj = list;
        }

        internal static void TrimSpaces(List<TriggerBase> list)
        {
            using (List<TriggerBase>.Enumerator enumerator = list.GetEnumerator())
            {
	            while (enumerator.MoveNext())
                {
                    TriggerBase triggerBase = enumerator.Current;
                    if (triggerBase.cmd_type != null)
                    {
		                // TrimStart with an empty char array removes leading whitespace, so an
		                // indented include row still matches the exact check.
		                triggerBase.cmd_type = triggerBase.cmd_type.TrimStart(new char[0]);
	                }
	            }
	        }
        }

        private void SetDone(string error)
        {
            // A null error marks success; any other value is kept for HasError and logged.
            this._load_state = TriggerBundle.TB_DONE;
            this._error = error;
            if (error != null)
            {
                Log.LogError(error);
            }
        }

        private static string GetScriptNameByScene(object sbase)
        {
            // Builds the same path as the constructor, but returns it only when FileManager has
            // info for that file, and null otherwise.
            string text = "script/trigger/" + ((entity.SceneBase)sbase).trigger_id + ".csv";
	        if (resource.FileManager.HasFileInfo(text))
            {
	            return text;
	        }
            return null;
        }

        public static void DebugClearShareTriggers()
        {
            // Makes the next load read default.csv again.
            TriggerBundle._share_list = null;
        }
    }
}
