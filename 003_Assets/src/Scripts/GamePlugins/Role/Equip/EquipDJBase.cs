using System;

using UnityEngine;
using Random = UnityEngine.Random;

using GetoffConfigValue = getoff_config_value.GetoffConfigValue;
using GoodsOpLog = role_bag.p_goods_op_log;
using BagModule = module.BagModule;
using type_equip = item.type_equip;
using EquipConfig = entity.EquipConfig;

namespace entity
{
	public class EquipDJBase : EquipBase
	{ 
		public EquipDJBase()
		{

		}
	}
}
