using Nano.Utils.Common.ColorHelpers;

namespace Rendario.Applications.NanoMineral.ProcessingTypes.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>
        /// convert proportion (0 - 1) to pixel colour byte (0 - 255) 
        /// </summary>
        public static byte ConvertProportionToPixelColourByte(this double d)
        {
            return (d * 255).ClampAsPixelColourByte();
        }
    }
}
