/// <summary>
/// Passes local map item calls through to its model, and builds one boss marker for the current
/// scene and role profession, placed at the boss entry with the highest phase.
/// </summary>
class SmallMapControl : Control
{
    public SmallMapModel model;

    public void AddLocalMapItem(int aoi_id, int sort_id, bool check_exist = false)
    {
        model.AddLocalItem(aoi_id, sort_id, check_exist);
    }

    public void ClearLocalMapItems()
    {
        model.ClearLocalItems();
    }

    public void AddLocalBossItem()
    {
        var scene_id = PluginMM.scene.model.scene_id;
        var prof = PluginMM.role.model.role.prof;
        var line = DBUtils.GetMonsterBossLis(scene_id, prof);

        if (line.Count <= 0) return;
        // Sorting ascending by phase_id puts the highest phase last, so phases 1, 3, 2 become 1,
        // 2, 3 and phase 3 is picked.
        line.Sort((a, b) => { return a.phase_id - b.phase_id; });
        var flow = line[line.Count - 1];

        var item_data = new PackSmallMap.SmallMapItem();
        var item = item_data;

        item.state = 0;
        item.aoi_id = 0;
        item.sort_id = 8;
        item.x = flow.x;
        item.y = flow.y;
        item.zhenying_id = 0;

        // The name comes from the boss id, so id 5 gives "MonsterBossByID5".
        model.AddNamedLocalItem("MonsterBossByID" + flow.id, item);
    }
}
