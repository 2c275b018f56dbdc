/*
 * Callback contract with two parameterless hooks, OnPlayEffect and OnLeave, for implementers.
 */
using UnityEngine;

public interface IObjWalkOutCallback
{
    void OnPlayEffect();
    void OnLeave();
}
