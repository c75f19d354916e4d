/*
 * Reads spectra, a sample spectrum and per-pixel element quantification from an X-ray source, and
 * reports its channel count, spectrum count and SEM configuration. The factory delegate returns an
 * Autofac Owned wrapper, so disposing that wrapper releases the reader and its dependencies.
 */
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using System;
using System.Collections.Generic;

namespace Rendario.Applications.NanoMineral.ProcessingTypes
{
    public delegate Autofac.Features.OwnedInstances.Owned<IXRayReader> XRayReaderFactory();

    /// <summary>
    /// This interface is implemented by the RendarioXRayFileReader, OxfordXRayFileReader, TestXRayReader,
    /// AzTec XRayFileReader.
    /// </summary>
    public interface IXRayReader:IDisposable
    {
        ISpectrum GetSpectrum(IXRayId spectrumId);

        int NumChannelsForAllSpectra { get; }
        IEmsSpectrum GetSampleSpectrum();

        IEnumerable<QuantifiedElement> GetElementalClassificationRecords(IXRayId xrayId);

        uint XrayCount { get; }
        ISemConfiguration SemConfiguration { get; }
    }
}
