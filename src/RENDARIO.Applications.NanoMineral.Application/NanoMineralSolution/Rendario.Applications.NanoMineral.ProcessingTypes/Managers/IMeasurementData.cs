using System;
using System.Collections.Generic;
using Rendario.Applications.NanoMineral.Database;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using RENDARIO.Applications.NanoMineral.BasicTypes.ProcessedResults.Measurements;
using Nano.BasicTypes.EdsCalibration;
using Nano.Utils.Common;
using Nano.Utils.Common.Collections;
using static PyramidRenderer.ImagePyramid;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public interface IMeasurementData
    {
        /// <summary>
        /// Ensure that the described files exist and have valid data
        /// </summary>
        bool VerifyFilesExistAndHaveValidData(out string error);

        /// <summary>
        /// return the value fs.beam.voltage from the archive.json file assumed to be in keV
        /// </summary>
        double GetBeamVoltageKeV();

        IEdsSystemCalibration MeasurementCalibrationInfo { get; }
        IEdsDetectorCalibration EdsPeakAlignmentAndDetectorResolutionCalibration { get;}
        ISemConfiguration MeasurementSemConfiguration { get; }
        bool InitialiseAndLoadMeasurementProperties(IProgressDisplay progressDisplay, System.Threading.ManualResetEvent cancel, IMessageDisplayer uiManager);
        MeasurementPropertiesNew MeasurementProperties { get; }

        /// <summary>
        /// Renders the the BSE image to an image file.
        /// </summary>
        void BuildBseImagePyramid(Action<double> renderBseProgress, Action<System.Drawing.Bitmap> renderBseImage,
            IResultImagesBuilder imageUpdater, System.Threading.ManualResetEvent cancel);

        /// <summary>
        /// get the x-ray co-ordinates from the Spectra table of the database sorted by rawID.
        ///NOTE assumes that there are no duplicate RawIDs
        /// </summary>
        IReadOnlyCollectionLong<IMeasuredPointBounds> GetPixelPositions(IXRayDbContext dbContext, IStitchInformation stitchInformation, ICollection<System.Drawing.Rectangle> roiRegionsToReclassify = null);

        IXRayReader GetXRayReaderFactory(IXRayDbContext dbContext);
        void CreateOrUpdateTileSetMetadata(IXRayDbContext destinationContext, Guid tilesetGuid);
    }
}
