/*
 * Panel base that acts when the component whose id equals the stored menu name is initialised: if
 * a tab id is pending, it selects that tab in the sender ToggleGroup, through SelectAndMoveTo when
 * _is_sel_move_to is set, and then blanks the request. Callers set sel_tab_name before
 * initialisation; menu name defaults to "menu_list".
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class MPanelSelTab : mygui2.MyPanel2
{
    string _menu_name;
	public string sel_tab_name = null;
    public string sel_sub_tab_name = null;
    protected bool _is_sel_move_to = false;

    // 资源名不在代码里的面板 (同 MyPanel2())
    protected MPanelSelTab()
        : base()
    {
        _menu_name = "menu_list";
    }

    /// <summary>
    /// Constructors that take only a path, or a path and menu name, pass use_local_res false and
    /// depth 3000 to the base.
    /// </summary>
    public MPanelSelTab(string res_path)
        : base(res_path, false, 3000)
	{
        _menu_name = "menu_list";
	}

    public MPanelSelTab(string res_path, string menu_name)
        : base(res_path, false, 3000)
    {
        _menu_name = menu_name;
    }

    public MPanelSelTab(string res_path, bool use_local_res, int depth)
        : base(res_path, use_local_res, depth)
    {
        _menu_name = "menu_list";
    }

    public MPanelSelTab(string res_path, bool use_local_res, int depth, string menu_name)
        : base(res_path, use_local_res, depth)
    {
        _menu_name = menu_name;
    }

	protected override void OnInitComp(string id)
	{
        if (id == _menu_name)
		{
            if (sel_tab_name != null)
            {
                if (_is_sel_move_to)
                    mygui_ext.SelectAndMoveTo(_cur_sender as ToggleGroup, sel_tab_name);
                else
                    (_cur_sender as ToggleGroup).SelectItemById(sel_tab_name);
                sel_tab_name = "";
            }
		}
	}
}
