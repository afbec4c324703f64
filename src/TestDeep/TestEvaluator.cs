/*
 * NUnit tests for Evaluator that cover literals, prefix operators, brackets, variables, sums,
 * products, powers and precedence. A callback backed by three fields answers for the names A, B
 * and C in either case. Tests set A to a random value before evaluating and compare the result
 * with the same arithmetic done in C#.
 */
using System;
using Deep;
using NUnit.Framework;

namespace TestDeep
{
    [TestFixture]
    public class TestEvaluator
    {
        private double A;

        private double B;

        private double C;

        /// <summary>
        /// Any other name returns NaN, which the evaluator reports as a variable it can't find.
        /// </summary>
        private double GetValue(string name)
        {
            if (name == "A" || name == "a")
                return A;
            if (name == "B" || name == "b")
                return B;
            if (name == "C" || name == "c")
                return C;
            return double.NaN;
        }

        [Test]
        public void TestNumber()
        {
            var evaluator = new Evaluator(GetValue);
            // These literals assume the current culture uses '.' as its decimal separator, since
            // the evaluator reads constants in that culture.
            Assert.IsTrue(evaluator.Evaluate("1.25"));
            Assert.AreEqual(1.25, evaluator.Result);
            Assert.IsTrue(evaluator.Evaluate("1.25e1"));
            Assert.AreEqual(12.5, evaluator.Result);
            Assert.IsTrue(evaluator.Evaluate("1.25e-1"));
            Assert.AreEqual(0.125, evaluator.Result);
            Assert.IsTrue(evaluator.Evaluate("12.5e+2"));
            Assert.AreEqual(1250.0, evaluator.Result);
        }

        [Test]
        public void TestOperator()
        {
            var evaluator = new Evaluator(GetValue);
            Assert.IsTrue(evaluator.Evaluate("+1.25"));
            Assert.AreEqual(1.25, evaluator.Result);
            Assert.IsTrue(evaluator.Evaluate("-1.25"));
            Assert.AreEqual(-1.25, evaluator.Result);
            // A leading '/' makes the operand a reciprocal, so the result is 1/0.125 = 8; a
            // leading '*' is simply skipped.
            Assert.IsTrue(evaluator.Evaluate("/0.125"));
            Assert.AreEqual(8.0, evaluator.Result);
            Assert.IsTrue(evaluator.Evaluate("*12.5"));
            Assert.AreEqual(12.5, evaluator.Result);
        }

        [Test]
        public void TestBracket()
        {
            var evaluator = new Evaluator(GetValue);
            Assert.IsTrue(evaluator.Evaluate("(1.25)"));
            Assert.AreEqual(1.25, evaluator.Result);
        }

        [Test]
        public void TestVariable()
        {
            A = new Random().NextDouble();
            var evaluator = new Evaluator(GetValue);
            Assert.IsTrue(evaluator.Evaluate("A"));
            Assert.AreEqual(A, evaluator.Result);
        }

        [Test]
        public void TestSum()
        {
            A = new Random().NextDouble();
            var evaluator = new Evaluator(GetValue);
            Assert.IsTrue(evaluator.Evaluate("A+1.25"));
            Assert.AreEqual(A + 1.25, evaluator.Result);
        }

        [Test]
        public void TestProduct()
        {
            A = new Random().NextDouble();
            var evaluator = new Evaluator(GetValue);
            Assert.IsTrue(evaluator.Evaluate("A*1.25"));
            Assert.AreEqual(A * 1.25, evaluator.Result);
        }

        [Test]
        public void TestPower()
        {
            // NextDouble gives a value in [0, 1), so A raised to 1.25 always has a real result,
            // and the evaluator's Math.Pow call matches the expected value exactly.
            A = new Random().NextDouble();
            var evaluator = new Evaluator(GetValue);
            Assert.IsTrue(evaluator.Evaluate("A^1.25"));
            Assert.AreEqual(Math.Pow(A, 1.25), evaluator.Result);
        }

        [Test]
        public void TestPrecedence1()
        {
            A = new Random().NextDouble();
            var evaluator = new Evaluator(GetValue);
            // A*1.25 is formed first, and then 4 is added.
            Assert.IsTrue(evaluator.Evaluate("A*1.25+4"));
            Assert.AreEqual(A*1.25+4, evaluator.Result);
        }
        
        [Test]
        public void TestPrecedence2()
        {
            A = new Random().NextDouble();
            var evaluator = new Evaluator(GetValue);
            // Products bind before sums, so 1.25*4 is formed first and A+5 is expected.
            Assert.IsTrue(evaluator.Evaluate("A+1.25*4"));
            Assert.AreEqual(A+5, evaluator.Result);
        }
    }
}
