// Stand-in for the host application's plug-in framework: the MEF export attributes, the mode and
// measurement contracts, BaseMeasurement (which builds a measurement in the host's order), results,
// and the driver operations the host hands to attributes and traces.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.RFmx.InstrMX;
using NationalInstruments.RFmx.LteMX;

namespace NationalInstruments.InstrumentFramework
{
    /// <summary>Exports a mode factory; the host reads the mode's name from it.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportModeFactoryAttribute : ExportAttribute
    {
        public ExportModeFactoryAttribute(string modeName, RFmxInstrMXPersonalities personality, string displayName, string shortName, string packageName,
            string registryLocation, string pluginNamespace, double weight, bool isDriverPlugin = false)
            : base(typeof(RFmx.Mode.IModeFactory))
        {
            ModeName = modeName;
        }

        public string ModeName { get; }
    }

    /// <summary>Exports a measurement factory for a mode.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportMeasurementFactoryAttribute : ExportAttribute
    {
        public ExportMeasurementFactoryAttribute(string measurementName, string modeName) : base(typeof(IMeasurementFactory))
        {
            MeasurementName = measurementName;
            ModeName = modeName;
        }

        public string MeasurementName { get; }
        public string ModeName { get; }
    }

    /// <summary>Metadata of an exported measurement factory.</summary>
    public interface IMeasurementFactoryInformation
    {
        string MeasurementName { get; }
        string ModeName { get; }
    }

    /// <summary>What the host hands to attribute creation (the stand-in passes nothing in it).</summary>
    public sealed class AttributeCreationInfo { }

    /// <summary>The host's notifications while waiting (unused by the stand-in).</summary>
    public interface IInstrumentNotificationCollection { }

    public enum ResultType { Primary, Snapshot, PersistedSnapshot }

    /// <summary>A named result of the analyser.</summary>
    public sealed class Result
    {
        public Result(string resultName, ResultType resultType) : this(resultName, resultName, resultType) { }

        public Result(string resultName, string displayName, ResultType resultType)
        {
            ResultName = resultName;
            DisplayName = displayName;
            ResultType = resultType;
        }

        public string ResultName { get; }
        public string DisplayName { get; }
        public ResultType ResultType { get; }
        public string SnapshotResultName => ResultName;
        public bool IsSnapshot() => ResultType != ResultType.Primary;
        public override string ToString() => $"{DisplayName} ({ResultType})";
    }

    /// <summary>A measurement the host builds, shows and runs.</summary>
    public interface IMeasurement
    {
        string Name { get; }
        string ShortName { get; }
        IDriverAttribute MeasurementEnabledAttribute { get; }
        IMeasurementSettingsPanel SettingsPanel { get; }
        IEnumerable<IDriverAttribute> Attributes { get; }
        IEnumerable<IDriverAttribute> Results { get; }
        IEnumerable<IRepeatedAttributesCollection> AttributeCollections { get; }
        IEnumerable<IRepeatedAttributesCollection> ResultCollections { get; }
        IEnumerable<ITrace> Traces { get; }
        IEnumerable<IResultsTablesGrouping> ResultsTablesGroupings { get; }
        IEnumerable<string> GetDataCaptureConfigurationAttributesTag();
        void Build(IEnumerable<IDriverAttribute> modeAttributes);
    }

    /// <summary>Base of a measurement: the host builds it in the order of <see cref="Build"/>.</summary>
    public abstract class BaseMeasurement : IMeasurement
    {
        private readonly IMarkerCollection _markerCollection;
        private readonly AttributeCreationInfo _attributeCreationInfo;

        protected BaseMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            _markerCollection = modeMarkerCollection;
            _attributeCreationInfo = attributeCreationInfo;
        }

        public abstract string Name { get; }
        public abstract string ShortName { get; }
        public virtual bool SupportsCompositeMeasurement => false;
        public abstract IDriverAttribute MeasurementEnabledAttribute { get; }
        public abstract IMeasurementSettingsPanel SettingsPanel { get; }
        public abstract IEnumerable<ITrace> DefaultVisibleTraces { get; }
        public abstract IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }

        public IEnumerable<IDriverAttribute> Attributes { get; private set; } = Enumerable.Empty<IDriverAttribute>();
        public IEnumerable<IDriverAttribute> Results { get; private set; } = Enumerable.Empty<IDriverAttribute>();
        public IEnumerable<IRepeatedAttributesCollection> AttributeCollections { get; private set; } = Enumerable.Empty<IRepeatedAttributesCollection>();
        public IEnumerable<IRepeatedAttributesCollection> ResultCollections { get; private set; } = Enumerable.Empty<IRepeatedAttributesCollection>();
        public IEnumerable<ITrace> Traces { get; private set; } = Enumerable.Empty<ITrace>();
        public IEnumerable<IResultsTablesGrouping> ResultsTablesGroupings { get; private set; } = Enumerable.Empty<IResultsTablesGrouping>();

        public abstract IEnumerable<IDriverAttribute> CreateAttributes();
        public abstract IEnumerable<string> GetDataCaptureConfigurationAttributesTag();
        public abstract IEnumerable<IDriverAttribute> CreateResults();
        public abstract IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo);
        public abstract IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();
        public abstract IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);

        protected virtual IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings() => CreateDefaultResultsTablesGroupings(new BaseMeasurementResultsFormatter());

        protected IEnumerable<IResultsTablesGrouping> CreateDefaultResultsTablesGroupings(BaseMeasurementResultsFormatter formatter)
            => new[] { new ResultsTablesGrouping(Name, formatter, Results, ResultCollections) };

        /// <summary>
        /// Builds attributes, results, settings collections, result collections, traces (given the
        /// mode's and this measurement's attributes) and results tables, in that order.
        /// </summary>
        public void Build(IEnumerable<IDriverAttribute> modeAttributes)
        {
            Attributes = CreateAttributes().ToList();
            Results = CreateResults().ToList();
            AttributeCollections = CreateAttributeCollections(_attributeCreationInfo).ToList();
            ResultCollections = CreateResultCollections().ToList();
            Traces = CreateTraces(modeAttributes.Concat(Attributes).ToList(), ResultCollections, _markerCollection).ToList();
            ResultsTablesGroupings = CreateResultsTablesGroupings().ToList();
        }
    }

    /// <summary>Results shown in one table, formatted by the measurement's formatter.</summary>
    public interface IResultsTablesGrouping
    {
        string Name { get; }
        BaseMeasurementResultsFormatter Formatter { get; }
        IEnumerable<IDriverAttribute> Results { get; }
        IEnumerable<IRepeatedAttributesCollection> ResultCollections { get; }
    }

    public sealed class ResultsTablesGrouping : IResultsTablesGrouping
    {
        public ResultsTablesGrouping(string name, BaseMeasurementResultsFormatter formatter, IEnumerable<IDriverAttribute> results, IEnumerable<IRepeatedAttributesCollection> resultCollections)
        {
            Name = name;
            Formatter = formatter;
            Results = results;
            ResultCollections = resultCollections;
        }

        public string Name { get; }
        public BaseMeasurementResultsFormatter Formatter { get; }
        public IEnumerable<IDriverAttribute> Results { get; }
        public IEnumerable<IRepeatedAttributesCollection> ResultCollections { get; }
    }

    /// <summary>Formats results; a measurement's formatter adds subgroups of result tags.</summary>
    public class BaseMeasurementResultsFormatter
    {
        public virtual IEnumerable<string> GetSubgroups(string groupIdentifier) => Enumerable.Empty<string>();

        public virtual IEnumerable<(string, string)> GetAttributeIdentifierAndDisplayNamePairsForSubGroup(string subGroupIdentifier) => Enumerable.Empty<(string, string)>();

        protected IEnumerable<(string, string)> GetAttributeIdentifierAndDisplayNamePairsForSubGroup(string subGroupIdentifier, IDictionary<string, List<(string, string)>> subGroupDictionary)
            => subGroupDictionary.TryGetValue(subGroupIdentifier, out var pairs) ? pairs : Enumerable.Empty<(string, string)>();

        public virtual string Format(IDriverAttribute attribute) => attribute.FormattedValue;
    }

    /// <summary>Creates one measurement of a mode.</summary>
    public interface IMeasurementFactory
    {
        string MeasurementName { get; }
        int MeasurementEnabledAttributeIdentifier { get; }
        IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo);
    }

    /// <summary>Attribute identity the host needs without creating the attribute.</summary>
    public class RFmxAttributeInfo
    {
        public RFmxAttributeInfo(int identifier, string signalSpecifier, string tag)
        {
            Identifier = identifier;
            SignalSpecifier = signalSpecifier;
            Tag = tag;
        }

        public RFmxAttributeInfo(string signalSpecifier, string tag) : this(0, signalSpecifier, tag) { }

        public int Identifier { get; }
        public string SignalSpecifier { get; }
        public string Tag { get; }
    }

    public class RFmxEnumAttributeInfo : RFmxAttributeInfo
    {
        public RFmxEnumAttributeInfo(int identifier, string signalSpecifier, string tag, IDictionary<long, string> supportedEnumValuePairs) : base(identifier, signalSpecifier, tag)
        {
        }
    }

}

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>Markers of the mode's traces (the stand-in keeps none).</summary>
    public interface IMarkerCollection { }
}

namespace NationalInstruments.InstrumentFramework.RFmx.Mode
{
    /// <summary>The mode a plug-in exports: its attributes, collections, panel, operations and measurements.</summary>
    public interface IModeFactory
    {
        IDictionary<string, int> MeasurementEnabledAttributeIdentifiersByName { get; }
        RFmxAttributeInfo SelectedPortAttributeInfo { get; }
        IModeOperations CreateModeOperations();
        IEnumerable<IDriverAttribute> CreateModeAttributes(AttributeCreationInfo attributeCreationInfo);
        IEnumerable<IRepeatedAttributesCollection> CreateModeRepeatedAttributesCollections(IEnumerable<IDriverAttribute> modeAttributes);
        IModeSettingsPanel CreateSettingsPanel();
        IEnumerable<IDriverAttribute> GetAttributesThatOverrideDriverDefault(IDictionary<string, IDriverAttribute> modeAttributesByTag, IDictionary<string, IRepeatedAttributesCollection> modeRepeatedAttributesCollectionsByIndexTag);
        IEnumerable<string> GetDataCaptureConfigurationAttributesTag();
        IMarkerCollection CreateModeMarkerCollection();
        IEnumerable<IMeasurement> CreateMeasurements(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo);
        IEnumerable<string> GetSupportedMeasurements();
    }

    /// <summary>The mode's operations on the analyser session.</summary>
    public interface IModeOperations : IDisposable
    {
        string ActiveSignalName { get; }
        Result CurrentResult { get; }
        void Initialize(string signalName, RFmxInstrMX instrSession);
        int GetSelectorString(IDictionary<string, int> selectorStringDictionary, out string value, SelectorStringActionBuilder selectorStringActionBuilder = null);
        int ResetAttribute(string selectorString, int identifier);
        int Commit(string selectorString);
        int Initiate();
        int WaitForMeasurementComplete(double timeout, IInstrumentNotificationCollection notificationCollection);
        IEnumerable<Result> GetAllResults();
        void ChangeResult(Result newResult);
        string CurrentResultName { get; }
        RFmxInstrMXPersonalities PersonalityID { get; }
        bool CachedResultAvailable { get; }
        RFmxAttributeInfo LimitedConfigurationChangeAttributeInfo { get; }
        int NumberOfSubblockAttributeId { get; }
        void InitializeForMonitorMode(string signalName, Result result, RFmxInstrMX instrSession);
        void ChangeSignalConfigurationName(string newSignalName, RFmxInstrMX instrSession);
        void GetSnapshotStringSpecifiers(IDictionary<string, int> selectorStringDictionary, ref string selectorString);
        int AbortMeasurements(string selectorString);
        void AnalyzeIQWaveform(ComplexWaveform<ComplexSingle> waveform);
        void AnalyzeSpectrumWaveform(Spectrum<float> spectrum);
        int ConfigureFrequencyStartStop(string selectorString, double startFrequency, double stopFrequency);
        int EnableDefaultMeasurement();
        int ImportGenerationConfiguration(string filePath);
        void AutoLevel(double measurementInterval, double measurementBandwidth);
        void GetSelectedPorts(out string selectedPorts);
        bool IsMeasurementDone();
        void SendSoftwareEdgeTrigger();
    }

    /// <summary>Metadata of an exported mode factory.</summary>
    public interface IModeFactoryInformation
    {
        string ModeName { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>Per-subblock legacy centre frequency attributes of a mode.</summary>
    public interface ILegacyFrequencyOperations
    {
        IEnumerable<int> LegacyPerSubblockAttributeIds { get; }
    }

    /// <summary>The host's driver operations: writes and reads attributes on a signal of the session.</summary>
    public interface IDriverOperations : InstrumentFramework.IDriverOperations
    {
        IModeOperations ModeOperations { get; }
        bool IsAnyLegacyCenterFrequencyAttributesAuthored();
    }

    /// <summary>
    /// The host's driver operations over a stand-in session: values are written to and read from
    /// the mode's signal under the selector string with the signal part removed, as the fetches do.
    /// </summary>
    public sealed class DriverOperations : IDriverOperations
    {
        private readonly RFmxLteMX _signal;
        private readonly HashSet<int> _writtenPerSubblock = new HashSet<int>();

        public DriverOperations(IModeOperations modeOperations, RFmxInstrMX session)
        {
            ModeOperations = modeOperations;
            Session = session;
            _signal = string.IsNullOrEmpty(modeOperations.ActiveSignalName) ? session.GetLteSignalConfiguration() : session.GetLteSignalConfiguration(modeOperations.ActiveSignalName);
        }

        public IModeOperations ModeOperations { get; }

        public RFmxInstrMX Session { get; }

        /// <summary>Whether a legacy per-subblock centre frequency attribute was written under a subblock selector.</summary>
        public bool IsAnyLegacyCenterFrequencyAttributesAuthored()
            => ModeOperations is ILegacyFrequencyOperations legacy && legacy.LegacyPerSubblockAttributeIds.Any(_writtenPerSubblock.Contains);

        public int SetAttribute(string selectorString, int identifier, object value)
        {
            var selector = SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString);
            if (selector.Split('/').Any(part => part.StartsWith("subblock", StringComparison.OrdinalIgnoreCase)))
                _writtenPerSubblock.Add(identifier);
            switch (value)
            {
                case bool b: return _signal.SetBoolean(selector, identifier, b);
                case double d: return _signal.SetDouble(selector, identifier, d);
                case long l: return _signal.SetInt64(selector, identifier, l);
                case int i: return _signal.SetInt32(selector, identifier, i);
                default: return _signal.SetString(selector, identifier, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Sets the attribute's value on every other attribute that holds the same driver value (the same
        /// non-zero identifier and selector string), as the host keeps one value per driver attribute.
        /// </summary>
        public void ShareValue(IDriverAttribute attribute, IEnumerable<IDriverAttribute> attributes)
        {
            if (attribute.Identifier == 0)
                return;
            var selector = attribute.SelectorStringBuilder.GetSelectorString(this, SelectorStringUtility.ConfigureActions);
            var value = Convert.ToString(attribute.Value, System.Globalization.CultureInfo.InvariantCulture);
            foreach (var other in attributes.Where(x => x != attribute && x.Identifier == attribute.Identifier).ToList())
            {
                if (other.SelectorStringBuilder.GetSelectorString(this, SelectorStringUtility.ConfigureActions) == selector)
                    other.TrySetValue(value, out _);
            }
        }

        /// <summary>Reads what was written, or else what the analyser measured (the session's readings).</summary>
        public int GetAttribute(string selectorString, int identifier, out object value)
        {
            var selector = SelectorStringUtility.RemoveSignalSpecifierFromSelectorString(selectorString);
            value = null;
            if (_signal.GetString(selector, identifier, out var written) == 0)
            {
                value = written;
                return 0;
            }
            var error = Session.GetReading(selector, identifier, out string reading);
            if (error == 0)
                value = reading;
            return error;
        }
    }

    /// <summary>Actions that add mode-specific parts to a selector string.</summary>
    public class SelectorStringActionBuilder
    {
        public delegate void ModeSelectorStringBuilderDelegate(IModeOperations modeOperations, IDictionary<string, int> selectorStringDictionary, ref string selectorString);

        public List<ModeSelectorStringBuilderDelegate> ModeSelectorStringAppendActions { get; } = new List<ModeSelectorStringBuilderDelegate>();
    }

    /// <summary>Selector-string work: signal and result parts, appending and removing specifiers.</summary>
    public static class SelectorStringUtility
    {
        /// <summary>The actions used when attributes are written (none beyond the mode's own parts).</summary>
        public static SelectorStringActionBuilder ConfigureActions { get; } = new SelectorStringActionBuilder();

        /// <summary>The actions used when results are read and traces fetched: the mode adds the chosen snapshot.</summary>
        public static SelectorStringActionBuilder QueryActions { get; } = new SelectorStringActionBuilder
        {
            ModeSelectorStringAppendActions = { (IModeOperations modeOperations, IDictionary<string, int> selectorStringDictionary, ref string selectorString) => modeOperations.GetSnapshotStringSpecifiers(selectorStringDictionary, ref selectorString) }
        };

        public static string BuildSignalString(string signalName) => string.IsNullOrEmpty(signalName) ? string.Empty : "signal::" + signalName;

        public static string AppendSelectorString(string selectorString, string specifier)
        {
            if (string.IsNullOrEmpty(selectorString))
                return specifier ?? string.Empty;
            if (string.IsNullOrEmpty(specifier))
                return selectorString;
            return selectorString + "/" + specifier;
        }

        public static string RemoveSignalSpecifierFromSelectorString(string selectorString) => RemoveSpecifierFromSelectorString(selectorString, "signal::");

        /// <summary>Drops every part of the selector string that starts with the specifier.</summary>
        public static string RemoveSpecifierFromSelectorString(string selectorString, string specifier)
            => string.Join("/", (selectorString ?? string.Empty).Split('/').Where(part => part.Length > 0 && !part.StartsWith(specifier, StringComparison.OrdinalIgnoreCase)));
    }

    /// <summary>Lookups over attributes by tag and selector context.</summary>
    public static class AttributeUtility
    {
        /// <summary>The first attribute with the tag; throws when there is none, as the host does.</summary>
        public static IDriverAttribute GetAttributeFromTag(this IEnumerable<IDriverAttribute> attributes, string tag)
            => attributes.FirstOrDefault(attribute => attribute.Tag == tag) ?? throw new KeyNotFoundException($"No attribute with tag {tag}");

        /// <summary>The attribute with the tag whose selector context the given context contains.</summary>
        public static IDriverAttribute GetAttributeFromTagAndSelectorString(IEnumerable<IDriverAttribute> attributes, string tag, IDictionary<string, int> selectorString)
            => attributes.OfType<IRFmxAttribute>().FirstOrDefault(attribute => attribute.Tag == tag && CompareRfmxSelectorString(attribute, selectorString))
               ?? throw new KeyNotFoundException($"No attribute with tag {tag} under the given selector");

        /// <summary>Whether the given context contains the attribute's context (a subblock attribute serves its carriers).</summary>
        public static bool CompareRfmxSelectorString(IRFmxAttribute attribute, IDictionary<string, int> selectorString)
            => attribute.SelectorStringDictionary.All(part => selectorString.TryGetValue(part.Key, out var index) && index == part.Value);

        /// <summary>The parent index attribute's context with one more specifier.</summary>
        public static IDictionary<string, int> AppendSelectorString(IDriverAttribute parentIndexAttribute, string specifier, int index)
        {
            var context = new Dictionary<string, int>(((IRFmxAttribute)parentIndexAttribute).SelectorStringDictionary);
            context[specifier] = index;
            return context;
        }
    }

    /// <summary>Creates the default marker collection.</summary>
    public static class MarkerCollectionFactory
    {
        public static InstrumentFramework.RFSigAn.IMarkerCollection CreateDefaultMarkerCollection() => new MarkerCollection();

        private sealed class MarkerCollection : InstrumentFramework.RFSigAn.IMarkerCollection { }
    }

    /// <summary>Value maps shared by the modes.</summary>
    public static class Constants
    {
        /// <summary>Whether only limited configuration changes are made between runs (off or on).</summary>
        public static IDictionary<long, string> DefaultLimitedConfigurationChangeAttributeSupportedEnumValuePairs { get; } = new Dictionary<long, string>
        {
            { 0, "Disabled" }, { 1, "Enabled" }
        };

        /// <summary>Digital edge trigger sources: the PXI trigger lines.</summary>
        public static IDictionary<string, string> DigitalEdgeSourceValuesDictionary { get; } =
            Enumerable.Range(0, 8).ToDictionary(i => "PXI_Trig" + i, i => "PXI_Trig" + i);
    }

    /// <summary>Tags of attributes the host itself owns.</summary>
    public enum InstrAttributeTag { DigitalEdge_Advanced_Holdoff, Dut_Frequency_Offset }

    /// <summary>The host's limited-configuration-change attribute.</summary>
    public static class LimitedConfigurationChangeAttribute
    {
        public const string LimitedConfigurationChangeAttributeTag = "LimitedConfigurationChange";
    }

    /// <summary>The host's force-trigger button, shown for a software trigger: pressed, it sends one to the session.</summary>
    public sealed class ForceTriggerAttribute : ModeActionAttribute
    {
        public const string ForceTriggerAttributeTag = "ForceTrigger";

        public ForceTriggerAttribute(string triggerTypeTag)
            : base("Force Trigger", ForceTriggerAttributeTag, new TriggerTypeStateChecker(triggerTypeTag, RFmxTriggerType.Software), modeOperations => modeOperations.SendSoftwareEdgeTrigger()) { }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.Plugin
{
    /// <summary>Placeholder of the host's plug-in namespace, which the plug-in imports.</summary>
    internal static class PluginNamespace { }
}
