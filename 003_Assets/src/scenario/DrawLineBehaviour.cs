/*
 * Draws a two-point line from an ObjBehaviour's head to the hit position of its attack target.
 * Init stores the object and starts a coroutine on a Task that loads a prefab bundle, parents the
 * built object here and keeps its LineRenderer. LateUpdate advances that task each frame, then
 * shows or hides the line. Init must run before LateUpdate, because _task is only created there.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace scenario
{
    public class DrawLineBehaviour : MonoBehaviour
    {
        private ObjBehaviour _obj;
        private Task _task;
        private LineRenderer _lr;
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(ObjBehaviour obj)
        {
            _obj = obj;
            _task = new Task(false);

            _task.Start(_LoadAndInit());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerator _LoadAndInit()
        {
            string resName = resource.PrefabBundle.GetResName(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(526366));
            var bundle = resource.BundleManager.GetBundle<resource.PrefabBundle>(resName, false);
            // Waits one frame per poll until the bundle has loaded.
            while (!bundle.IsDone)
                yield return null;

            GameObject go = bundle.Build() as GameObject;
            // If the build gives no GameObject, _lr stays null and LateUpdate keeps returning
            // early.
            if (go == null)
                yield break;

            Transform trans = go.transform;
            trans.SetParent(this.transform, false);
            go.SetActive(true);
            _lr = go.GetComponent<LineRenderer>();
            // Vertex 0 is the attacker end and vertex 1 the target end.
            _lr.SetVertexCount(2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void LateUpdate()
        {
            // The loading coroutine only advances here, once per LateUpdate.
            _task.Update();
            if (_lr == null)
                return;

            Vector3 p1;
            Vector3 p2;
            if (GetLineInfo(_obj, out p1, out p2))
            {
                _lr.enabled = true;
                _lr.SetPosition(0, p1);
                _lr.SetPosition(1, p2);
            }
            else
            {
                _lr.enabled = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool GetLineInfo(object obj, out Vector3 p1, out Vector3 p2)
        {
            bool ret = false;
            p1 = p2 = Vector3.zero;
            // Casting to UnityEngine.Object uses Unity's equality, so a destroyed object also
            // counts as null.
            if ((UnityEngine.Object)obj == null)
                return ret;

            ObjBehaviour attkObj = (ObjBehaviour)obj;
            if (attkObj.IsDead) return ret;
            ObjBehaviour target = attkObj.AttackTarget;
            if (target == null || target.IsDead)
                return ret;

            p1 = attkObj.HeadPos;
            // Scales the world y, not an offset: a head at y = 2.0 starts the line at 1.8.
            p1.y = p1.y * 0.9f;
            p2 = target.OnHitPos;

            ret = true;
            return ret;
        }
    }
}
