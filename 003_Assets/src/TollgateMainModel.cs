/*
 * Stores a control reference and a DefaultSelLogicName string for other code to read and set.
 */
using UnityEngine;

class TollgateMainModel : Model
{
    public TollgateMainControl control;

    string _default_sel_logic_name;
    public string DefaultSelLogicName
    {
        get { return _default_sel_logic_name; }
        set { _default_sel_logic_name = value; }
    }

    /// <summary>
    /// Empty override, so the name stays null until some caller assigns it.
    /// </summary>
    public override void OnAppInit()
    {
    }
}
