/*
 * Prints one line per command-line argument, parsed as an int, with ComputeFactorial's result.
 */
using System;

namespace Factorial
{
    class FactorialExample
    {
        static void Main(string[] args)
        {
            foreach (string arg in args)
                Console.WriteLine(arg + "! = " + new Factorial().ComputeFactorial(int.Parse(arg)));
        }
    }
}
