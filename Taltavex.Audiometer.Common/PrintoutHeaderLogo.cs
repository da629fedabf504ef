/*
 * Printout header content: info, logo or both; Info is 0.
 */
namespace Taltavex.Audiometer.Common
{
    public enum PrintoutHeaderLogo
    {
        Info = 0,
        Logo,
        Both
    }
}
