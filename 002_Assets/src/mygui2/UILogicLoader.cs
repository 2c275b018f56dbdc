/*
 * Loads the UI prefab for a bound UILogic while its GameObject is enabled and hands the built
 * object to the logic. Loading starts on whichever of Bind or OnEnable comes second, runs as a
 * coroutine on a reusable Task, and stops on disable. Disabling tells the logic to hide but keeps
 * the built object, so enabling again does not reload. Unload releases the object, and Unbind also
 * clears the binding so that another logic can be bound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using resource;
using Object = UnityEngine.Object;

namespace mygui2
{
    // 用于加载逻辑UI
    class UILogicLoader : MonoBehaviour
    {
        private UILogic _logic = null;
        private string _res_id;
        private bool _add_canvas;

        private bool _is_loaded = false;
        private UIBundle2 _bundle = null;
        private GameObject _go = null;

        private bool _enabled = false;
        private Task _task = null;

        private void OnEnable()
        {
            _enabled = true;
            if (_logic != null && !_is_loaded)
            {
                StartLoad();
            }
        }

        private void OnDisable()
        {
            _enabled = false;
            StopLoad();
            if (_logic != null)
            {
                _logic.OnLoader_Hide();
            }
        }

        private void OnLoad(UIBundle2 bundle, GameObject go)
        {
            if (_is_loaded) return;
            // A null build leaves _is_loaded false, so the next enable tries again.
            if (go == null) return;
            _is_loaded = true;
            _bundle = bundle;
            _go = go;
            _logic.OnLoader_Load(go);
        }

        // 绑定到ui逻辑代码
        public void Bind(UILogic logic, string res_id, bool add_canvas)
        {
            // One logic per loader: call Unbind before binding again.
            if (_logic != null) throw new Exception("already bind!");
            _logic = logic;
            _res_id = res_id;
            _add_canvas = add_canvas;

            if (_enabled)
            {
                StartLoad();
            }
        }

        public void Unbind()
        {
            StopLoad();
            Unload();
            _logic = null;
            _res_id = null;
            _add_canvas = false;
        }

        public void Unload()
        {
            StopLoad();
            if(_is_loaded)
            {
                _is_loaded = false;
                UIBundle2.Unload(_go);
                _bundle = null;
                _go = null;
            }
        }

        private void StartLoad()
        {
            if (_task == null) _task = new Task(true);
            _task.Start(_LoadDepends());
        }

        private void StopLoad()
        {
            if (_task != null)
            {
                _task.Stop();
            }
        }

        private IEnumerator _LoadDepends()
        {
            // Example: res_id UI/MainPanel.prefab gives the bundle name ui_mainpanel.
            string ui_name = "ui_" + Path.GetFileNameWithoutExtension(_res_id).ToLower();
            UIBundle2 bundle = BundleManager.GetBundle<UIBundle2>(ui_name, true);
            // Waits at least one frame, then until the bundle finishes, then until the frame's
            // time budget is free, and only then builds.
            yield return null;
            while (!bundle.IsDone)
            {
                yield return null;
            }
            while (FrameTime.IsFrameTimeout)
            {
                yield return null;
            }
            GameObject go = bundle.Build() as GameObject;
            OnLoad(bundle, go);
        }
    }
}
