using System.Collections.Generic;
using Xunit;

namespace Tests.GameBase
{
    // the game has its own global Assert class
    using Assert = Xunit.Assert;

    public class EvalTests
    {
        // Formulas of the game's tables: identifiers read through the value handler,
        // functions and arrays through the call handler, with operator precedence.
        [Fact]
        public void EvaluatesFormulaWithValuesAndFunctions()
        {
            var eval = new Eval();
            double ret = eval.DoEval("2 + lv * 3 - max(1, 4) + tab[2] ^ 2",
                name => name == "lv" ? 5 : 0,
                (name, type, args) => name == "max" && type == Eval.FuncType.Function ? System.Math.Max(args[0], args[1])
                                    : name == "tab" && type == Eval.FuncType.Array ? args[0] * 10 : -1);
            Assert.Equal(2 + 15 - 4 + 400, ret);
        }

        [Fact]
        public void DivisionByZeroAndUnclosedBracketGiveZero()
        {
            var eval = new Eval();
            Assert.Equal(0, eval.DoEval("7 / (lv - 5)", n => 5, null));
            Assert.Equal(0, eval.DoEval("(1 + 2", n => 0, null));
            Assert.Equal(3, eval.DoEval("(1 + 2)", n => 0, null));
        }
    }
}
