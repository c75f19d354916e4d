using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    /// <summary>
    /// Also an IResultImagesUpdater, and disposable, so whoever creates a builder should dispose it
    /// when finished.
    /// </summary>
    public interface IResultImagesBuilder:IResultImagesUpdater, IDisposable
    {
        void BlankImages();
        void SaveAndClose(ManualResetEvent cancel);
        bool NeedToGeneratePreProcessedFiles { get; }
        /// <summary>
        /// Lock and unlock are separate calls, so callers must keep them paired around each batch
        /// of image updates.
        /// </summary>
        void LockImagesToPrepareForUpdates();
        void UnlockImagesAfterUpdatesComplete();
        void UpdateElementData(IImageRegion imageRegion, IEnumerable<ElementConcentration> elementValues);
        /// <summary>
        /// Element images are unlocked by their own call, separate from
        /// UnlockImagesAfterUpdatesComplete.
        /// </summary>
        void UnlockElementImagesAfterUpdatesComplete();
        void CopyExistingFiles(string dataFolder, string measurementId, Action<double> progressUpdate);

        /// <summary>
        /// Calculates the histogram on a task that can be awaited. On completion, 
        /// you can call TryGetBseHistogram to access the value
        /// </summary>
        Task<Histogram> StartGeneratingBseHistogram();

        bool TryGetBseHistogram(out Histogram bseHistogram);
    }
}
