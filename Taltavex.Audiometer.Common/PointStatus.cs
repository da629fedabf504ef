/*
 * State of a point: normal, no response or not measurable.
 */
namespace Taltavex.Audiometer.Common
{
    public enum PointStatus
    {
        Normal = 1,
        NoResponse,
        NotMeasurable
    }
}
