/*
 * Holds shared, reassignable upper limits for logo height and width, both 1000.
 */
namespace Taltavex.Audiometer.Common.Constants
{
    public static class LogoSizes
    {
        public static int MaxLogoHeight = 1000;
        public static int MaxLogoWidth = 1000;
    }
}
