/*
 * Plain holder for a measurement's micron-per-pixel scale, its pixel size and its micron bounds.
 */
using System.Windows;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public class MeasurementPropertiesNew
    {
        public double MicronsPerPixel { get; set; }
        public System.Drawing.Size ImageSizePixels { get; set; }
        public Rect MeasurementBoundsMicrons { get; set; }
    }
}
