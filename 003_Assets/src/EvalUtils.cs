/*
 * Expands @...@ placeholders in text by evaluating each enclosed expression and formatting the
 * number, and offers numeric evaluators built on Eval. Each evaluator gives Eval a variable lookup
 * and CallFunc, which handles named math functions and one-based lookups into static list fields
 * of FormulaDefs. An unknown function, a missing array field or a bad index yields 0, so a formula
 * still produces a number instead of failing.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;

public static class EvalUtils
{

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string Replace(string str, string fmt, Func<string, double> eval_func)
    {
        var temp = new System.Text.RegularExpressions.Regex(@"@(.+?)@");
        // The match is non-greedy and stops at the next @, so "A @1+2@ B @x@" yields two
        // expressions, "1+2" and "x". Each one is replaced by fmt applied to eval_func's result.
        var str2 = System.Text.RegularExpressions.Regex.Replace(str, @"@(.+?)@", delegate(Match m)
        {
            var v = m.Groups[1].Value;
            var val = eval_func(v);
            return string.Format(fmt, val);
        });
        return str2;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double Eval_Default(string str)
    {
        var eval = new Eval();

        return eval.DoEval(str, GetValue_Default, CallFunc);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static double GetValue_Default(object name)
    {
        return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string Replace_Default(string str, string fmt)
    {
        return Replace(str, fmt, Eval_Default);
    }

    static double _pet_practice_level;
    static double _pet_lilian_level;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double Eval_Pet_Pratice(string str, double practice_level, double lilian_level)
    {
        // Both levels are stored in shared static fields before DoEval runs, not passed to it.
        _pet_practice_level = practice_level;
        _pet_lilian_level = lilian_level;
        var eval = new Eval();
        var val = eval.DoEval(str, GetValue_Pet, CallFunc);
        return val;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static double GetValue_Pet(object name)
    {
        return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double CallFunc(string name, Eval.FuncType type, List<double> args)
    {
        if (type == Eval.FuncType.Function)
        {
            switch (name)
            {
                case "floor":
                    return System.Math.Floor(args[0]);

                case "ceil":
                    return System.Math.Ceiling(args[0]);

                case "round":
                    // Math.Round rounds half to even, so round(2.5) is 2 and round(3.5) is 4.
                    return System.Math.Round(args[0]);

                case "max":
                    return System.Math.Max(args[0], args[1]);

                case "min":
                    return System.Math.Min(args[0], args[1]);
            }
            // After logging, control falls through to the final return, so an unknown function
            // evaluates to 0.
            Log.LogError("EvalUtil.CallFunc: unknown cmd -> " + name);
        }
        else if (type == Eval.FuncType.Array)
        {
            var fi = TypeUtils.GetFieldEx(typeof(FormulaDefs), name);
            if (fi != null)
            {
                // GetValue(null) reads a static field. If the field is not an IList, arr is null
                // and the result is 0.
                var arr = fi.GetValue(null) as IList;
                if (arr != null)
                {
                    // Indexes are one-based, so arr(1) reads element 0. Convert.ToInt32 rounds
                    // half to even, so both 1.5 and 2.5 read element 1.
                    int index = Convert.ToInt32(args[0]) - 1;
                    if (index >= 0 && index < arr.Count)
                    {
                        return Convert.ToDouble(arr[index]);
                    }
                }
            }
            else
                Log.LogError("EvalUtil.CallFunc: unknown arr name -> " + name);
        }

        return 0;
    }
}
