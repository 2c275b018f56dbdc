/*
 * Drives a row of currency displays inside a UI panel. OnInit looks up one child object per
 * MoneyType, named from the lowercased enum name, and records it both in _infos and on the object
 * itself. UpdateUI shows each item whose bit is set in the MoneyMask, writes the role's current
 * amount from getItemValue into its "Text" child, and hides the rest. OnShow subscribes UpdateUI
 * to the role model's change event and OnHide removes it, so amounts refresh while the bar is
 * visible. Clicks are mapped back to their MoneyItemInfo and routed by OnClickAdd to a recharge,
 * item-source, shop or strength panel.
 */
using System;
using System.Runtime.CompilerServices;
using mygui2;
using UnityEngine;

    /// <summary>
    /// Bar logic that can be built from a parent panel or from a bound object plus a mask; both
    /// paths bind before OnInit populates the items.
    /// </summary>
    class MoneyBarLogic : UILogic
    {
        /// <summary>
        /// Links one currency type to its UI object, so a click on that object can be traced back
        /// to the type.
        /// </summary>
        class MoneyItemInfo
        {
            public MoneyType type;
            public GameObject go;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public MoneyItemInfo()
            {
            }
        }

        /// <summary>
        /// Indexed by (int)MoneyType; a slot stays null when no matching child was found, and
        /// UpdateUI skips null slots.
        /// </summary>
        private MoneyItemInfo[] _infos = new MoneyItemInfo[(int)MoneyType.COUNT];
        /// <summary>
        /// Each bit position equals a MoneyType value; a set bit means that currency is shown.
        /// </summary>
        private MoneyMask _mask;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MoneyBarLogic()
        {
        }

        // 绑定到面板的 money_bar 子节点
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MoneyBarLogic(UILogic parent)
        {
            // Without a money_bar child nothing is bound, and _mask is left at its default, so
            // what shows depends on MoneyMask being set later.
            GameObject go = parent.FindChild("money_bar", false, false);
            if (go != null)
                Bind1(go);
        }

        // 绑定到 go, 显示 mask 中的货币 (第二个参数这个栏不用)
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MoneyBarLogic(GameObject go, bool flag, MoneyMask mask)
        {
            _mask = mask;
            if (go != null)
                Bind1(go);
        }

        public MoneyMask MoneyMask
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _mask; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Skipping an unchanged value avoids a needless refresh; any real change redraws
                // right away, though UpdateUI does nothing while hidden.
                if (_mask == value)
                    return;
                _mask = value;
                UpdateUI();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInit()
        {
            GameObject go;
            MoneyType mt;
            string name;

            #region reset
            // Tries types 0 to 12 in turn; a type with no matching child is skipped and leaves its
            // slot null.
            for (int i = 0; i < 13; i++)
            {
                mt = (MoneyType)i;
                name = mt.ToString().ToLower();
                // The child name is the lowercased enum name plus a fixed suffix, e.g.
                // MoneyType.Gold gives "gold" followed by that suffix.
                go = FindChild(name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(276318), false, false);
                if (go == null)
                    continue;
                MoneyItemInfo info = new MoneyItemInfo();
                info.type = mt;
                info.go = go;
                _infos[i] = info;
                // Storing info on the object is what lets OnClick recover the type from
                // _cur_sender.
                mygui_ext.SetData(go, info);
            }
            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnShow()
        {
            // Paired with the removal in OnHide so a hidden bar keeps no handler on the role
            // model. The immediate call applies any changes that UpdateUI ignored while the bar
            // was hidden.
            PluginMM.role.model.RoleChangeEvent += UpdateUI;
            UpdateUI();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnHide()
        {
            PluginMM.role.model.RoleChangeEvent -= UpdateUI;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClick(string id)
        {
            // An id passes only if it contains the marker after its first character: a result of
            // -1 (absent) or 0 (at the start) is ignored.
            if (id.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(155124)) <= 0)
                return;

            // Objects with no attached MoneyItemInfo, or attached data of another type, yield null
            // and the click is dropped.
            MoneyItemInfo info = mygui_ext.GetData(_cur_sender) as MoneyItemInfo;
            if (info == null)
                return;
            OnClickAdd(info.type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateUI()
        {
            if (!Visible)
                return;
            for (int i = 0; i < _infos.Length; i++)
            {
                MoneyItemInfo info = _infos[i];
                if (info == null)
                    continue;
                // The type's bit, e.g. type 2 gives mask 4, so the item shows only if bit 2 of
                // _mask is set.
                int mask = (1 << (int)info.type);
                bool show = ((mask & (int)_mask) != 0);
                GameObject go = info.go;
                if (show)
                {
                    // Score stays hidden, even when its bit is set, until the function-open check
                    // for 91 passes.
                    if (info.type == MoneyType.Score && !PluginMM.func_open.IsFuncOpen(91))
                    {
                        go.SetActive(false);
                        continue;
                    }
                    // activeSelf is checked first so that SetActive is only called when the state
                    // actually changes.
                    if (!go.activeSelf)
                        go.SetActive(true);
                    mygui_ext.SetText(go, "Text", getItemValue(info.type));
                }
                else
                {
                    if (go.activeSelf)
                        go.SetActive(false);
                    continue;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string getItemValue(MoneyType type)
        {
            entity.Character role;
            string ret;
            int current;

            role = PluginMM.role.model.role;
            // A type matched by none of the branches below returns this default string.
            ret = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(250946);

            current = 0;


            if (type == MoneyType.Gold)
            {
                current = PluginMM.role.model.role.gold;
                ret = current.ToString();
            }
            else if (type == MoneyType.BindGold)
            {
                current = PluginMM.role.model.role.game_gold;
                ret = current.ToString();
            }
            else if (type == MoneyType.Silver)
            {
                current = PluginMM.role.model.role.silver;
                ret = current.ToString();
            }
            else if (type == MoneyType.Honor)
            {
                current = PluginMM.role.model.role.honour;
                ret = current.ToString();
            }
            else if (type == MoneyType.Score)
            {
                current = PluginMM.role.model.role.invite_score;
                ret = current.ToString();
            }
            else if (type == MoneyType.JunGong)
            {
                current = PluginMM.role.model.role.contribute;
                ret = current.ToString();
            }
            else if (type == MoneyType.ShouHun)
            {
                current = PluginMM.role.model.role.shouhun;
                ret = current.ToString();
            }
            else if (type == MoneyType.LongJing)
            {
                current = PluginMM.role.model.role.dragonshard;
                ret = current.ToString();
            }
            else if (type == MoneyType.ZhanLi)
            {
                current = PluginMM.role.model.role.fight_capacity;
                ret = current.ToString();
            }
            else if (type == MoneyType.Naili)
            {
                // This is string concatenation, not addition: e.g. endurance 30 gives "30", then
                // the separator string, then "50". Enery and XingDongLi below follow the same
                // pattern with 150 and 10.
                ret = PluginMM.role.model.role.endurance + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(200122) + 50;
            }
            else if (type == MoneyType.Enery)
            {
                ret = PluginMM.role.model.role.vit + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(200122) + 150;
            }
            else if (type == MoneyType.Charge)
            {
                // Charge is derived rather than stored: e.g. gold 500 and game_gold 120 give
                // "380". It is the only branch that reads through the cached role local.
                current = role.gold - role.game_gold;
                ret = current.ToString();
            }
            else if (type == MoneyType.XingDongLi)
            {
                ret = PluginMM.role.model.role.action_power + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(200122) + 10;
            }

            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnClickAdd(MoneyType type)
        {
            // Logs the clicked type before dispatching, including for Score, which then does
            // nothing.
            Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(276332) + type);

            if (type == MoneyType.Gold)
            {
                // Gold, BindGold and Charge all go to the same target, GotoFunction(84, 0, 0).
                PluginMM.dailytask.GotoFunction(84, 0, 0);
                return;
            }
            if (type == MoneyType.BindGold)
            {
                PluginMM.dailytask.GotoFunction(84, 0, 0);
                return;
            }
            if (type == MoneyType.Silver)
            {
                // ShowItemGet is passed a fixed item id per currency; Honor, JunGong, ShouHun and
                // LongJing below follow the same pattern with their own ids.
                PluginMM.packageControl.ShowItemGet(89000002);
                return;
            }
            if (type == MoneyType.Honor)
            {
                PluginMM.packageControl.ShowItemGet(21010038);
                return;
            }
            if (type == MoneyType.Score)
            {
                return;
            }
            if (type == MoneyType.JunGong)
            {
                PluginMM.packageControl.ShowItemGet(21010011);
                return;
            }
            if (type == MoneyType.ShouHun)
            {
                PluginMM.packageControl.ShowItemGet(21010007);
                return;
            }
            if (type == MoneyType.LongJing)
            {
                PluginMM.packageControl.ShowItemGet(21010574);
                return;
            }
            if (type == MoneyType.ZhanLi)
            {
                PluginMM.strong.ShowStrongLevelPanel();
                return;
            }

            if (type == MoneyType.Naili)
            {
                Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(276366));
                // Naili and Enery both open their purchase panels with argument 1, each after
                // logging its own message.
                PluginMM.shop.ShowBuyNailiEnterPanel(1);
                return;
            }

            if (type == MoneyType.Enery)
            {
                Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(276344));
                PluginMM.shop.ShowBuyVitEnterPanel(1);
                return;
            }
            if (type == MoneyType.Charge)
            {
                PluginMM.dailytask.GotoFunction(84, 0, 0);
                return;
            }
            if (type == MoneyType.XingDongLi)
            {
                // XingDongLi opens its own shop entry, which takes no argument.
                PluginMM.shop.ShowByActionPower();
                return;
            }
        }
    }
