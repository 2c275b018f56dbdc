/*
 * Runs a bar of menu icons whose entries are described by subclasses through a typed key T. The
 * constructor calls InitInfos, which must call InitMenu and then AddMenu for every slot, so
 * entries exist before the UI loads. OnInit binds each entry to its child button, and OnShow works
 * out visibility from the logic flag and an optional function gate. Visibility drives the layout
 * group, the highlight effect and the shared shake, and IconChangeEvent fires when any icon's
 * visibility flips. Effect, shake and logic flags can be changed at any time and trigger a redraw.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

namespace mainui
{
    internal abstract class MenuBar_Base<T> : UILogic
    {
        /// <summary>
        /// Backing delegate for IconChangeEvent, invoked by UpdateState only when at least one
        /// icon's visibility changed.
        /// </summary>
        private Action _icon_change_event;
        /// <summary>
        /// One entry per index returned by GetIndex. Every slot must be filled, because the loops
        /// below dereference each entry without a null check.
        /// </summary>
        private MenuInfo[] _menu_infos;
        /// <summary>
        /// Number of visible icons as of the last UpdateState. UpdateUI reads it to decide whether
        /// hidden items are also deactivated.
        /// </summary>
        private int _visible_count;
        public event Action IconChangeEvent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Action action2;
                // Lock-free subscribe: combine into a snapshot and publish with CompareExchange,
                // retrying if another thread replaced the delegate in between.
                Action handler = this._icon_change_event;
                do
                {
                    action2 = handler;
                    Action action3 = (Action) Delegate.Combine(action2, value);
                    handler = Interlocked.CompareExchange<Action>(ref this._icon_change_event, action3, action2);
                }
                while (handler != action2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                Action action2;
                // Same retry loop as add, but removing the handler from the snapshot.
                Action handler = this._icon_change_event;
                do
                {
                    action2 = handler;
                    Action action3 = (Action) Delegate.Remove(action2, value);
                    handler = Interlocked.CompareExchange<Action>(ref this._icon_change_event, action3, action2);
                }
                while (handler != action2);
            }
        }

        // 菜单信息在创建时就有 (界面未加载时也可设置菜单的逻辑开关)
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected MenuBar_Base()
        {
            this.InitInfos();
        }

        protected abstract void InitInfos();
        protected abstract int GetIndex(T type);
        protected abstract void OnClick(T type);
        protected abstract void OnUpdateUI();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInit()
        {
            this.BindInfos();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnShow()
        {
            this.UpdateState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnHide()
        {
            this.ClearEffect();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnUpdate()
        {
            base.OnUpdate();
            this.UpdateShake();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClick(string id)
        {
            // The string id is ignored. The clicked object is resolved to its entry through the
            // data BindInfos attached, and clicks on unbound objects do nothing.
            MenuInfo info = this.GetInfo(base._cur_sender.gameObject);
            if (info != null)
            {
                this.OnClick(info.type);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateState()
        {
            // Visibility is recomputed for all entries, but the event fires only on a real change.
            // Example: three entries with one newly gated closed give _visible_count 2 and raise
            // the event once.
            this._visible_count = 0;
            bool bNeedUpdate = false;
            MenuInfo[] menuInfos = this._menu_infos;
            for (int i = 0; i < menuInfos.Length; i++)
            {
                MenuInfo info = menuInfos[i];
                bool visible = CalculateIconVisible(info);
                if (visible != info.visible)
                {
                    info.visible = visible;
                    bNeedUpdate = true;
                }
                if (visible)
                {
                    this._visible_count++;
                }
            }
            // Called even when nothing changed, and UpdateUI itself returns early while the panel
            // is hidden. The count is therefore kept current even when nothing is drawn.
            this.UpdateUI();
            if (bNeedUpdate)
            {
                if (this._icon_change_event != null)
                {
                    this._icon_change_event();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateUI()
        {
            if (!base.Visible)
            {
                return;
            }
            // Assumes this GameObject carries the layout group, which shows and hides the item
            // objects.
            DampHorizontalOrVerticalLayoutGroup content = base.gameObject.GetComponent<DampHorizontalOrVerticalLayoutGroup>();
            MenuInfo[] menuInfos = this._menu_infos;
            for (int i = 0; i < menuInfos.Length; i++)
            {
                MenuInfo info = menuInfos[i];
                // GameObject
                if (info.visible)
                {
                    content.ShowItem(info.go);
                }
                else
                {
                    content.HideItem(info.go);
                    // When no icon is visible, hidden items are also deactivated outright, not
                    // only hidden through the layout group.
                    if (this._visible_count == 0)
                    {
                        info.go.SetActive(false);
                    }
                }
                // Effect
                if (info.visible && info.play_effect)
                {
                    // The effect is created lazily, once per visible highlighted icon, and kept in
                    // eft so later redraws do not stack duplicates.
                    if (info.eft == null)
                    {
                        info.eft = base.PlayEffect("ui_menu_effect", info.go, Vector2.zero, 0f, 10);
                    }
                }
                else
                {
                    if(info.eft != null)
                    {
                        info.eft.StopPlay();
                        info.eft = null;
                    }
                }
                // Shake
                if (info.visible && !info.play_shake)
                {
                    if(info.shake_rt != null)
                    {
                        // A visible icon that stops shaking is reset to an upright rotation so it
                        // does not freeze at a tilted angle.
                        info.shake_rt.localEulerAngles = Vector3.zero;
                    }
                }
            }
            this.UpdateShake();
            OnUpdateUI();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearEffect()
        {
            // Run on hide. Because eft is cleared, the next UpdateUI after showing recreates
            // effects for icons that still have play_effect set.
            foreach (MenuInfo info in _menu_infos)
            {
                if(info.eft != null)
                {
                    info.eft.StopPlay();
                    info.eft = null;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateShake()
        {
            // NaN marks the angle as not yet computed, so it is calculated at most once per call
            // and only if some icon is shaking. All shaking icons then share one angle and move in
            // step.
            float angle = float.NaN;
            foreach(MenuInfo info in _menu_infos)
            {
                if (!info.play_shake) continue;
                if (!info.visible) continue;
                if (float.IsNaN(angle))
                {
                    angle = MathUtils.GetShakeAngle(Time.time, 0.5f, 15f);
                }
                info.shake_rt.localEulerAngles = new Vector3(0, 0, angle);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void InitMenu(int count)
        {
            // The count must exceed every index GetIndex can return, or AddMenu throws
            // IndexOutOfRangeException.
            _menu_infos = new MenuInfo[count];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddMenu(T type, bool logic_open, int func_id = 0)
        {
            MenuInfo info = new MenuInfo
            {
                type = type,
                logic_open = logic_open,
                func_id = func_id,
            };
            int index = GetIndex(type);
            // A second AddMenu mapping to the same index replaces the earlier entry.
            _menu_infos[index] = info;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected MenuInfo GetInfo(T type)
        {
            int index = GetIndex(type);
            return _menu_infos[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected MenuInfo GetInfo(GameObject go)
        {
            // Returns null when the object has no attached data or the data is not a MenuInfo.
            return mygui_ext.GetData(go) as MenuInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BindInfos()
        {
            Transform parent = gameObject.transform;
            foreach (MenuInfo info in _menu_infos)
            {
                // The child name comes from the key's ToString, lowercased. A key printing as Bag
                // looks for a child named btn-bag.
                string nameInScene = "btn-" + info.type.ToString().ToLower();
                Transform tm = parent.FindChild(nameInScene);
                if (tm != null)
                {
                    info.go = tm.gameObject;
                    mygui_ext.SetData(info.go, info);
                    // Null if there is no "back" child or it is not a RectTransform.
                    info.shake_rt = tm.FindChild("back") as RectTransform;
                    continue;
                }
                // When the child is missing, the entry keeps a null go and is only logged.
                Log.LogError("CreateMenu failed, Name not found: {0}", nameInScene);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PlayShake(T type, bool play)
        {
            MenuInfo info = this.GetInfo(type);
            // Redraws only on a change. The Toggle variants always redraw. Shake and effect do not
            // affect visibility, so UpdateUI is enough here.
            if (info.play_shake != play)
            {
                info.play_shake = play;
                UpdateUI();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsPlayShake(T type)
        {
            MenuInfo info = this.GetInfo(type);
            return info.play_shake;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ToggleShake(T type)
        {
            MenuInfo info = this.GetInfo(type);
            info.play_shake = !info.play_shake;
            UpdateUI();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PlayEffect(T type, bool play)
        {
            MenuInfo info = this.GetInfo(type);
            if (info.play_effect != play)
            {
                info.play_effect = play;
                UpdateUI();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsPlayEffect(T type)
        {
            MenuInfo info = this.GetInfo(type);
            return info.play_effect;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ToggleEffect(T type)
        {
            MenuInfo info = this.GetInfo(type);
            info.play_effect = !info.play_effect;
            UpdateUI();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLogicOpen(T type, bool bOpen)
        {
            MenuInfo info = this.GetInfo(type);
            if (info.logic_open != bOpen)
            {
                info.logic_open = bOpen;
                // The logic flag feeds visibility, so this goes through UpdateState, which may
                // also raise IconChangeEvent.
                UpdateState();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsLogicOpen(T type)
        {
            MenuInfo info = this.GetInfo(type);
            return info.logic_open;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ToggleLogicOpen(T type)
        {
            MenuInfo info = this.GetInfo(type);
            info.logic_open = !info.logic_open;
            UpdateState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetIconVisible(T type)
        {
            return GetInfo(type).visible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GameObject GetIconGameObject(T type)
        {
            MenuInfo info = GetInfo(type);
            // Returns null when the logic flag is off, even if the button was bound. The function
            // gate is not checked here.
            if (!info.logic_open) return null;
            return info.go;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetVisibleIndex(GameObject go)
        {
            // Counts every child active in hierarchy, not only menu entries. With children A
            // active, B inactive and C active, asking for C gives 1. The result is -1 if go is not
            // an active child.
            Transform container = this.gameObject.transform;
            Transform target = go.transform;
            int visible_count = 0;
            int visible_index = -1;
            for (int i = 0; i < container.childCount; i++)
            {
                Transform tm = container.GetChild(i);
                if (!tm.gameObject.activeInHierarchy) continue;
                if (tm != target)
                {
                    visible_count++;
                    continue;
                }
                visible_index = visible_count;
                break;
            }
            return visible_index;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetVisibleCount()
        {
            // Stale until the next UpdateState, which runs on show or when a logic flag changes.
            return _visible_count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CalculateIconVisible(MenuInfo info)
        {
            if (!info.logic_open) return false;
            // A func_id of zero or less means no function gate, so only the logic flag decides.
            if(info.func_id > 0)
            {
                if (!PluginMM.func_open.IsFuncOpen(info.func_id)) return false;
            }
            return true;
        }

        /// <summary>
        /// Mutable per-icon record shared by reference between the array and the button's attached
        /// data, so edits through either path are seen by both.
        /// </summary>
        protected class MenuInfo
        {
            public T type;
            public bool visible;
            public bool logic_open;
            public int func_id;
            public bool play_effect;
            public bool play_shake;
            public GameObject go;
            public RectTransform shake_rt;
            public SimpleEffect eft;
        }
    }
}
