// Stand-in for the analyser driver's LTE measurement result fetches (NationalInstruments.RFmx.LteMX:
// Acp, Chp, ModAcc, Obw, Pvt and Sem `.Results`): each fetch answers from the session's readings
// under the fetch name documented in Driver/Readings.cs ("<Measurement>.<fetch name without Fetch>",
// "[index]" for an indexed fetch, ".<Output>" per output of a several-trace fetch). Without a
// (parsable) reading a fetch gives an empty trace, never made-up data, and an error code.
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.RFmx.LteMX
{
    /// <summary>One measurement of the signal; its fetches are under Results.</summary>
    public sealed class RFmxLteMXMeasurement<TResults>
    {
        internal RFmxLteMXMeasurement(TResults results) { Results = results; }

        public TResults Results { get; }
    }

    public class RFmxLteMXAcpResults
    {
        private readonly TraceReadings _readings;

        internal RFmxLteMXAcpResults(RFmxLteMX signal) { _readings = new TraceReadings(signal, "Acp."); }

        /// <summary>
        /// Every fetch in this stub ignores timeout and answers at once from the session readings,
        /// unlike RFmx, where a fetch waits up to timeout seconds for the measurement to complete
        /// before it returns data.
        /// </summary>
        public int FetchSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
            => _readings.Spectrum(selectorString, "Spectrum", out spectrum);

        public int FetchAbsolutePowersTrace(string selectorString, double timeout, int traceIndex, ref Spectrum<float> absolutePowersTrace)
            => _readings.Spectrum(selectorString, "AbsolutePowersTrace[" + traceIndex + "]", out absolutePowersTrace);
    }

    public class RFmxLteMXChpResults
    {
        private readonly TraceReadings _readings;

        internal RFmxLteMXChpResults(RFmxLteMX signal) { _readings = new TraceReadings(signal, "Chp."); }

        public int FetchSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
            => _readings.Spectrum(selectorString, "Spectrum", out spectrum);
    }

    public class RFmxLteMXObwResults
    {
        private readonly TraceReadings _readings;

        internal RFmxLteMXObwResults(RFmxLteMX signal) { _readings = new TraceReadings(signal, "Obw."); }

        public int FetchSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
            => _readings.Spectrum(selectorString, "Spectrum", out spectrum);
    }

    public class RFmxLteMXSemResults
    {
        private readonly TraceReadings _readings;

        internal RFmxLteMXSemResults(RFmxLteMX signal) { _readings = new TraceReadings(signal, "Sem."); }

        public int FetchSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum, ref Spectrum<float> compositeMask)
        {
            var status = _readings.Spectrum(selectorString, "Spectrum.Spectrum", out spectrum);
            return TraceReadings.Worse(status, _readings.Spectrum(selectorString, "Spectrum.CompositeMask", out compositeMask));
        }
    }

    public class RFmxLteMXPvtResults
    {
        private readonly TraceReadings _readings;

        internal RFmxLteMXPvtResults(RFmxLteMX signal) { _readings = new TraceReadings(signal, "Pvt."); }

        public int FetchSignalPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> signalPower, ref AnalogWaveform<float> absoluteLimit)
        {
            var status = _readings.Waveform(selectorString, "SignalPowerTrace.SignalPower", out signalPower);
            return TraceReadings.Worse(status, _readings.Waveform(selectorString, "SignalPowerTrace.AbsoluteLimit", out absoluteLimit));
        }
    }

    public class RFmxLteMXModAccResults
    {
        private readonly TraceReadings _readings;

        internal RFmxLteMXModAccResults(RFmxLteMX signal) { _readings = new TraceReadings(signal, "ModAcc."); }

        #region Waveforms
        public int FetchEvmPerSubcarrierTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace)
            => _readings.Waveform(selectorString, "EvmPerSubcarrierTrace", out trace);

        public int FetchMaximumEvmPerSubcarrierTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace)
            => _readings.Waveform(selectorString, "MaximumEvmPerSubcarrierTrace", out trace);

        public int FetchEvmPerSlotTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace)
            => _readings.Waveform(selectorString, "EvmPerSlotTrace", out trace);

        public int FetchMaximumEvmPerSlotTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace)
            => _readings.Waveform(selectorString, "MaximumEvmPerSlotTrace", out trace);

        public int FetchMaximumFrequencyErrorPerSlotTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace)
            => _readings.Waveform(selectorString, "MaximumFrequencyErrorPerSlotTrace", out trace);

        public int FetchEvmPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace)
            => _readings.Waveform(selectorString, "EvmPerSymbolTrace", out trace);

        public int FetchMaximumEvmPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace)
            => _readings.Waveform(selectorString, "MaximumEvmPerSymbolTrace", out trace);

        public int FetchEvmHighPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace)
            => _readings.Waveform(selectorString, "EvmHighPerSymbolTrace", out trace);

        public int FetchEvmLowPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace)
            => _readings.Waveform(selectorString, "EvmLowPerSymbolTrace", out trace);

        public int FetchRmsMagnitudeErrorPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace)
            => _readings.Waveform(selectorString, "RmsMagnitudeErrorPerSymbolTrace", out trace);

        public int FetchMaximumMagnitudeErrorPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace)
            => _readings.Waveform(selectorString, "MaximumMagnitudeErrorPerSymbolTrace", out trace);

        public int FetchRmsPhaseErrorPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace)
            => _readings.Waveform(selectorString, "RmsPhaseErrorPerSymbolTrace", out trace);

        public int FetchMaximumPhaseErrorPerSymbolTrace(string selectorString, double timeout, ref AnalogWaveform<float> trace)
            => _readings.Waveform(selectorString, "MaximumPhaseErrorPerSymbolTrace", out trace);

        public int FetchInBandEmissionTrace(string selectorString, double timeout, ref AnalogWaveform<float> inBandEmission, ref AnalogWaveform<float> inBandEmissionMask)
        {
            var status = _readings.Waveform(selectorString, "InBandEmissionTrace.InBandEmission", out inBandEmission);
            return TraceReadings.Worse(status, _readings.Waveform(selectorString, "InBandEmissionTrace.InBandEmissionMask", out inBandEmissionMask));
        }

        public int FetchSpectralFlatnessTrace(string selectorString, double timeout, ref Spectrum<float> spectralFlatness, ref Spectrum<float> lowerMask, ref Spectrum<float> upperMask)
        {
            var status = _readings.Spectrum(selectorString, "SpectralFlatnessTrace.SpectralFlatness", out spectralFlatness);
            status = TraceReadings.Worse(status, _readings.Spectrum(selectorString, "SpectralFlatnessTrace.LowerMask", out lowerMask));
            return TraceReadings.Worse(status, _readings.Spectrum(selectorString, "SpectralFlatnessTrace.UpperMask", out upperMask));
        }

        /// <summary>Three equal-length arrays from "offset,emission,limit" triples.</summary>
        public int FetchSubblockInBandEmissionTrace(string selectorString, double timeout, ref double[] subblockInBandEmission, ref double[] subblockInBandEmissionMask, ref double[] subblockInBandEmissionRBIndices)
        {
            var status = _readings.Tuples(selectorString, "SubblockInBandEmissionTrace", 3, out var triples);
            subblockInBandEmissionRBIndices = new double[triples.Length];
            subblockInBandEmission = new double[triples.Length];
            subblockInBandEmissionMask = new double[triples.Length];
            for (int i = 0; i < triples.Length; i++)
            {
                subblockInBandEmissionRBIndices[i] = triples[i][0];
                subblockInBandEmission[i] = triples[i][1];
                subblockInBandEmissionMask[i] = triples[i][2];
            }
            return status;
        }
        #endregion

        #region Constellations
        public int FetchPuschConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] dataConstellation, ref ComplexSingle[] dmrsConstellation)
        {
            var status = _readings.Constellation(selectorString, "PuschConstellationTrace.Data", out dataConstellation);
            return TraceReadings.Worse(status, _readings.Constellation(selectorString, "PuschConstellationTrace.Dmrs", out dmrsConstellation));
        }

        public int FetchNPuschConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] dataConstellation, ref ComplexSingle[] dmrsConstellation)
        {
            var status = _readings.Constellation(selectorString, "NPuschConstellationTrace.Data", out dataConstellation);
            return TraceReadings.Worse(status, _readings.Constellation(selectorString, "NPuschConstellationTrace.Dmrs", out dmrsConstellation));
        }

        public int FetchPsschConstellationTrace(string selectorString, double timeout, ref ComplexSingle[] dataConstellation, ref ComplexSingle[] dmrsConstellation)
        {
            var status = _readings.Constellation(selectorString, "PsschConstellationTrace.Data", out dataConstellation);
            return TraceReadings.Worse(status, _readings.Constellation(selectorString, "PsschConstellationTrace.Dmrs", out dmrsConstellation));
        }

        /// <summary>SSS first, PSS second, as the plug-in reads them.</summary>
        public int FetchSynchronizationSignalConstellation(string selectorString, double timeout, ref ComplexSingle[] sssConstellation, ref ComplexSingle[] pssConstellation)
        {
            var status = _readings.Constellation(selectorString, "SynchronizationSignalConstellation.Sss", out sssConstellation);
            return TraceReadings.Worse(status, _readings.Constellation(selectorString, "SynchronizationSignalConstellation.Pss", out pssConstellation));
        }

        public int FetchSrsConstellation(string selectorString, double timeout, ref ComplexSingle[] constellation)
            => _readings.Constellation(selectorString, "SrsConstellation", out constellation);

        public int FetchCsrsConstellation(string selectorString, double timeout, ref ComplexSingle[] constellation)
            => _readings.Constellation(selectorString, "CsrsConstellation", out constellation);

        public int FetchPdschQpskConstellation(string selectorString, double timeout, ref ComplexSingle[] constellation)
            => _readings.Constellation(selectorString, "PdschQpskConstellation", out constellation);

        public int FetchPdsch16QamConstellation(string selectorString, double timeout, ref ComplexSingle[] constellation)
            => _readings.Constellation(selectorString, "Pdsch16QamConstellation", out constellation);

        public int FetchPdsch64QamConstellation(string selectorString, double timeout, ref ComplexSingle[] constellation)
            => _readings.Constellation(selectorString, "Pdsch64QamConstellation", out constellation);

        public int FetchPdsch256QamConstellation(string selectorString, double timeout, ref ComplexSingle[] constellation)
            => _readings.Constellation(selectorString, "Pdsch256QamConstellation", out constellation);

        public int FetchPdsch1024QamConstellation(string selectorString, double timeout, ref ComplexSingle[] constellation)
            => _readings.Constellation(selectorString, "Pdsch1024QamConstellation", out constellation);

        public int FetchDownlinkPbchConstellation(string selectorString, double timeout, ref ComplexSingle[] constellation)
            => _readings.Constellation(selectorString, "DownlinkPbchConstellation", out constellation);

        public int FetchDownlinkPcfichConstellation(string selectorString, double timeout, ref ComplexSingle[] constellation)
            => _readings.Constellation(selectorString, "DownlinkPcfichConstellation", out constellation);

        public int FetchDownlinkPdcchConstellation(string selectorString, double timeout, ref ComplexSingle[] constellation)
            => _readings.Constellation(selectorString, "DownlinkPdcchConstellation", out constellation);

        public int FetchDownlinkPhichConstellation(string selectorString, double timeout, ref ComplexSingle[] constellation)
            => _readings.Constellation(selectorString, "DownlinkPhichConstellation", out constellation);
        #endregion
    }

    /// <summary>Reads one measurement's traces from the session readings; empty trace and an error without one.</summary>
    internal sealed class TraceReadings
    {
        private readonly RFmxLteMX _signal;
        private readonly string _measurementPrefix;

        public TraceReadings(RFmxLteMX signal, string measurementPrefix)
        {
            _signal = signal;
            _measurementPrefix = measurementPrefix;
        }

        /// <summary>The first error of two statuses, else success.</summary>
        public static int Worse(int first, int second) => first != Status.Success ? first : second;

        public int Spectrum(string selectorString, string fetchName, out Spectrum<float> spectrum)
        {
            var status = Waveform(selectorString, fetchName, out double x0, out double dx, out float[] ys);
            spectrum = new Spectrum<float>(x0, dx, ys);
            return status;
        }

        public int Waveform(string selectorString, string fetchName, out AnalogWaveform<float> waveform)
        {
            var status = Waveform(selectorString, fetchName, out double x0, out double dx, out float[] ys);
            waveform = new AnalogWaveform<float>(x0, dx, ys);
            return status;
        }

        public int Constellation(string selectorString, string fetchName, out ComplexSingle[] constellation)
        {
            var status = Tuples(selectorString, fetchName, 2, out var pairs);
            constellation = new ComplexSingle[pairs.Length];
            for (int i = 0; i < pairs.Length; i++)
                constellation[i] = new ComplexSingle((float)pairs[i][0], (float)pairs[i][1]);
            return status;
        }

        public int Tuples(string selectorString, string fetchName, int width, out double[][] tuples)
        {
            tuples = new double[0][];
            if (!_signal.Readings.TryGet(selectorString, _measurementPrefix + fetchName, out var text))
                return Status.NoValue;
            return Readings.TryParseTuples(text, width, out tuples) ? Status.Success : Status.BadValue;
        }

        private int Waveform(string selectorString, string fetchName, out double x0, out double dx, out float[] ys)
        {
            x0 = 0;
            dx = 0;
            ys = new float[0];
            if (!_signal.Readings.TryGet(selectorString, _measurementPrefix + fetchName, out var text))
                return Status.NoValue;
            return Readings.TryParseWaveform(text, out x0, out dx, out ys) ? Status.Success : Status.BadValue;
        }
    }
}
