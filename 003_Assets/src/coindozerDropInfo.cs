/*
 * Pairs a coin-dozer base entry with a count and its scene object.
 */
using UnityEngine;

public class coindozerDropInfo
{
    public CoinDozerBase coininfo;
    public int getnum;
    public GameObject coinitem;
}
