// Stand-in for the host application's state, units and range checkers and value formatters:
// each state checker is evaluated over the attributes it is given, as the plug-in wrote them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.LteMX;

namespace NationalInstruments.InstrumentFramework
{
    /// <summary>Units the attributes are shown in.</summary>
    public enum Units
    {
        None, Unknown, Unitless, Hertz, Seconds, Second, Time, Samples, Percent, Degrees, RadiansOrDegrees, PartsPerMillion,
        Decibels, DecibelRatio, DecibelRelativeToCarrier, DecibelsCarrier, dBc, VirtualDecibel, PowerRatio, DecibelPerHertz,
        dBm, DBm, DecibelsMilliwatts, DecibelMilliwatts, DecibelMilliWatts
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>Link directions of the LTE signal; the numbers are the link direction attribute's values.</summary>
    public enum RFmxLinkDirection
    {
        Downlink = 0, Uplink = 1, Sidelink = 2, ChannelBasedSensing = 3,
        DownlinkENodeB = Downlink, UplinkUE = Uplink, SidelinkUE = Sidelink
    }

    /// <summary>Trigger types; the numbers are the trigger type attribute's values.</summary>
    public enum RFmxTriggerType { None = 0, DigitalEdge = 1, IQPowerEdge = 2, Software = 3 }

    /// <summary>Decides whether an attribute is shown and whether it can be edited.</summary>
    public interface IStateChecker
    {
        void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled);
        IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes);
        bool CheckForConfigure(IDriverAttribute currentAttribute, IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities);
    }

    /// <summary>Visible and enabled; the base of the other checkers.</summary>
    public class BaseEnabledStateChecker : IStateChecker
    {
        public virtual void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = true;
            enabled = true;
        }

        public virtual IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes) => Enumerable.Empty<IDriverAttribute>();

        public virtual bool CheckForConfigure(IDriverAttribute currentAttribute, IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities)
        {
            CheckState(attributes, deviceCapabilities, out var visible, out var enabled);
            return enabled;
        }

        /// <summary>Value of the attribute with the tag, as a number (booleans as 0/1).</summary>
        protected static long ValueOf(IEnumerable<IDriverAttribute> attributes, string tag)
        {
            var value = AttributeUtility.GetAttributeFromTag(attributes, tag).Value;
            return value is bool b ? (b ? 1 : 0) : Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        protected static IEnumerable<IDriverAttribute> Tagged(IEnumerable<IDriverAttribute> attributes, params string[] tags) =>
            tags.Select(tag => AttributeUtility.GetAttributeFromTag(attributes, tag)).ToList();
    }

    public class DefaultStateChecker : BaseEnabledStateChecker { }

    public class ReferenceLevelHeadroomStateChecker : BaseEnabledStateChecker { }

    /// <summary>Shown but never editable.</summary>
    public class ReadOnlyStateChecker : BaseEnabledStateChecker
    {
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = true;
            enabled = false;
        }
    }

    /// <summary>Checks whose outcome is one attribute's value compared with the given ones.</summary>
    public abstract class ValueStateChecker : BaseEnabledStateChecker
    {
        private readonly string _tag;
        private readonly long[] _values;
        private readonly bool _decidesVisibility;

        protected ValueStateChecker(string tag, bool decidesVisibility, params long[] values)
        {
            _tag = tag;
            _values = values;
            _decidesVisibility = decidesVisibility;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            var matches = _values.Contains(ValueOf(attributes, _tag));
            if (_decidesVisibility)
                visible = matches;
            else
                enabled = matches;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes) => Tagged(attributes, _tag);
    }

    /// <summary>Shown for the given link directions.</summary>
    public class LinkDirectionStateChecker : ValueStateChecker
    {
        public LinkDirectionStateChecker(string linkDirectionTag, RFmxLinkDirection linkDirection) : base(linkDirectionTag, true, (long)linkDirection) { }

        public LinkDirectionStateChecker(string linkDirectionTag, IEnumerable<RFmxLinkDirection> linkDirections) : base(linkDirectionTag, true, linkDirections.Select(x => (long)x).ToArray()) { }
    }

    /// <summary>Results shown while their measurement is enabled.</summary>
    public class MeasurementResultStateChecker : ValueStateChecker
    {
        public MeasurementResultStateChecker(string measurementEnabledTag) : base(measurementEnabledTag, true, 1) { }
    }

    /// <summary>Traces shown while their measurement and its traces are enabled.</summary>
    public class MeasurementTraceStateChecker : VisibilityStateChecker
    {
        public MeasurementTraceStateChecker(string measurementEnabledTag, string allTracesEnabledTag)
            : base(new IStateChecker[] { new MeasurementResultStateChecker(measurementEnabledTag), new MeasurementResultStateChecker(allTracesEnabledTag) }) { }
    }

    /// <summary>Editable while the auto attribute is off (RBW).</summary>
    public class RBWStateChecker : ValueStateChecker
    {
        public RBWStateChecker(string autoBandwidthTag) : base(autoBandwidthTag, false, 0) { }
    }

    /// <summary>Editable while the auto attribute is off (sweep time).</summary>
    public class SweepTimeStateChecker : ValueStateChecker
    {
        public SweepTimeStateChecker(string autoSweepTimeTag) : base(autoSweepTimeTag, false, 0) { }
    }

    /// <summary>Editable while the auto attribute has the given value.</summary>
    public class AutoAttributeStateChecker : ValueStateChecker
    {
        public AutoAttributeStateChecker(string autoAttributeTag, bool valueEnablingAttribute) : base(autoAttributeTag, false, valueEnablingAttribute ? 1 : 0) { }
    }

    /// <summary>Shown while the auto attribute has the given value.</summary>
    public class AutoAttributeBasedVisibilityStateChecker : ValueStateChecker
    {
        public AutoAttributeBasedVisibilityStateChecker(string autoAttributeTag, bool valueShowingAttribute) : base(autoAttributeTag, true, valueShowingAttribute ? 1 : 0) { }
    }

    /// <summary>Editable while the enum attribute has the given value.</summary>
    public class EnumValueBasedEnabledStateChecker<T> : ValueStateChecker
    {
        public EnumValueBasedEnabledStateChecker(string tag, T valueEnablingAttribute) : base(tag, false, Convert.ToInt64(valueEnablingAttribute, CultureInfo.InvariantCulture)) { }
    }

    /// <summary>Shown for the given trigger type.</summary>
    public class TriggerTypeStateChecker : ValueStateChecker
    {
        public TriggerTypeStateChecker(string triggerTypeTag, RFmxTriggerType triggerType) : base(triggerTypeTag, true, (long)triggerType) { }
    }

    /// <summary>Editable while a trigger is chosen.</summary>
    public class TriggerEnabledStateChecker : ValueStateChecker
    {
        public TriggerEnabledStateChecker(string triggerTypeTag)
            : base(triggerTypeTag, false, (long)RFmxTriggerType.DigitalEdge, (long)RFmxTriggerType.IQPowerEdge, (long)RFmxTriggerType.Software) { }
    }

    /// <summary>Shown for TDD (duplex scheme value 1).</summary>
    public class ULDLConfigurationStateChecker : ValueStateChecker
    {
        public ULDLConfigurationStateChecker(string duplexSchemeTag) : base(duplexSchemeTag, true, (long)RFmxLteMXDuplexScheme.Tdd) { }
    }

    /// <summary>Shown for the Dynamic Range measurement method (value 1); the offset itself is editable while its auto is off.</summary>
    public class IFOutputPowerOffsetAutoStateChecker : ValueStateChecker
    {
        public IFOutputPowerOffsetAutoStateChecker(string measurementMethodTag) : base(measurementMethodTag, true, 1) { }
    }

    public class IFOutputPowerOffsetStateChecker : VisibilityStateChecker
    {
        public IFOutputPowerOffsetStateChecker(string measurementMethodTag, string autoTag)
            : base(new IStateChecker[] { new IFOutputPowerOffsetAutoStateChecker(measurementMethodTag), new AutoAttributeStateChecker(autoTag, false) }) { }
    }

    /// <summary>Shown for the Sequential FFT measurement method (value 2).</summary>
    public class SequentialFFTSizeStateChecker : ValueStateChecker
    {
        public SequentialFFTSizeStateChecker(string measurementMethodTag) : base(measurementMethodTag, true, 2) { }
    }

    /// <summary>Noise compensation needs a device that supports it; the stand-in has none to ask, so it shows.</summary>
    public class SpectralNoiseCompensationStateChecker : BaseEnabledStateChecker { }

    /// <summary>Shown when the collections with the tags hold one instance; the stand-in has none to count, so it shows.</summary>
    public class SingleRepeatedCollectionStateChecker : BaseEnabledStateChecker
    {
        public SingleRepeatedCollectionStateChecker(IEnumerable<string> collectionIndexTags) { }
    }

    /// <summary>The inner checker, and editable while the auto minimum quiet time is off.</summary>
    public class MinQuietTimeStateChecker : VisibilityStateChecker
    {
        public MinQuietTimeStateChecker(string minimumQuietTimeModeTag, IStateChecker stateChecker)
            : base(new[] { stateChecker, new AutoAttributeStateChecker(minimumQuietTimeModeTag, false) }) { }
    }

    /// <summary>Shown and enabled only where every inner checker says so.</summary>
    public class VisibilityStateChecker : BaseEnabledStateChecker
    {
        private readonly List<IStateChecker> _stateCheckers;

        public VisibilityStateChecker(IEnumerable<IStateChecker> stateCheckers)
        {
            _stateCheckers = stateCheckers.ToList();
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = true;
            enabled = true;
            foreach (var stateChecker in _stateCheckers)
            {
                stateChecker.CheckState(attributes, deviceCapabilities, out var innerVisible, out var innerEnabled);
                visible &= innerVisible;
                enabled &= innerEnabled;
            }
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes) =>
            _stateCheckers.SelectMany(x => x.GetAttributesCausingVisibilityChange(attributes)).ToList();
    }

    public class CompositeStateChecker : VisibilityStateChecker
    {
        public CompositeStateChecker(params IStateChecker[] stateCheckers) : base(stateCheckers) { }
    }

    /// <summary>Units of an attribute's value.</summary>
    public interface IUnitsChecker
    {
        string UnitsLabel { get; }
    }

    public class DefaultMetricUnitsChecker : IUnitsChecker
    {
        private static readonly Dictionary<Units, string> _labels = new Dictionary<Units, string>
        {
            { Units.Hertz, "Hz" }, { Units.Seconds, "s" }, { Units.Second, "s" }, { Units.Time, "s" }, { Units.Percent, "%" },
            { Units.Degrees, "deg" }, { Units.PartsPerMillion, "ppm" }, { Units.Decibels, "dB" }, { Units.DecibelRatio, "dB" },
            { Units.DecibelRelativeToCarrier, "dBc" }, { Units.DecibelsCarrier, "dBc" }, { Units.dBc, "dBc" }, { Units.VirtualDecibel, "dB" },
            { Units.PowerRatio, "dB" }, { Units.DecibelPerHertz, "dBm/Hz" }, { Units.dBm, "dBm" }, { Units.DBm, "dBm" },
            { Units.DecibelsMilliwatts, "dBm" }, { Units.DecibelMilliwatts, "dBm" }, { Units.DecibelMilliWatts, "dBm" }, { Units.Samples, "samples" }
        };

        public DefaultMetricUnitsChecker(Units units = Units.None)
        {
            Units = units;
        }

        public Units Units { get; }

        public string UnitsLabel => _labels.TryGetValue(Units, out var label) ? label : string.Empty;
    }

    /// <summary>Units chosen by another attribute (EVM, power, level type, reference level): unknown until the host resolves them.</summary>
    public class SelectedUnitsChecker : IUnitsChecker
    {
        public string UnitsLabel => string.Empty;
    }

    public class EVMUnitsChecker : SelectedUnitsChecker { public EVMUnitsChecker(string evmUnitsTag) { } }

    public class PowerUnitsChecker : SelectedUnitsChecker { public PowerUnitsChecker(string powerUnitsTag) { } }

    public class LevelTypeUnitsChecker : SelectedUnitsChecker { public LevelTypeUnitsChecker(string levelTypeTag) { } }

    public class ReferenceLevelUnitsChecker : SelectedUnitsChecker { }

    /// <summary>Refuses what its range excludes.</summary>
    public interface IRangeChecker<T>
    {
        bool Check(string tag, T value, out string error);
    }

    public class DefaultDoubleRangeChecker : IRangeChecker<double>
    {
        public DefaultDoubleRangeChecker(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public double Minimum { get; }
        public double Maximum { get; }

        public bool Check(string tag, double value, out string error)
        {
            error = value >= Minimum && value <= Maximum ? null : $"{tag}: {value.ToString(CultureInfo.InvariantCulture)} is outside [{Minimum.ToString(CultureInfo.InvariantCulture)}, {Maximum.ToString(CultureInfo.InvariantCulture)}]";
            return error == null;
        }
    }

    public class DefaultIntegerRangeChecker : IRangeChecker<long>
    {
        public DefaultIntegerRangeChecker(long minimum, long maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public long Minimum { get; }
        public long Maximum { get; }

        public bool Check(string tag, long value, out string error)
        {
            error = value >= Minimum && value <= Maximum ? null : $"{tag}: {value} is outside [{Minimum}, {Maximum}]";
            return error == null;
        }
    }

    public class Range : DefaultIntegerRangeChecker
    {
        public Range(long minimum, long maximum) : base(minimum, maximum) { }

        public Range(int min, int max) : base(min, max) { }
    }

    /// <summary>Formats a double for display.</summary>
    public interface IDoubleFormatter
    {
        string Format(double value);
    }

    public class FrequencyFormatter : IDoubleFormatter
    {
        public string Format(double value) => value.ToString("G10", CultureInfo.InvariantCulture);
    }

    public class SecondsFormatter : FrequencyFormatter { }

    public class LogUnitsFormatter : FrequencyFormatter { }

    public class PercentageFormatter : FrequencyFormatter { }

    public class PowerLevelFormatter : FrequencyFormatter { }
}
