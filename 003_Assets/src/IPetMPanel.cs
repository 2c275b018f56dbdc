using UnityEngine;
using entity;

interface IPetMPanel
{
    /// <summary>
    /// get select pet cpid
    /// </summary>
    int GetSelectedCPid();

    /// <summary>
    /// get select pet chpet instance
    /// </summary>
    ChPet GetSelectedChPet();

    /// <summary>
    /// get current selected tabid
    /// </summary>
    string GetCurSelTabId();
}
