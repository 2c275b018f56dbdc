/*
 * Records which named data sets have finished loading in one shared set, so code can mark a name
 * loaded and coroutines can wait until it is; names are never removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public static class LoadDataState
{
    static HashSet<string> _load_data_state = new HashSet<string>();

    public const string ShareAssets = "ShareAssets";

    public static bool IsLoaded(string state)
    {
        // Locking the set itself keeps reads and SetLoaded callers from touching it at the same
        // time.
        lock (_load_data_state)
        {
            return _load_data_state.Contains(state);
        }
    }

    public static void SetLoaded(string state)
    {
        Log.LogGameState("SetLoaded, state:{0}", state);

        lock (_load_data_state)
        {
	        if (!_load_data_state.Contains(state))
	        {
		        _load_data_state.Add(state);
	        }
        }
    }

    /// <summary>
    /// Finishes without yielding if already loaded; otherwise yields null on each step until
    /// SetLoaded adds the same name.
    /// </summary>
    public static IEnumerator WaitData(string state)
    {
        if (!IsLoaded(state))
        {
            Log.LogGameState("WaitData, state:{0}", state);
            while (!IsLoaded(state))
            {
                yield return null;
            }

            Log.LogGameState("WaitData, done, state:{0}", state);
        }
    }
}
