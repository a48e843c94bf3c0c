// Stand-in for the host application's attribute framework: plain attributes that keep tag,
// identifier, selector context, value (the default at first), value map and checkers, and that
// write to and read from the analyser through IDriverOperations.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework
{
    /// <summary>What the host may do with an attribute.</summary>
    public enum AttributeAccess { ReadWrite, ReadOnly, ConfigurationOnly, MonitorModeReadOnly, Output, Visible, Input }

    /// <summary>When the host writes an attribute.</summary>
    public enum UpdateBehavior
    {
        NIRFmxInstrConfiguration, NoUpdate, Noop, None, Independent, UpdateBeforeAcquisition, CommitOnly, InvalidateMeasurementColumn,
        AffectsResults, AffectsResultsAndTraces, DriverSideAndIviDriverProperty, OnlyOnValueChange, AfterSignalChanged, Constructive,
        ResetAttribute, StateDependency, OnCommit, OnFetch, Reinitiate, UpdatesSelectorStrings, UpdatesMode, RequestOnly, Immediate,
        Immutable, SessionLowLevel
    }

    /// <summary>Second spelling of <see cref="AttributeAccess"/> used by some callers.</summary>
    public static class AttributeAccessBehavior
    {
        public const AttributeAccess MonitorModeReadOnly = AttributeAccess.MonitorModeReadOnly;
    }

    /// <summary>Base of the host's driver operations; the RFSigAn one carries the mode's operations.</summary>
    public interface IDriverOperations
    {
        /// <summary>Writes a value under a selector string and attribute identifier.</summary>
        int SetAttribute(string selectorString, int identifier, object value);

        /// <summary>Reads a value under a selector string and attribute identifier; non-zero when none is there.</summary>
        int GetAttribute(string selectorString, int identifier, out object value);
    }

    /// <summary>Per-channel parameters of a write (unused by the stand-in).</summary>
    public interface IChannelParameters { }

    /// <summary>What the connected device can do (the stand-in has no device).</summary>
    public interface IDeviceCapabilities { }

    /// <summary>Builds the selector string of one attribute.</summary>
    public interface ISelectorStringBuilder
    {
        string GetSelectorString(RFmx.RFSigAn.IDriverOperations driverOperations, SelectorStringActionBuilder actions);
    }

    /// <summary>Builds the selector strings a trace fetches under.</summary>
    public interface ISelectorStringsBuilder
    {
        void UpdateRequiredAttributes(IEnumerable<IDriverAttribute> attributes);
        string[] GetSelectorStrings(IDriverOperations driverOperations);
    }

    /// <summary>Selector string from a context dictionary, built by the mode's operations.</summary>
    public class DefaultSelectorStringBuilder : ISelectorStringBuilder
    {
        public DefaultSelectorStringBuilder(IDictionary<string, int> context) { Context = context ?? new Dictionary<string, int>(); }

        public IDictionary<string, int> Context { get; }

        public string GetSelectorString(RFmx.RFSigAn.IDriverOperations driverOperations, SelectorStringActionBuilder actions)
        {
            driverOperations.ModeOperations.GetSelectorString(Context, out var selector, actions);
            return selector;
        }
    }

    /// <summary>Selector builder of an attribute that addresses nothing.</summary>
    public class EmptySelectorStringBuilder : ISelectorStringBuilder
    {
        public string GetSelectorString(RFmx.RFSigAn.IDriverOperations driverOperations, SelectorStringActionBuilder actions) => string.Empty;
    }

    /// <summary>Common part of every stand-in attribute.</summary>
    public abstract class DriverAttribute<T> : IRFmxAttribute
    {
        private T _currentValue;

        protected DriverAttribute(AttributeAccess access, UpdateBehavior behavior, int identifier, ISelectorStringBuilder selectorStringBuilder,
            string name, string tag, string folder, IStateChecker stateChecker, T defaultValue)
        {
            Access = access;
            Identifier = identifier;
            SelectorStringBuilder = selectorStringBuilder ?? new EmptySelectorStringBuilder();
            Name = name;
            Tag = tag;
            Folder = folder;
            StateChecker = stateChecker ?? new DefaultStateChecker();
            _currentValue = defaultValue;
        }

        public AttributeAccess Access { get; }
        public int Identifier { get; }
        public string Name { get; }
        public string Tag { get; }
        public string Folder { get; }
        public IStateChecker StateChecker { get; }
        public ISelectorStringBuilder SelectorStringBuilder { get; }
        public IDictionary<string, int> SelectorStringDictionary => (SelectorStringBuilder as DefaultSelectorStringBuilder)?.Context ?? new Dictionary<string, int>();
        public IUnitsChecker UnitsChecker { get; set; }
        public IDoubleFormatter Formatter { get; set; }
        public bool IsResult => Access != AttributeAccess.ReadWrite && Access != AttributeAccess.ConfigurationOnly && Identifier != 0;
        public event EventHandler ValueChanged;

        /// <summary>What the last query answered: 0 when the analyser had a value, else its error code.</summary>
        public int QueryStatus { get; private set; } = -1;

        public virtual T CurrentValue
        {
            get => _currentValue;
            set
            {
                var changed = !EqualityComparer<T>.Default.Equals(_currentValue, value);
                _currentValue = value;
                if (changed)
                    ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object Value => CurrentValue;

        public virtual string FormattedValue
        {
            get
            {
                var units = UnitsChecker?.UnitsLabel;
                var text = Formatter != null && CurrentValue is double d ? Formatter.Format(d) : Convert.ToString(CurrentValue, CultureInfo.InvariantCulture);
                return string.IsNullOrEmpty(units) ? text : text + " " + units;
            }
        }

        /// <summary>Parses and checks a value as the host's editor would; the error says why one is refused.</summary>
        public bool TrySetValue(string text, out string error)
        {
            error = null;
            if (!TryParse(text, out var value, out error))
                return false;
            CurrentValue = value;
            return true;
        }

        protected abstract bool TryParse(string text, out T value, out string error);

        public virtual void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            if (Identifier == 0 || IsResult || Access == AttributeAccess.Input)
                return;
            var selector = SelectorStringBuilder.GetSelectorString((RFmx.RFSigAn.IDriverOperations)driverOperations, SelectorStringUtility.ConfigureActions);
            driverOperations.SetAttribute(selector, Identifier, CurrentValue);
        }

        public virtual void Query(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            if (Identifier == 0)
                return;
            var selector = SelectorStringBuilder.GetSelectorString((RFmx.RFSigAn.IDriverOperations)driverOperations, IsResult ? SelectorStringUtility.QueryActions : null);
            QueryStatus = driverOperations.GetAttribute(selector, Identifier, out var value);
            if (QueryStatus == 0)
                CurrentValue = (T)ConvertValue(value);
        }

        public virtual void QueryUnvalidated(IDriverOperations driverOperations) => Query(driverOperations);

        public virtual void CheckForConfigure(IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities, IDriverOperations driverOperations)
        {
        }

        protected virtual object ConvertValue(object value) => Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);

        public override string ToString() => $"{Tag} = {FormattedValue}";
    }

    /// <summary>Boolean attribute (also the stand-in's boolean-enum attribute).</summary>
    public class BooleanAttribute : DriverAttribute<bool>, IBooleanAttribute
    {
        public BooleanAttribute(AttributeAccess access, UpdateBehavior behavior, int identifier, ISelectorStringBuilder selectorStringBuilder, bool validForAllSignalTypesAndSubInstances, bool displayOnlyOncePerChannel,
            string name, string tag, string folder, IStateChecker stateChecker, bool defaultValue, bool updateValueDuringCommit)
            : base(access, behavior, identifier, selectorStringBuilder, name, tag, folder, stateChecker, defaultValue)
        {
        }

        protected override bool TryParse(string text, out bool value, out string error)
        {
            error = null;
            if (bool.TryParse(text, out value))
                return true;
            if (text == "0" || text == "1") { value = text == "1"; return true; }
            error = $"{Tag}: '{text}' is not True or False";
            return false;
        }
    }

    /// <summary>Double attribute, checked by its range.</summary>
    public class DoubleAttribute : DriverAttribute<double>, IDoubleAttribute
    {
        public DoubleAttribute(AttributeAccess access, UpdateBehavior behavior, int identifier, ISelectorStringBuilder selectorStringBuilder, bool validForAllSignalTypesAndSubInstances, bool displayOnlyOncePerChannel,
            string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, IDoubleFormatter formatter, bool updateValueDuringCommit)
            : base(access, behavior, identifier, selectorStringBuilder, name, tag, folder, stateChecker, defaultValue)
        {
            UnitsChecker = unitsChecker;
            RangeChecker = rangeChecker;
            Formatter = formatter;
        }

        public IRangeChecker<double> RangeChecker { get; }

        protected override bool TryParse(string text, out double value, out string error)
        {
            error = null;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                error = $"{Tag}: '{text}' is not a number";
                return false;
            }
            return RangeChecker == null || RangeChecker.Check(Tag, value, out error);
        }
    }

    /// <summary>Integer attribute, checked by its range; a coercible one moves a value into its range.</summary>
    public class IntegerAttribute : DriverAttribute<long>
    {
        public IntegerAttribute(AttributeAccess access, UpdateBehavior behavior, int identifier, ISelectorStringBuilder selectorStringBuilder, bool validForAllSignalTypesAndSubInstances, bool displayOnlyOncePerChannel,
            string name, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool updateValueDuringCommit = true)
            : base(access, behavior, identifier, selectorStringBuilder, name, tag, folder, stateChecker, defaultValue)
        {
            UnitsChecker = unitsChecker;
            RangeChecker = rangeChecker;
        }

        public IRangeChecker<long> RangeChecker { get; }

        public bool IsCoercible { get; set; }

        protected override bool TryParse(string text, out long value, out string error)
        {
            error = null;
            if (!long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                error = $"{Tag}: '{text}' is not an integer";
                return false;
            }
            if (IsCoercible && RangeChecker is DefaultIntegerRangeChecker range)
            {
                value = Math.Min(Math.Max(value, range.Minimum), range.Maximum);
                return true;
            }
            return RangeChecker == null || RangeChecker.Check(Tag, value, out error);
        }
    }

    /// <summary>
    /// The sum of the integer attributes with the given identifiers under the same context; the host
    /// recomputes it when it checks attributes for configuration.
    /// </summary>
    public sealed class CumulativeIntegerAttribute : IntegerAttribute
    {
        private readonly int[] _identifiers;

        public CumulativeIntegerAttribute(AttributeAccess access, UpdateBehavior behavior, int[] identifiers, ISelectorStringBuilder selectorStringBuilder, string name, string tag, string folder, IStateChecker stateChecker, long defaultValue)
            : base(access, behavior, 0, selectorStringBuilder, false, false, name, tag, folder, stateChecker, defaultValue, new DefaultMetricUnitsChecker(), null)
        {
            _identifiers = identifiers;
        }

        public override void CheckForConfigure(IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities, IDriverOperations driverOperations)
        {
            var summed = attributes.OfType<IntegerAttribute>().Where(x => _identifiers.Contains(x.Identifier) && AttributeUtility.CompareRfmxSelectorString(x, SelectorStringDictionary)).ToList();
            if (summed.Count > 0)
                CurrentValue = summed.Sum(x => x.CurrentValue);
        }
    }

    /// <summary>Enum attribute: a value map from the written value to its label.</summary>
    public class EnumAttribute<T> : DriverAttribute<T>, IEnumAttribute<T>
    {
        public EnumAttribute(AttributeAccess access, UpdateBehavior behavior, int identifier, ISelectorStringBuilder selectorStringBuilder, bool validForAllSignalTypesAndSubInstances, bool displayOnlyOncePerChannel,
            string name, string tag, string folder, IStateChecker stateChecker, IDictionary<T, string> mappings, T defaultValue, bool updateValueDuringCommit)
            : base(access, behavior, identifier, selectorStringBuilder, name, tag, folder, stateChecker, defaultValue)
        {
            Mappings = mappings ?? new Dictionary<T, string>();
        }

        public IDictionary<T, string> Mappings { get; }

        public override string FormattedValue => Mappings.TryGetValue(CurrentValue, out var label) ? label : Convert.ToString(CurrentValue, CultureInfo.InvariantCulture);

        protected override bool TryParse(string text, out T value, out string error)
        {
            error = null;
            foreach (var pair in Mappings)
            {
                if (string.Equals(pair.Value, text, StringComparison.OrdinalIgnoreCase) || string.Equals(Convert.ToString(pair.Key, CultureInfo.InvariantCulture), text))
                {
                    value = pair.Key;
                    return true;
                }
            }
            value = default;
            error = $"{Tag}: '{text}' is not one of {string.Join(", ", Mappings.Values)}";
            return false;
        }
    }

    /// <summary>String attribute.</summary>
    public class StringAttribute : DriverAttribute<string>
    {
        public StringAttribute(AttributeAccess access, UpdateBehavior behavior, int identifier, ISelectorStringBuilder selectorStringBuilder,
            string name, string tag, string folder, IStateChecker stateChecker, string defaultValue)
            : base(access, behavior, identifier, selectorStringBuilder, name, tag, folder, stateChecker, defaultValue)
        {
        }

        protected override bool TryParse(string text, out string value, out string error)
        {
            error = null;
            value = text;
            return true;
        }
    }

    /// <summary>Attribute whose value is an action (buttons such as auto level).</summary>
    public class ActionAttribute : DriverAttribute<bool>
    {
        public ActionAttribute(string tag, Action action, IStateChecker stateChecker = null)
            : base(AttributeAccess.ReadWrite, UpdateBehavior.NoUpdate, 0, null, tag, tag, string.Empty, stateChecker, false)
        {
            Action = action;
        }

        public Action Action { get; }

        protected override bool TryParse(string text, out bool value, out string error)
        {
            error = null;
            value = false;
            Action?.Invoke();
            return true;
        }
    }

    /// <summary>A button on the mode's operations: configured while pressed (true), it runs its action and goes back to false.</summary>
    public class ModeActionAttribute : BooleanAttribute
    {
        private readonly Action<RFmx.Mode.IModeOperations> _action;

        public ModeActionAttribute(string name, string tag, IStateChecker stateChecker, Action<RFmx.Mode.IModeOperations> action)
            : base(AttributeAccess.ReadWrite, UpdateBehavior.NoUpdate, 0, null, false, false, name, tag, string.Empty, stateChecker, false, false)
        {
            _action = action;
        }

        public override void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            if (!CurrentValue)
                return;
            _action(((RFmx.RFSigAn.IDriverOperations)driverOperations).ModeOperations);
            CurrentValue = false;
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>An attribute the host shows, writes to the analyser or reads from it.</summary>
    public interface IDriverAttribute
    {
        string Tag { get; }
        int Identifier { get; }
        string Name { get; }
        string Folder { get; }
        AttributeAccess Access { get; }
        IStateChecker StateChecker { get; }
        ISelectorStringBuilder SelectorStringBuilder { get; }
        object Value { get; }
        string FormattedValue { get; }
        bool IsResult { get; }
        int QueryStatus { get; }
        event EventHandler ValueChanged;
        bool TrySetValue(string text, out string error);
        void Configure(InstrumentFramework.IDriverOperations driverOperations, IChannelParameters channelParameter = null);
        void Query(InstrumentFramework.IDriverOperations driverOperations, IChannelParameters channelParameter = null);
        void QueryUnvalidated(InstrumentFramework.IDriverOperations driverOperations);
        void CheckForConfigure(IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities, InstrumentFramework.IDriverOperations driverOperations);
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>An attribute addressed by an RFmx selector context.</summary>
    public interface IRFmxAttribute : IDriverAttribute
    {
        IDictionary<string, int> SelectorStringDictionary { get; }
    }

    public interface IBooleanAttribute : IDriverAttribute
    {
        bool CurrentValue { get; set; }
    }

    public interface IDoubleAttribute : IDriverAttribute
    {
        double CurrentValue { get; set; }
    }

    public interface IEnumAttribute<T> : IDriverAttribute
    {
        T CurrentValue { get; set; }
        IDictionary<T, string> Mappings { get; }
    }
}
