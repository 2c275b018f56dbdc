// 镖车已经到达交接点
internal partial class JiebiaoModel : Model
{

    private void ON_PKM2C_JB_MONSTER_ARRIVED(object obj)
    {
        PackJb.PKM2C_JB_MONSTER_ARRIVED data = (PackJb.PKM2C_JB_MONSTER_ARRIVED)obj;

        // No id list means nothing to mark.
        if (data.aoi_ids == null)
        {
            return;
        }

        foreach (uint aoi_id in data.aoi_ids)
        {
            // Ids not found in the object manager are skipped; each found object is told it is
            // safe.
            ObjBehaviour ob = PluginMM.obj.GetObject((int)aoi_id, false);
            if (ob != null)
            {
                ob.JiebiaoOnSafe();
            }
        }
    }

}
