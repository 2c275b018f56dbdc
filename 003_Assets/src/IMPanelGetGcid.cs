/*
 * Contract for objects that report a 64-bit unsigned id through GetGcid.
 */
using System;
using UnityEngine;

interface IMPanelGetGcid
{
    UInt64 GetGcid();
}
