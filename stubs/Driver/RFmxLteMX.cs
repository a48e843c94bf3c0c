// Stand-in for the analyser driver's LTE signal (NationalInstruments.RFmx.LteMX): a plain in-memory
// session that keeps every attribute written, per selector string and attribute id, answers reads
// from that store, records the result names measurements write to, and answers result fetches from
// the readings loaded into its RFmxInstrMX session. Also the Build*String selector helpers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.RFmx.LteMX
{
    public static class RFmxLteMXExtension
    {
        /// <summary>The session's default (empty-named) LTE signal.</summary>
        public static RFmxLteMX GetLteSignalConfiguration(this RFmxInstrMX instrSession)
        {
            return instrSession.GetOrCreateLteSignal("");
        }

        /// <summary>The session's LTE signal of that name, created on first use.</summary>
        public static RFmxLteMX GetLteSignalConfiguration(this RFmxInstrMX instrSession, string signalName)
        {
            return instrSession.GetOrCreateLteSignal(signalName);
        }
    }

    public class RFmxLteMX : IDisposable
    {
        /// <summary>The signal's Reference Level (the id src/Internal/ModeAttributes.cs names), which AutoLevel sets.</summary>
        private const int ReferenceLevelId = 3145730;
        private readonly RFmxInstrMX _session;
        private readonly Dictionary<string, object> _attributes = new Dictionary<string, object>();
        /// <summary>Result names written to, in first-written order ("" is the default result).</summary>
        private readonly List<string> _resultNames = new List<string>();

        internal RFmxLteMX(RFmxInstrMX session, string signalName)
        {
            _session = session;
            SignalName = signalName;
            Acp = new RFmxLteMXMeasurement<RFmxLteMXAcpResults>(new RFmxLteMXAcpResults(this));
            Chp = new RFmxLteMXMeasurement<RFmxLteMXChpResults>(new RFmxLteMXChpResults(this));
            ModAcc = new RFmxLteMXMeasurement<RFmxLteMXModAccResults>(new RFmxLteMXModAccResults(this));
            Obw = new RFmxLteMXMeasurement<RFmxLteMXObwResults>(new RFmxLteMXObwResults(this));
            Pvt = new RFmxLteMXMeasurement<RFmxLteMXPvtResults>(new RFmxLteMXPvtResults(this));
            Sem = new RFmxLteMXMeasurement<RFmxLteMXSemResults>(new RFmxLteMXSemResults(this));
        }

        internal string SignalName { get; }

        /// <summary>The result the last Initiate or Analyze call wrote to, or null.</summary>
        internal string ActiveResultName { get; private set; }

        internal Readings Readings => _session.Readings;

        public RFmxLteMXMeasurement<RFmxLteMXAcpResults> Acp { get; }

        public RFmxLteMXMeasurement<RFmxLteMXChpResults> Chp { get; }

        public RFmxLteMXMeasurement<RFmxLteMXModAccResults> ModAcc { get; }

        public RFmxLteMXMeasurement<RFmxLteMXObwResults> Obw { get; }

        public RFmxLteMXMeasurement<RFmxLteMXPvtResults> Pvt { get; }

        public RFmxLteMXMeasurement<RFmxLteMXSemResults> Sem { get; }

        #region Selector strings
        public static string BuildResultString(string resultName)
        {
            return "result::" + resultName;
        }

        public static string BuildSubblockString(string selectorString, int subblockNumber)
        {
            return Append(selectorString, "subblock", subblockNumber);
        }

        public static string BuildCarrierString(string selectorString, int carrierNumber)
        {
            return Append(selectorString, "carrier", carrierNumber);
        }

        public static string BuildOffsetString(string selectorString, int offsetNumber)
        {
            return Append(selectorString, "offset", offsetNumber);
        }

        public static string BuildClusterString(string selectorString, int clusterNumber)
        {
            return Append(selectorString, "cluster", clusterNumber);
        }

        public static string BuildSubframeString(string selectorString, int subframeNumber)
        {
            return Append(selectorString, "subframe", subframeNumber);
        }

        public static string BuildPdschString(string selectorString, int pdschNumber)
        {
            return Append(selectorString, "pdsch", pdschNumber);
        }

        private static string Append(string selectorString, string specifier, int number)
        {
            var part = specifier + number.ToString(CultureInfo.InvariantCulture);
            return string.IsNullOrEmpty(selectorString) ? part : selectorString + "/" + part;
        }
        #endregion

        #region Attribute store
        public int SetDouble(string selectorString, int attributeId, double value) => Set(selectorString, attributeId, value);

        public int SetInt32(string selectorString, int attributeId, int value) => Set(selectorString, attributeId, value);

        public int SetInt64(string selectorString, int attributeId, long value) => Set(selectorString, attributeId, value);

        public int SetBoolean(string selectorString, int attributeId, bool value) => Set(selectorString, attributeId, value);

        public int SetString(string selectorString, int attributeId, string value) => Set(selectorString, attributeId, value);

        public int GetString(string selectorString, int attributeId, out string value)
        {
            var status = Get(selectorString, attributeId, out value);
            value = value ?? "";
            return status;
        }

        /// <summary>Removes the stored value, so a later Get reports it as never written.</summary>
        public int ResetAttribute(string selectorString, RFmxLteMXPropertyId attributeId)
        {
            _attributes.Remove(AttributeKey(selectorString, (int)attributeId));
            return Status.Success;
        }

        private int Set(string selectorString, int attributeId, object value)
        {
            _attributes[AttributeKey(selectorString, attributeId)] = value;
            return Status.Success;
        }

        private int Get<T>(string selectorString, int attributeId, out T value)
        {
            value = default(T);
            if (!_attributes.TryGetValue(AttributeKey(selectorString, attributeId), out var stored))
                return Status.NoValue;
            try
            {
                value = (T)Convert.ChangeType(stored, typeof(T), CultureInfo.InvariantCulture);
                return Status.Success;
            }
            catch (Exception exception) when (exception is InvalidCastException || exception is FormatException || exception is OverflowException)
            {
                return Status.BadValue;
            }
        }

        private static string AttributeKey(string selectorString, int attributeId)
        {
            return SelectorKey.Normalise(selectorString) + "|" + attributeId.ToString(CultureInfo.InvariantCulture);
        }
        #endregion

        #region Measurements
        public int Commit(string selectorString) => Status.Success;

        public int AbortMeasurements(string selectorString) => Status.Success;

        public int SelectMeasurements(string selectorString, RFmxLteMXMeasurementTypes measurements, bool enableAllTraces) => Status.Success;

        public int SendSoftwareEdgeTrigger() => Status.Success;

        /// <summary>Runs into the named result; the stand-in completes at once.</summary>
        public int Initiate(string selectorString, string resultName)
        {
            RecordResult(resultName);
            return Status.Success;
        }

        public int AnalyzeIQ1Waveform(string selectorString, string resultName, ComplexWaveform<ComplexSingle> iq, bool reset, long reserved)
        {
            RecordResult(resultName);
            return Status.Success;
        }

        public int AnalyzeSpectrum1Waveform(string selectorString, string resultName, Spectrum<float> spectrum, bool reset, long reserved)
        {
            RecordResult(resultName);
            return Status.Success;
        }

        /// <summary>Succeeds for a result something was initiated or analyzed into.</summary>
        public int WaitForMeasurementComplete(string selectorString, double timeout)
        {
            return HasResult(selectorString) ? Status.Success : Status.NoResult;
        }

        public int CheckMeasurementStatus(string selectorString, out bool isDone)
        {
            isDone = HasResult(selectorString);
            return Status.Success;
        }

        /// <summary>The named results written to, and whether the default ("") result was.</summary>
        public int GetAllNamedResultNames(string selectorString, out string[] resultNames, out bool defaultResultExists)
        {
            resultNames = _resultNames.Where(name => name.Length > 0).ToArray();
            defaultResultExists = _resultNames.Contains("");
            return Status.Success;
        }

        /// <summary>
        /// Sets the Reference Level under the selector to the level the "AutoLevel" reading reports
        /// (0 and an error, with nothing set, without one).
        /// </summary>
        public int AutoLevel(string selectorString, double measurementInterval, out double referenceLevel)
        {
            referenceLevel = 0;
            if (!Readings.TryGet(selectorString, "AutoLevel", out var text))
                return Status.NoValue;
            return Readings.TryParseDouble(text, out referenceLevel) ? Set(selectorString, ReferenceLevelId, referenceLevel) : Status.BadValue;
        }

        /// <summary>The stand-in session has no ports.</summary>
        public int GetSelectedPorts(string selectorString, out string selectedPorts)
        {
            selectedPorts = "";
            return Status.Success;
        }

        /// <summary>Leaves the session; a later GetLteSignalConfiguration opens a fresh signal.</summary>
        public void Dispose()
        {
            _session.RemoveLteSignal(this);
        }

        private void RecordResult(string resultName)
        {
            resultName = resultName ?? "";
            if (!_resultNames.Contains(resultName))
                _resultNames.Add(resultName);
            ActiveResultName = resultName;
        }

        /// <summary>Whether the result in the selector's "result::name" part ("" when none) was written to.</summary>
        private bool HasResult(string selectorString)
        {
            var resultPart = (selectorString ?? "").Split('/').Select(part => part.Trim())
                .FirstOrDefault(part => part.StartsWith("result::", StringComparison.OrdinalIgnoreCase));
            var resultName = resultPart == null ? "" : resultPart.Substring("result::".Length);
            return _resultNames.Contains(resultName);
        }
        #endregion
    }
}
