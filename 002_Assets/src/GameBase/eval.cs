/*
 * Evaluates arithmetic expression strings. ParseToken splits the text into tokens with a regular
 * expression, then a recursive-descent parser walks them: eval_exp handles + and -, eval_term
 * handles * / % ^, and eval_factor handles numbers, unary minus, parentheses, identifiers and
 * calls. Identifier values and function or array calls come from the two delegates passed to
 * DoEval, which keeps them in fields only while one evaluation runs. The token list, read position
 * and error message are instance fields shared by all parser methods. Errors are recorded rather
 * than thrown, parsing carries on, and DoEval returns 0 if any error was recorded.
 */
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;
using System.Globalization;

public class Eval
{
    enum TokenType { 
        Identifier, 
        Func, 
        Operator,
        Constant
    }

    /// <summary>
    /// Tells the call handler whether the name was followed by '(' (Function) or '[' (Array).
    /// </summary>
    public enum FuncType{Invalid = 0, Function = 1, Array = 2}

    /// <summary>
    /// name holds the matched source text of every token, and value is set only for Constant
    /// tokens.
    /// </summary>
    class Token                               //语法单元的类
    {
        public TokenType type;
        public string name;
        public double value;
        public int index;
    }
    private Func<string, double> _get_value_handler;
    /// <summary>
    /// Receives the call name, its bracket kind and the already evaluated arguments, and returns
    /// the call's value.
    /// </summary>
    private Func<string, FuncType, List<double>, double> _call_func_handler;

    private List<Token> _tokens;
    /// <summary>
    /// Position of the next unread token, advanced only by get_next.
    /// </summary>
    int _index;
    /// <summary>
    /// Any non-null message makes DoEval discard the computed value and return 0.
    /// </summary>
    string _err_msg;
    
    

    /// <summary>
    /// Null or empty input returns 0 without using the handlers. For example, "2+3*4" gives 14,
    /// while "1/0" records a division error, so the result is 0.
    /// </summary>
    public double DoEval(string str, Func<string, double> get_value, Func<string, FuncType, List<double>, double> call_func)
    {
        if (string.IsNullOrEmpty(str))
            return 0;

        _get_value_handler = get_value;
        _call_func_handler = call_func;

        _tokens = ParseToken(str);
        _index = 0;
        _err_msg = null;

        double ret = eval_exp();

        // Clearing these after the evaluation means the instance keeps no reference to the
        // caller's delegates between calls.
        _get_value_handler = null;
        _call_func_handler = null;
        _tokens = null;

        if (_err_msg == null)
        {
            return ret;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Past the end it returns an Operator token with an empty name instead of failing. Because of
    /// this, "(1+2" fails the closing-bracket check, and a missing operand is reported as an
    /// unknown operator.
    /// </summary>
    Token get_next()
    {
        if (_index >= _tokens.Count)
        {
            Token end = new Token();
            end.type = TokenType.Operator;
            end.name = "";
            return end;
        }
        return _tokens[_index++];
    }

    /// <summary>
    /// Returns null at the end of input, which ends the loops in eval_exp, eval_term and eval_args.
    /// </summary>
    string peek_next_name()
    {
        return _index < _tokens.Count ? _tokens[_index].name : null;
    }

    void error(string msg)
    {
        _err_msg = msg;
    }
    /// <summary>
    /// Lowest precedence level: + and - fold left to right, so "5-2-1" is (5-2)-1 = 2.
    /// </summary>
    double eval_exp()
    {
        double _left = eval_term();
        for (string c = peek_next_name(); c == "+" || c == "-"; c = peek_next_name())
        {
            get_next();

            double right = eval_term();

            switch (c)
            {
                case "+": _left += right; break;
                case "-": _left -= right; break;
            }
        }
        return _left;
    }
    /// <summary>
    /// All four operators share one level and fold left to right, so "2*3^2" is (2*3)^2 = 36 and
    /// "2^3^2" is (2^3)^2 = 64.
    /// </summary>
    double eval_term()
    {
        double _left = eval_factor();
        for (string c = peek_next_name(); c == "*" || c == "/" || c == "%" || c == "^"; c = peek_next_name())
        {
            get_next();

            double right = eval_factor();

            switch (c)
            {
                case "*": _left *= right; break;
                case "/":
                    {
                        // A zero divisor records an error and leaves _left unchanged, and the
                        // error later makes DoEval return 0.
                        if (right == 0)
                            error("除0错误");
                        else
                            _left /= right;
                    }
                    break;
                // This is the C# floating-point remainder, which keeps the sign of the left
                // operand: -7 % 3 is -1.
                case "%": _left %= right; break;
                case "^": _left = System.Math.Pow(_left, right); break;
            }
        }
        return _left;
    }
    double eval_factor()
    {
        Token n = get_next();

        if (n.type == TokenType.Constant)
        {
            return n.value;
        }
        if (n.type == TokenType.Operator)
        {
            if (n.name == "-")
            {
                // Unary minus recurses only into eval_factor, so it binds tighter than any binary
                // operator: "-2^2" is (-2)^2 = 4.
                return -eval_factor();
            }
            if (n.name == "(")
            {
                double ret = eval_exp();
                string name = get_next().name;                //吸收右括号
                if (name != ")")
                    error("找不到匹配的 ')'符号.");
                return ret;
            }
            error("未知的操作符 '" + n.name + "'");
        }
        else if (n.type == TokenType.Func)
        {
            string func_name = n.name;

            // A Func token is created only when the next token is '(' or '[', so this reads that
            // bracket.
            string str_token_type = get_next().name;

            List<double> args = null;
            FuncType func_type = FuncType.Invalid;
            string end_token_str;

            if (str_token_type == "(")
            {
                args = eval_args();
                end_token_str = get_next().name;
                if (end_token_str != ")")
                    error("函数后面缺少 ')' ");
                func_type = FuncType.Function;
            }
            else if (str_token_type == "[")
            {
                args = eval_args();
                end_token_str = get_next().name;
                if (end_token_str != "]")
                    error("数组后面缺少 ']' ");
                func_type = FuncType.Array;
            }
            else
            {
                error("非法的函数符号:" + str_token_type);
                return 0;
            }

            // args is an empty list for "f()" or "a[]". The handler runs even after a
            // missing-bracket error, but DoEval then discards the result.
            return _call_func_handler(func_name, func_type, args);
        }
        else if (n.type == TokenType.Identifier)
        {
            return _get_value_handler(n.name);
        }
        else
        {
            error("未知的单词类型:" + n.type);
        }

        return 0;
    }
    /// <summary>
    /// Reads comma-separated expressions and stops before the closing bracket, which the caller
    /// consumes and checks. "max(1,2+3)" yields [1, 5], and an immediate ')' or ']' yields an empty
    /// list.
    /// </summary>
    List<double> eval_args()
    {
        List<double> args = new List<double>();

        string str_next = peek_next_name();
        if (str_next != ")" && str_next != "]")
        {
            while (true)
            {
                double arg = eval_exp();
                args.Add(arg);

                str_next = peek_next_name();
                if (str_next != ",")
                    break;
                else
                    get_next();  //吸收EVAL_ARG
            }
        }
        return args;
    }

    static List<Token> ParseToken(string str)
    {
        // Group 1 is whitespace, group 2 an identifier, group 3 a number with an optional exponent
        // (group 4), and group 5 a single operator character. Characters that no group matches are
        // passed over by Matches and produce no token.
        var regex = new Regex(@"(\s+) | ([a-zA-Z_]\w*) | ([\d\.]+ ([eE][\+\-]?\d+)? ) | ([ \+ \- \* \/ \% \^ \( \) \, \[ \] ])", RegexOptions.IgnorePatternWhitespace);

        var tokens = new List<Token>();

        foreach (Match match in regex.Matches(str))
        {
            Token token = new Token();
            token.name = match.Value;
            token.index = match.Index;          //need index for error tracker

            if (match.Groups[1].Success) 
                continue;    //skip ignored

            if (match.Groups[2].Success)
            {
                token.type = TokenType.Identifier;
            }
            else if (match.Groups[3].Success)
            {
                // Group 3 also accepts runs such as "1.2.3" that are not valid doubles. These
                // become Operator tokens, which eval_factor reports as unknown operators.
                if (double.TryParse(match.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out token.value))
                    token.type = TokenType.Constant;
                else
                    token.type = TokenType.Operator;
            }
            else 
            {
                token.type = TokenType.Operator;
            }
            tokens.Add(token);
        }

        // Whitespace is already dropped, so both "f(x)" and "f (x)" turn f into a Func token. The
        // last token has no follower and is not checked.
        for (int i = 0; i < tokens.Count - 1; ++i)
        {
            Token token = tokens[i];

            if (token.type == TokenType.Identifier)
            {
                Token next = tokens[i + 1];

                if (next.type == TokenType.Operator && (next.name == "(" || next.name == "["))
                {
                    token.type = TokenType.Func;
                }
            }
        }

        return tokens;
    }
}
