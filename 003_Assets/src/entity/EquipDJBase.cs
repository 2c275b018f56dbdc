/*
 * Equipment subclass of EquipBase that adds only an empty parameterless constructor.
 */
using System;

using UnityEngine;
using Random = UnityEngine.Random;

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
