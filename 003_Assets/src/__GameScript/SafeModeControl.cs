/*
 * Connects the safe-mode model to the clear-redname dialog and to scene changes. OnAppInit
 * subscribes to model updates and scene entry. Entering a scene asks the server for safe-mode info
 * when the scene's sort id is 1 or 2. The dialog takes its item count and redname from the package
 * and safe-mode models, and confirming it sends the chosen value to the server.
 */
using mygui2;
using entity;

class SafeModeControl : Control
{
    public SafeModeModel model;

    private SafeDictionary<int, EquipBase> _db_equip_map;
	
	private const int _clear_redname_item_id = 21010015;

    private SafeModeSetPanel _safe_mode_set_panel;

    private CommonNumberInputPanel _clear_redname_panel;

    public override void OnAppInit()
    {
        model.SafeModeUpdateEvent += SafeModeUpdateEvent;

        _db_equip_map = DB.EquipBaseMap;

		PluginMM.scene.EnterSceneEvent += EnterSceneEvent;
    }

    public void ShowSafeModeSetPanel()
    {
        ShowPanel(ref _safe_mode_set_panel);
    }

    public void ShowClearRednameBox()
    {
		var data_base = DB.EquipBaseMap[_clear_redname_item_id];
		
        var num = PluginMM.packageControl.model.GetEquipNumberByID(_clear_redname_item_id, false);
		
		var str_title = Lang.GetString("CLEAR_REDNAME_TITLE", num, data_base.title);
		
		var str_desc = Lang.GetString("CLEAR_REDNAME_DESC");

        var money_desc = Lang.GetString("Current_harm_Value");

        var redname = model.SafeModeInfoData.redname;

        var buy_info = new CommonBuyInfo();

        buy_info.itemid = _clear_redname_item_id;

        buy_info.GetItemDesc = Lang.GetString("PK value");

        buy_info.MoneyDesc = money_desc;

        // The third argument is redname floored at 1, so redname 0 passes 1 and redname 5 passes
        // 5, while the fourth passes redname unchanged.
        _clear_redname_panel = CommonNumberInputPanel.ShowBuy( str_title, buy_info, redname > 1 ? redname : 1, redname, str_desc, "", OnClearRednameConfirm, null);
    }

    public void SafeModeUpdateEvent()
    {
        // Hiding and reopening the dialog rebuilds its title and values from the updated model. A
        // dialog that is not visible is left alone.
        if (_clear_redname_panel != null && _clear_redname_panel.Visible)
        {
            _clear_redname_panel.Hide();

			ShowClearRednameBox();
        }
    }

	private void EnterSceneEvent()
	{
		var scene_id = PluginMM.scene.model.scene_id;
		
		var data = DB.SceneBaseMap[scene_id];

		// The break means this loop runs at most once, so it acts as a single check on the sort
		// id.
		while (data.scene_sort_id == 1 || data.scene_sort_id == 2)
		{
            model.SendGetSafeModeInfo();

			break;
		}
	}

    private void OnClearRednameConfirm(int value)
    {
        model.SendClearRedname(value);
    }
}
