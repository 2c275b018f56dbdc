// Stand-in for the Unity engine (UI): ToggleGroup with this game's selection API (select by id = toggle name or by index,
// multi-select, locking, a remembered selection).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // whether a group remembers its selection across SaveSelection/RestoreSelection
    public enum SelectionSaveMode
    {
        None,
        ById,
        ByIndex,
    }

    [AddComponentMenu("UI/Toggle Group", 32), DisallowMultipleComponent]
    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] private bool m_AllowSwitchOff = false;
        [SerializeField] private bool m_AllowMultiSelect = false;

        private readonly List<Toggle> m_Toggles = new List<Toggle>();
        // the remembered selections of all groups (this game's ToggleGroup keeps them in one static map, which its
        // restart clears by name: mygui_ext.ClearToggleGroupSelection)
        private static Dictionary<ToggleGroup, List<string>> s_sel_map = new Dictionary<ToggleGroup, List<string>>();
        private List<string> m_Saved
        {
            get
            {
                List<string> saved;
                if (!s_sel_map.TryGetValue(this, out saved)) s_sel_map[this] = saved = new List<string>();
                return saved;
            }
        }

        public bool allowSwitchOff { get { return m_AllowSwitchOff; } set { m_AllowSwitchOff = value; } }
        public bool allowMultiSelect { get { return m_AllowMultiSelect; } set { m_AllowMultiSelect = value; } }
        // false: taps do not change the selection (code still can)
        public bool canChange = true;
        // lists select their first item when nothing is selected
        public bool selectDefault = true;
        public SelectionSaveMode saveMode = SelectionSaveMode.ById;
        public string id { get { return name; } }

        // a group that must always have a selected item
        public bool NeedSelectDefault { get { return selectDefault && !m_AllowSwitchOff && !m_AllowMultiSelect; } }

        protected ToggleGroup() { }

        private void ValidateToggleIsInGroup(Toggle toggle)
        {
            if (toggle == null || !m_Toggles.Contains(toggle))
                throw new System.ArgumentException(string.Format("Toggle {0} is not part of ToggleGroup {1}", toggle, this));
        }

        public void NotifyToggleOn(Toggle toggle)
        {
            ValidateToggleIsInGroup(toggle);
            if (m_AllowMultiSelect) return;
            foreach (var t in m_Toggles.ToArray())
            {
                if (t == toggle) continue;
                t.isOn = false;
            }
        }

        public void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }

        public void RegisterToggle(Toggle toggle)
        {
            if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle);
        }

        private static int HierarchyCompare(Toggle a, Toggle b)
        {
            if (a.transform.parent == b.transform.parent)
                return a.transform.GetSiblingIndex().CompareTo(b.transform.GetSiblingIndex());
            return string.CompareOrdinal(PathKey(a.transform), PathKey(b.transform));
        }

        private static string PathKey(Transform t)
        {
            var s = "";
            for (; t != null; t = t.parent) s = t.GetSiblingIndex().ToString("D5") + "/" + s;
            return s;
        }

        // the toggles of the group in hierarchy order
        public List<Toggle> GetAllToggles()
        {
            m_Toggles.RemoveAll(t => t == null);
            // the shown toggles below the group that have not woken yet are its own too (a view loaded hidden wakes its
            // panel first, whose show selects or reads a tab before the tabs' OnEnable)
            foreach (Toggle t in GetComponentsInChildren<Toggle>(false))
                if (t.group == this && t.enabled) RegisterToggle(t);
            var list = new List<Toggle>(m_Toggles);
            list.Sort(HierarchyCompare);
            return list;
        }

        public bool AnyTogglesOn()
        {
            foreach (var t in m_Toggles)
                if (t != null && t.isOn) return true;
            return false;
        }

        public IEnumerable<Toggle> ActiveToggles()
        {
            foreach (var t in GetAllToggles())
                if (t.isOn) yield return t;
        }

        public void SetAllTogglesOff()
        {
            bool old = m_AllowSwitchOff;
            m_AllowSwitchOff = true;
            foreach (var t in m_Toggles.ToArray())
                if (t != null) t.isOn = false;
            m_AllowSwitchOff = old;
        }

        public void SetAllTogglesOn()
        {
            foreach (var t in GetAllToggles())
                t.isOn = true;
        }

        public Toggle GetFirstSelected()
        {
            foreach (var t in GetAllToggles())
                if (t.isOn) return t;
            return null;
        }

        public Toggle GetSelectedItem() { return GetFirstSelected(); }

        public List<Toggle> GetSelectedItemList()
        {
            return new List<Toggle>(ActiveToggles());
        }

        public bool HasSelection() { return AnyTogglesOn(); }

        // id of the selected item: the name of its GameObject
        public string GetSelectedItemId()
        {
            var t = GetFirstSelected();
            return t != null ? t.name : null;
        }

        public int GetSelectedItemIndex()
        {
            var list = GetAllToggles();
            for (int i = 0; i < list.Count; i++)
                if (list[i].isOn) return i;
            return -1;
        }

        // the data (UIState.data) of the selected item
        public object GetSelectedItemData()
        {
            var t = GetFirstSelected();
            return t != null ? t.data : null;
        }

        public Toggle FindItemById(string id)
        {
            foreach (var t in GetAllToggles())
                if (t.name == id) return t;
            return null;
        }

        // selects the toggle whose GameObject is named id; false when there is none
        public bool SelectItemById(string id)
        {
            var t = FindItemById(id);
            if (t == null) return false;
            t.isOn = true;
            return true;
        }

        public bool SelectItemByIndex(int index)
        {
            var list = GetAllToggles();
            if (index < 0 || index >= list.Count) return false;
            list[index].isOn = true;
            return true;
        }

        // remembers the selected ids (when saveMode allows it)
        public void SaveSelection()
        {
            m_Saved.Clear();
            if (saveMode == SelectionSaveMode.None) return;
            var list = GetAllToggles();
            for (int i = 0; i < list.Count; i++)
                if (list[i].isOn) m_Saved.Add(saveMode == SelectionSaveMode.ByIndex ? i.ToString() : list[i].name);
        }

        // selects again what SaveSelection remembered (silently), or the first item when the group needs a selection
        public void RestoreSelection()
        {
            var list = GetAllToggles();
            bool any = false;
            if (saveMode != SelectionSaveMode.None)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    string key = saveMode == SelectionSaveMode.ByIndex ? i.ToString() : list[i].name;
                    if (m_Saved.Contains(key))
                    {
                        list[i].Set(true, false);   // the same selection again: no "Change" (a list redrawn from a Change handler)
                        any = true;
                    }
                }
            }
            if (!any && NeedSelectDefault && list.Count > 0 && !AnyTogglesOn())
                list[0].isOn = true;
        }
    }
}
