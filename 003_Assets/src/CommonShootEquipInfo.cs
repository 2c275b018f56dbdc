/*
 * Holds one public integer equipment id field and has no behaviour.
 */
using UnityEngine;

public class CommonShootEquipInfo
{
	public int tieckt_equipid;
}
