/*
 * Draws a temporary laser line between two points. The static factory creates a host object, adds
 * this behaviour, starts loading the prefab in the background and records the endpoints. Whichever
 * finishes last, the load or Show/Hide, calls CheckPlay, which starts the play or fade coroutine
 * on the shared Task once the prefab exists. Update ticks that Task every frame, and the fade ends
 * by destroying the host object.
 */
using UnityEngine;
using System.Collections;
using resource;

namespace scenario
{
    public class DeathLaserBehavior : MonoBehaviour
    {
        public bool used = false;
        private Task _task;

        private GameObject _go;
        private Vector3 _pos1;
        private Vector3 _pos2;
        private bool _visible;

        /// <summary>
        /// Sets a white colour whose alpha is rate; a rate of 0 also disables the renderer, so a
        /// fully faded line draws nothing.
        /// </summary>
        private static void SetLaserRate( object go, float rate )
        {
            LineRenderer lr = ((GameObject)go).GetComponent<LineRenderer>();
            if (lr != null)
            {
                Color c = new Color(1, 1, 1, rate);
                lr.SetColors(c, c);
                lr.enabled = rate > 0f;
            }
        }

        public static void CreateDeathLaser(Vector3 pos1, Vector3 pos2)
        {
            GameObject go = new GameObject("g_g_10");

            // Both endpoints are lifted 0.1 units in y before Show stores them.
            pos1.y += 0.1f;
            ObjData objdata = PluginMM.mainRole.GetMainRoleData();

            DeathLaserBehavior behavior = go.AddComponent<DeathLaserBehavior>();
            behavior.Init();
            pos2.y += 0.1f;
            behavior.Show(pos1, pos2);
        }

        public void Init()
        {
            _task = new Task(false);
            _task.Start(_LoadAndInit());
        }

        private IEnumerator _LoadAndInit()
        {
            PrefabBundle prefab_storage = BundleManager.GetBundle<resource.PrefabBundle>(PrefabBundle.GetResName("g_g_10"), false);
            // Polls once per frame until the bundle finishes loading.
            while (!prefab_storage.IsDone) // wait complete
                yield return null;
            GameObject prefab = prefab_storage.Build() as GameObject;
            if (prefab == null)
                yield break;
            prefab.transform.SetParent(transform, false);
            _go = prefab;
            _go.SetActive(true);
            // Keeps the line hidden until _Play sets alpha to 1.
            SetLaserRate(_go, 0f);

            // Handles Show or Hide having been called before the load finished.
            CheckPlay();
        }

        public void Show(Vector3 pos1, Vector3 pos2)
        {
            _pos1 = pos1;
            _pos2 = pos2;
            _visible = true;
            CheckPlay();
        }

        public void Hide()
        {
            _visible = false;
            CheckPlay();
        }

        private void CheckPlay()
        {
            bool loaded = _go != null;
            // Before the prefab loads, only the stored flag and positions change; _LoadAndInit
            // replays them later.
            if (!loaded)
                return;

            if (_visible)
                _task.Start(_Play());
            else
                _task.Start(_Hide());
        }

        private IEnumerator _Play()
        {
            LineRenderer lr = _go.GetComponent<LineRenderer>();
            lr.SetVertexCount(2);
            lr.SetPosition(0, _pos1);
            lr.SetPosition(1, _pos2);
            SetLaserRate(_go, 1f);


            float sec = (float)(TimeUtils.GetGameTimeMs() / 1000d % 3600d);
            float delta = sec - Time.time;

            yield return 2000;
            yield return Task.Call(_Hide());
        }

        private IEnumerator _Hide()
        {
            float a = 1;
            while (true)
            {
                // Alpha falls by 2 per second, so the fade lasts about half a second, about 30
                // frames at 60 fps.
                a -= (Time.deltaTime * 2);
                if (a < 0f)
                    a = 0f;
                SetLaserRate(_go, a);
                yield return null;
                // The zero check comes after the yield, so the alpha of 0 is applied before the
                // object is destroyed.
                if (a == 0f)
                    break;
            }
            Destroy(this.gameObject);
        }

        void Update()
        {
            // The Task runs only when ticked here, so without this its coroutines never advance.
            _task.Update();
        }
    }
}
