// Stand-in for the analyser driver's instrument session (NationalInstruments.RFmx.InstrMX): a plain
// in-memory session that holds its LTE signals by name and the readings file that stands in for
// what the analyser would measure. No hardware, no canned values.
using System;
using System.Collections.Generic;
using NationalInstruments.RFmx.LteMX;

namespace NationalInstruments.RFmx.InstrMX
{
    public enum RFmxInstrMXPersonalities
    {
        Lte = 1,
        LTE = Lte
    }

    public enum RFmxInstrMXSignalConfigurationState
    {
        NotCreated = 0,
        Configured = 1
    }

    /// <summary>Status codes the stand-in driver returns: 0 success, negative an error.</summary>
    internal static class Status
    {
        public const int Success = 0;
        /// <summary>Nothing written under the key, or no reading for it.</summary>
        public const int NoValue = -1;
        /// <summary>A value or reading is there but does not parse as the type asked for.</summary>
        public const int BadValue = -2;
        /// <summary>Nothing was initiated or analyzed into the result.</summary>
        public const int NoResult = -3;
    }

    public class RFmxInstrMX
    {
        private readonly Dictionary<string, RFmxLteMX> _lteSignals = new Dictionary<string, RFmxLteMX>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Opens a session; the stand-in has no hardware, so both strings are only accepted.</summary>
        public RFmxInstrMX(string resourceName, string optionString)
        {
        }

        internal Readings Readings { get; } = new Readings();

        /// <summary>
        /// Loads (adds to) the readings every signal of this session answers results and traces
        /// from; the format is described in Driver/Readings.cs. Throws FormatException on a bad line.
        /// </summary>
        public void LoadReadings(string path)
        {
            Readings.Load(path);
        }

        /// <summary>A scalar result reading for (selector string, attribute id), as written in the file.</summary>
        public int GetReading(string selectorString, int attributeId, out string value)
        {
            value = "";
            if (!Readings.TryGet(selectorString, attributeId, out var text))
                return Status.NoValue;
            value = text;
            return Status.Success;
        }

        /// <summary>Configured once the signal has been opened on this session, else NotCreated.</summary>
        public int GetSignalConfigurationState(string signalName, RFmxInstrMXPersonalities personality, out RFmxInstrMXSignalConfigurationState signalConfigurationState, out ulong timeStamp)
        {
            timeStamp = 0;
            signalConfigurationState = FindLteSignal(signalName) != null ? RFmxInstrMXSignalConfigurationState.Configured : RFmxInstrMXSignalConfigurationState.NotCreated;
            return Status.Success;
        }

        /// <summary>The result the signal last initiated or analyzed into ("" when none).</summary>
        public int GetActiveResultName(string signalName, RFmxInstrMXPersonalities personality, out string resultName, out int resultType)
        {
            resultType = 0;
            var signal = FindLteSignal(signalName);
            resultName = signal?.ActiveResultName ?? "";
            return signal != null ? Status.Success : Status.NoValue;
        }

        internal RFmxLteMX GetOrCreateLteSignal(string signalName)
        {
            signalName = signalName ?? "";
            if (!_lteSignals.TryGetValue(signalName, out var signal))
            {
                signal = new RFmxLteMX(this, signalName);
                _lteSignals.Add(signalName, signal);
            }
            return signal;
        }

        internal void RemoveLteSignal(RFmxLteMX signal)
        {
            if (_lteSignals.TryGetValue(signal.SignalName, out var held) && held == signal)
                _lteSignals.Remove(signal.SignalName);
        }

        /// <summary>Accepts a bare name or a "signal::name" selector.</summary>
        private RFmxLteMX FindLteSignal(string signalName)
        {
            var name = (signalName ?? "").Trim();
            if (name.IndexOf("::", StringComparison.Ordinal) >= 0)
                name = SelectorKey.SignalName(name);
            return _lteSignals.TryGetValue(name, out var signal) ? signal : null;
        }
    }
}
