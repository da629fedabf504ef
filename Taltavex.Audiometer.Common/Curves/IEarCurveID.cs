/*
 * Contract for a curve identifier that exposes the ear it belongs to.
 */
namespace Taltavex.Audiometer.Common.Curves
{
    public interface IEarCurveID
    {

        Ear Ear { get; }
    }
}
