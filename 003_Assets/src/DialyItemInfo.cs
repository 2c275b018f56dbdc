/*
 * Plain holder pairing a ChDailyTaskInfo with its scene GameObject and button SimpleEffect.
 */
using entity;
using UnityEngine;

public class DialyItemInfo
{
    public SimpleEffect btnEffect;
    public ChDailyTaskInfo info;
    public GameObject itemGO;
}
