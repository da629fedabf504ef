/*
 * Contract for a curve identifier that exposes an integer number.
 */
namespace Taltavex.Audiometer.Common.Curves
{
    public interface INumberCurveID
    {

        int Number { get; }
    }
}
