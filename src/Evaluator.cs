/*
 * Evaluates arithmetic expressions over doubles in one recursive-descent pass, with no separate
 * tokenizer. Evaluate resets the cursor and calls ReadExpression for sums and products. ReadNumber
 * reads one signed operand and its power, and recurses into ReadExpression for brackets, while
 * ReadConstant and ReadVariable read literals and names. All of them advance the shared Index and
 * report failure by setting ReasonForFailure and returning NaN, which each caller must check and
 * pass straight up.
 */
using System;
using System.Globalization;

namespace Deep
{
    /// <summary>
    /// Evaluates real valued expressions, returning real numbers
    /// for variables values provided by a call-back function
    /// </summary>
    public class Evaluator
    {
        #region properties

        private string Expression { get; set; }

        /// <summary>
        /// Cursor shared by all parse methods; a method stops at the first character it does not
        /// handle and leaves it for its caller.
        /// </summary>
        private int Index { get; set; }

        public double Result { get; private set; }

        public string ReasonForFailure { get; private set; }

        #endregion

        #region events
        /// <summary>
        /// Maps a variable name to its value, with NaN meaning unknown; a null callback given to
        /// the constructor leaves this null, which ReadVariable reports as an error.
        /// </summary>
        private event Func<string, double> GetValue;
        #endregion

        #region constructor

        /// <summary>
        /// Constructs an evaluator with a call-back function,
        /// for reading variables
        /// </summary>
        public Evaluator(Func<string, double> callback)
        {
            GetValue = callback;
        }

        #endregion

        #region public API

        /// <summary>
        /// Evaluates an expression with the supplied variables
        /// </summary>
        /// <param name="expression">A valid Real Valued expression</param>
        /// <returns>True when the expression could be evaluated; the value is in Result</returns>
        public bool Evaluate(string expression)
        {
            Expression = expression;
            Index = 0;
            ReasonForFailure = string.Empty;
            double value = ReadExpression();
            if (!double.IsNaN(value))
            {
                // ReadExpression returns early at a ')' it does not consume, so leftover input
                // means a closing bracket with no opening one: for "1)" the message gives position
                // 2.
                if (Index == Expression.Length)
                {
                    Result =  value;
                    return true;
                }
                else
                {
                    Result = double.NaN;
                    ReasonForFailure = "Unmatched bracket at position " + (Index + 1);
                    return false;
                }
            }
            else
            {
                Result = double.NaN;
                return false;
            }
        }
        #endregion

        #region Parser code, supporting the public API
        
        /// <summary>
        /// Collects digits, the current culture's decimal separator and 'e' or 'E', allowing '+' or
        /// '-' only right after an 'e', then parses the text in the current culture. With a '.'
        /// separator, "1.25e-1+2" yields "1.25e-1" and stops at '+', because the '1' cleared the
        /// exponent flag; text like "1.2.3" fails to parse.
        /// </summary>
        private double ReadConstant()
        {
            bool exponentialNotation = false;
            var s = String.Empty;
            while ((Index < Expression.Length) && (Char.IsDigit(Expression, Index) ||
                                                   CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(Expression[Index]) >= 0 ||
                                                   (Char.ToLowerInvariant(Expression[Index]) == 'e') ||
                                                   (exponentialNotation && ((Expression[Index] == '-') || (Expression[Index] == '+')))))
            {
                s += Expression[Index];
                if (Char.ToLowerInvariant(Expression[Index]) == 'e')
                    exponentialNotation = true;
                else
                    exponentialNotation = false;
                Index += 1;
            }
            double retValue;
            if (Double.TryParse(s, out retValue))
                return retValue;
            ReasonForFailure = "Don't understand \"" + s + "\"";
            return double.NaN;
        }

        /// <summary>
        /// Names may hold letters, digits, '.' and '_', so "x.y_2" goes to the callback whole as
        /// one name.
        /// </summary>
        private double ReadVariable()
        {
            var s = String.Empty;
            while ((Index < Expression.Length) && (Char.IsLetterOrDigit(Expression, Index) || (Expression[Index] == '.') || Expression[Index] == '_'))
                s += Expression[Index++];
            if (null != GetValue)
            {
				double retValue = GetValue(s);
				if (!double.IsNaN(retValue))
					return retValue;
				else
				{
		            ReasonForFailure = "Can't find \"" + s + "\"";
		            return double.NaN;
				}
            }
            else
            {
                ReasonForFailure = "Programming error: evaluator callback not defined";
                return double.NaN;
            }
        }

        /// <summary>
        /// Reads prefix operators, then one operand, then an optional power, and applies the
        /// prefixes last. ReadExpression leaves binary operators unconsumed, so this prefix loop is
        /// what turns a '-' into negation and a '/' into a reciprocal.
        /// </summary>
        private double ReadNumber()
        {
            double x;
            bool invert = false;
            bool invertedDivisor = false;
            char c;
            // Spaces, '+' and '*' are skipped, and each '-' or '/' toggles its flag, so "--2" and
            // "//2" are both 2; input that ends here, as in "3+", is unfinished.
            while (true)
            {
                if (Index >= Expression.Length)
                {
                    ReasonForFailure = "Unfinished expression";
                    return double.NaN;
                }
                c = Expression[Index];
                switch (c)
                {
                    case ' ':
                    case '+':
                    case '*':
                        Index += 1;
                        continue;
                }
                if (c == '-')
                {
                    Index += 1;
                    invert = !invert;
                }
                else if (c == '/')
                {
                    Index += 1;
                    invertedDivisor = !invertedDivisor;
                }
                else
                    break;
            }
            if (c == '(')
            {
                int bracketPosition = Index++; // Skip the bracket
                x = ReadExpression();
                if (double.IsNaN(x))
                    return double.NaN;
                // The inner ReadExpression stops only at the end of input or at a ')', so any
                // remaining character is that ')'; for "(1+2" the end is reached and position 1 is
                // reported.
                if (Index < Expression.Length)
                    Index += 1; // Skip the closing bracket
                else
                {
                    ReasonForFailure = "Unmatched bracket at position " + (bracketPosition+1);
                    return double.NaN;
                }
            }
            else if (Char.IsDigit(c))
            {
                x = ReadConstant();
                if (double.IsNaN(x))
                    return double.NaN;
            }
            else if (Char.IsLetter(c) || (c == '.'))
            {
                // Only a digit starts a constant, so ".5" is taken as a variable name.
                x = ReadVariable();
                if (double.IsNaN(x))
                    return double.NaN;
            }
            else
            {
                ReasonForFailure = "Unexpected \"" + c + "\" at position " + (Index + 1);
                return double.NaN;
            }
            while (true)
            {
                if (Index >= Expression.Length)
                    break;
                c = Expression[Index];
                if (c == ' ')
                {
                    Index += 1;
                    continue;
                }
                switch (c)
                {
                    case '+':
                    case '-':
                    case '*':
                    case '/':
                    case ')':
                        break;
                    case '^':
                        Index += 1;
                        // The exponent is a full ReadNumber with its own signs and power: "2^3^2"
                        // is 2^9 = 512 and "2^-1" is 0.5.
                        double y = ReadNumber();
                        if (double.IsNaN(y))
                            return double.NaN;
                        double z = Math.Pow(x, y); 
                        // Overflow of the power, or no real power (a negative base to a fractional
                        // exponent), is reported instead of returning infinity or NaN.
                        if (double.IsInfinity(z) || double.IsNaN(z))
                        {
                            ReasonForFailure = "Can't raise " + x + " to power " + y;
                            return double.NaN;
                        }
                        x = z;
                        break;
                    // An operand followed directly by another, as in "2 3", ends here, reporting
                    // "3" at position 3.
                    default:
                        ReasonForFailure = "Unexpected \"" + c + "\" at position " + (Index + 1);
                        return double.NaN;
                }
                break;
            }
            // The reciprocal and then the sign are applied after the power, so "/2^3" is 1/8 and
            // "-2^2" is -4. Any infinite value reaching this check, including one returned by the
            // callback, is reported as divide by zero.
            x = invertedDivisor ? 1 / x : x;
            if (double.IsInfinity(x))
            {
                ReasonForFailure = "Divide by zero";
                return double.NaN;
            }
            x = invert ? -x : x;
            return x;
        }

        /// <summary>
        /// Evaluates a sum of products from left to right, doing products first. It never consumes
        /// '+', '-', '*' or '/' itself: ReadNumber reads each one as a prefix, so subtraction adds
        /// a negated term and division multiplies by a reciprocal.
        /// </summary>
        private double ReadExpression()
        {
            double x = ReadNumber();
            if (double.IsNaN(x))
                return double.NaN;
            while (true)
            {
                if (Index >= Expression.Length)
                    return x;
                char opCode = Expression[Index];
                switch (opCode)
                {
                    case ' ':
                        Index += 1;
                        break;
                    case ')':
                        return x;
                    // x holds the finished sum and y the current term, which later factors
                    // multiply: for "A+1.25*4", y becomes 1.25 and then 5, and the end returns
                    // A+5.
                    case '+':
                    case '-':
                        double y = ReadNumber();
                        if (double.IsNaN(y))
                            return double.NaN;
                        while (true)
                        {
                            if (Index >= Expression.Length)
                                return x + y;
                            opCode = Expression[Index];
                            switch (opCode)
                            {
                                case ' ':
                                    Index += 1;
                                    break;
                                case ')':
                                    return x + y;
                                case '+':
                                case '-':
                                    x += y;
                                    y = ReadNumber();
                                    if (double.IsNaN(y))
                                        return double.NaN;
                                    break;
                                case '*':
                                case '/':
                                    double z = ReadNumber();
                                    if (!double.IsNaN(z))
                                        y *= z;
                                    else
                                        return double.NaN;
                                    break;
                                default:
                                    ReasonForFailure = "Unexpected \"" + opCode + "\" at position " + (Index + 1);
                                    return double.NaN;
                            }
                        }
                    // Factors before any sign multiply x from left to right: "6/2*3" is 6*0.5*3 =
                    // 9.
                    case '*':
                    case '/':
                        double t = ReadNumber();
                        if (!double.IsNaN(t))
                            x *= t;
                        else
                            return double.NaN;
                        break;
                    default:
                        ReasonForFailure = "Unexpected \"" + opCode + "\" at position " + (Index + 1);
                        return double.NaN;
                }
            }
        }
        #endregion
    }
}
