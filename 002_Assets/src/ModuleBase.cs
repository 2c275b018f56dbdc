/*
 * Registers every constructed module in static ModuleList, in construction order, and in
 * ModuleMap, keyed by concrete runtime type, and gives subclasses lifecycle hooks that do nothing
 * by default. Control and Model link each other by reflection. A Control with a field named model
 * creates that model type, and the model's constructor then reads the already-registered Control
 * back from ModuleMap into its own control field. Control also has helpers that lazily create,
 * show and hide panels held in ref fields.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

public abstract class ModuleBase
{
    public static List<ModuleBase> ModuleList = new List<ModuleBase>();
    public static Dictionary<Type, ModuleBase> ModuleMap = new Dictionary<Type, ModuleBase>();

    public ModuleBase()
    {
        // The key is the runtime subclass type, so ModuleMap holds one instance per concrete
        // module class.
        Type type = GetType();
        if (ModuleMap.ContainsKey(type))
        {
            Log.LogError("key exist! key:{0}", type);
        }

        ModuleList.Add(this);
        ModuleMap.Add(type, this);
    }

    public virtual void OnAppInit() { }
    public virtual void OnRestart() { }
    public virtual void OnPrepFirstEnterScene() { }
    public virtual void OnPostFirstEnterScene() { }
    public virtual void OnDayChange() { }
    public virtual void OnClearTmpData() { }
}

public abstract class Control : ModuleBase
{
    public Control() : base()
    {
        // base() has already registered this Control, so the Model constructor run by
        // CreateInstance below can find it in ModuleMap.
        FieldInfo field_model = GetType().GetField("model", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        if (field_model != null)
        {
            object model = System.Activator.CreateInstance(field_model.FieldType);
            field_model.SetValue(this, model);
        }
    }

    protected void ShowPanel<T>(ref T panel, bool bShow = true) where T : mygui2.IShow, new()
    {
        if (bShow)
        {
            if (panel == null)
            {
                panel = new T();
            }
            // Each show through here clears a tab panel's selected tab and sub-tab names.
            if (panel is MPanelSelTab)
            {
                var p = panel as MPanelSelTab;
                p.sel_tab_name = "";
                p.sel_sub_tab_name = "";
            }
            panel.Show();
        }
        else
        {
            if (panel != null)
            {
                panel.Hide();
            }
        }
    }

    protected void ShowPanelIfHide<T>(ref T panel) where T : mygui2.IShow, new()
    {
        // A panel that is already visible is skipped, so that reset does not happen.
        if (panel != null && panel.IsShow) return;
        ShowPanel(ref panel);
    }

    protected void HidePanels(params mygui2.IShow[] panels)
    {
        foreach (var panel in panels)
        {
            if (panel != null) panel.Hide();
        }
    }

    protected void PlayHide(mygui2.MyPanel2 p)
    {
        if (p != null) p.PlayHide();
    }
}

public abstract class Model : ModuleBase
{
    public Model() : base()
    {
        FieldInfo field_control = GetType().GetField("control", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        if (field_control != null)
        {
            // The indexer needs the control to be registered already. This holds when the model is
            // created from the Control constructor, and the field's declared type must match the
            // control's concrete type.
            ModuleBase control = ModuleBase.ModuleMap[field_control.FieldType];
            field_control.SetValue(this, control);
        }
    }
}
