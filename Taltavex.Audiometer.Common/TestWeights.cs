/*
 * Weights on a 0 to 100 scale: Incorrect 0, Correct30 30, Correct70 70, Correct 100.
 */
namespace Taltavex.Audiometer.Common
{
    public enum TestWeights
    {
        Correct = 100,
        Incorrect = 0,
        Correct30 = 30,
        Correct70 = 70
    }
}
