/*
 * Data holder for an index, a get status and a list of equipment items.
 */
using System.Collections.Generic;
using UnityEngine;
using entity;

public class ProgressEquip
{
    public int index;
    public int getstatus;
    public List<EquipItem> equiplist = new List<EquipItem>();

}
