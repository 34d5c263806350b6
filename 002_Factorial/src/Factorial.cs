/*
 * Computes n factorial as an int by repeated multiplication.
 */
namespace Factorial
{
    public class Factorial
    {
        public int ComputeFactorial(int n)
        {
            if (n == 0)
                return 1;
            int factorial = n;
            // Starts from n and multiplies by 1 through n-1, e.g. n=4 gives 4*1*2*3 = 24.
            for (int i = 1; i < n; i++)
                factorial = factorial * i;
            return factorial;
        }
    }
}
