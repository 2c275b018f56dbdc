/*
 * Checks whether a watched method on a scene control actually ran and, if it did not, calls it
 * directly. Start arms the watcher for an object and method name that IsMeedWatch accepts, and
 * clears any earlier hit. OnHit records the object and name that actually ran. Check compares the
 * two pairs: on a match it just disarms. Otherwise it calls the method itself through
 * ManualInvoke, shows a tip if the pair still does not match, logs an error and disarms. All state
 * is static, so only one call can be watched at a time.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

internal static class VFWatcher
{
    /// <summary>
    /// Used by ManualInvoke for "EndGame" on these two types instead of reflection; each delegate
    /// receives only the bool argument. If one is unassigned, the call throws and ManualInvoke
    /// returns -1.
    /// </summary>
    public static Action<bool> SublineControl_ScenarioEndGame;
    public static Action<bool> TollgateControl_ScenarioEndGame;

    /// <summary>
    /// Set by Start and cleared by Check; while it is false, OnHit and Check do nothing.
    /// </summary>
    static bool _is_start;
    /// <summary>
    /// The want pair is the call Start expects; the hit pair is the call OnHit last reported.
    /// </summary>
    static object _want_obj;
    static string _want_method;
    static object _hit_obj;
    static string _hit_method;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static bool IsMeedWatch(object obj, object method)
    {
        // Each branch accepts one method name for a fixed set of control types. Any other name, or
        // a type outside its list, returns false and leaves the watcher disarmed.
        if ((string)method == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230676))
            return false
                || (obj is CreateRoleControl)
                || (obj is SelectRoleControl)
                || (obj is ArenaControl)
                || (obj is BabelControl)
                || (obj is BossHomeControl)
                || (obj is EmpirePreControl)
                || (obj is EmpireWarControl)
                || (obj is G2v2Control)
                || (obj is G3v3Control)
                || (obj is GangdragonControl)
                || (obj is MainCityControl)
                || (obj is OutdoorBenfuControl)
                || (obj is OutdoorControl)
                || (obj is BaowuQiangduoControl)
                || (obj is ScenarioSceneControl)
                || (obj is SlaveControl)
                || (obj is SublineControl)
                || (obj is TollgateControl)
                ;

        // Only the two types that have EndGame delegates are listed here, so ManualInvoke's
        // delegate branch covers every accepted EndGame case.
        if ((string)method == "EndGame")
            return false
                || (obj is TollgateControl)
                || (obj is SublineControl)
                ;

        if ((string)method == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230734))
            return false
                || (obj is MainCityControl)
                || (obj is BossHomeControl)
                || (obj is G2v2Control)
                || (obj is TollgateControl)
                || (obj is SublineControl)
                ;

        if ((string)method == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230764))
            return false
                || (obj is BossHomeControl)
                || (obj is G2v2Control)
                || (obj is TollgateControl)
                || (obj is SublineControl)
                ;

        return false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static int ManualInvoke(object args)
    {
        try
        {
            if (_want_method == "EndGame")
            {
                if (_want_obj is TollgateControl)
                {
                    // Expects args to be an object array whose first element is a bool; an empty
                    // array throws and is turned into -1.
                    TollgateControl_ScenarioEndGame.Invoke((bool)((object[])args)[0]);
                    return 1;
                }
                else if (_want_obj is SublineControl)
                {
                    SublineControl_ScenarioEndGame.Invoke((bool)((object[])args)[0]);
                    return 1;
                }
            }

            // Falls through to here for every other method name, and also for EndGame on other
            // types.
            var _type = _want_obj.GetType();

            // The lookup uses only the name, so an overloaded method throws
            // AmbiguousMatchException, which is caught. The args passed to Invoke must match the
            // found method's parameters.
            var method = _type.GetMethod(_want_method, BindingFlags.Instance | BindingFlags.Public);
            if (method == null)
                return 0;

            method.Invoke(_want_obj, (object[])args);
            // Return codes: 1 means a delegate was called, 2 a reflected call, 0 no public
            // instance method found, and -1 any exception.
            return 2;
        }
        catch (Exception)
        {
            return -1;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static bool IsHit()
    {
        // The object comparison is by reference, so the same instance must be reported. For
        // example, another TollgateControl with the same method name does not count as a hit.
        return _want_obj == _hit_obj && _want_method == _hit_method;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Start(object obj, object method)
    {
        _is_start = IsMeedWatch(obj, method);
        if (!_is_start)
            return;

        _want_obj = obj;
        _want_method = (string)method;
        // Clearing the hit pair keeps an OnHit from an earlier call from matching this one.
        _hit_obj = null;
        _hit_method = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void OnHit(object obj, object method)
    {
        if (!_is_start)
            return;

        _hit_obj = obj;
        _hit_method = (string)method;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Check(params object[] args)
    {
        if (!_is_start)
            return;

        // The watched method ran as expected, so no manual call is needed.
        if (IsHit())
        {
            _is_start = false;
            return;
        }

        var _last = ManualInvoke(args);
        // A manual call that reaches the real method can report OnHit itself, so the pair is
        // checked again.
        var _hit = IsHit();
        if (!_hit)
            BaseMM.notice.ShowTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230802), false, false);

        // This is logged whenever the first check failed, even if the manual call then produced a
        // hit.
        string text = "last Error _hit={0} last={1} _want_obj={2} _want_method={3} _hit_obj={4} _hit_method={5}";
        Log.LogError(text, _hit, _last, _want_obj, _want_method, _hit_obj, _hit_method);
        _is_start = false;
    }
}
