/*
 * Reports whether the PK equip bar has something to auto-select: the shared auto-select runs with
 * an IsPKZhBei filter and the pk_equip_set config, then checks whether any data came back.
 */
using System;
using System.Collections.Generic;
using entity;

public class PkEquipModel : Model
{
	public PkEquipControl control;

	public override void OnAppInit()
	{
	}

	public override void OnRestart()
	{
	}

	public bool CanPkEquipBarUpdate()
	{
		List<ItemBarUpdateEquipItemData> datas = new List<ItemBarUpdateEquipItemData>();
		Func<EquipBase, bool> predicate = (EquipBase el) => EquipUtils.IsPKZhBei(el);
		ItemBarUtils.OnClickAutoSelEatEquips(predicate, IsAutoSelPkEquip, ref datas, 5);
		return datas.Count > 0;
	}

	/// <summary>
	/// Casts its argument to EquipBase, so any other object type throws InvalidCastException.
	/// </summary>
	private static bool IsAutoSelPkEquip(object equipbase)
	{
		return ItemBarUtils.IsAutoSelSetEquip((EquipBase)equipbase, PluginMM.system.model.sys_config.pk_equip_set, ItemBarUtils.PkConfigList);
	}
}
