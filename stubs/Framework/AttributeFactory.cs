// Stand-in for the host application's attribute factory. The plug-in's files come from several
// versions that call the same factory method with different parameter names, so each calling form
// has its own overload (told apart, where the parameter types agree, by the generic parameters that
// take the state checker, the context, the access and the update behaviour); every overload builds
// the same plain attribute.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework
{
    /// <summary>How a double is shown (the stand-in shows every double the same way).</summary>
    public enum DoubleFormattingMode
    {
        Normal, Smart, SignificantDigits, FixedPrecision, FixedDecimalPlace, FixedDecimalPlaces, FormatSignificantDigits, FormatDenormalizedDecibelMagnitude,
        CoercionFormatSpecifier, AdjustedDecimalDigits, DigitsOfPrecision, EngineeringWithSignificantDigits, FixedWithSignificantDigits, NumDigits, StandardDecimal
    }


    /// <summary>Marks which version's parameter names an overload takes where the parameter types agree.</summary>
    public struct CallingForm1 { }
    public struct CallingForm2 { }
    public struct CallingForm3 { }
    public struct CallingForm4 { }

    /// <summary>One fetched trace: its name, point count and x range.</summary>
    public sealed class TraceData
    {
        public TraceData(string name, int pointCount, double xStart, double xEnd)
        {
            Name = name;
            PointCount = pointCount;
            XStart = xStart;
            XEnd = xEnd;
        }

        public string Name { get; }
        public int PointCount { get; }
        public double XStart { get; }
        public double XEnd { get; }
        public override string ToString() => $"{Name}: {PointCount} points, x {XStart:G6} .. {XEnd:G6}";

        public static TraceData From(string name, Spectrum<float> spectrum) =>
            new TraceData(string.IsNullOrEmpty(spectrum?.ChannelName) ? name : spectrum.ChannelName, spectrum?.SampleCount ?? 0, spectrum?.StartFrequency ?? 0, (spectrum?.StartFrequency ?? 0) + (spectrum?.FrequencyIncrement ?? 0) * Math.Max(0, (spectrum?.SampleCount ?? 0) - 1));

        public static TraceData From(string name, AnalogWaveform<float> waveform) =>
            new TraceData(string.IsNullOrEmpty(waveform?.ChannelName) ? name : waveform.ChannelName, waveform?.SampleCount ?? 0, waveform?.Start ?? 0, (waveform?.Start ?? 0) + (waveform?.Increment ?? 0) * Math.Max(0, (waveform?.SampleCount ?? 0) - 1));

        public static TraceData From(GenericWaveform<ComplexSingle> constellation) =>
            new TraceData(constellation.Name, constellation.SampleCount, constellation.Samples.Select(x => (double)x.Real).DefaultIfEmpty().Min(), constellation.Samples.Select(x => (double)x.Real).DefaultIfEmpty().Max());

        public static TraceData From(PointWaveform waveform) =>
            new TraceData(waveform.Name, waveform.SampleCount, waveform.Points.Select(x => x.X).DefaultIfEmpty().Min(), waveform.Points.Select(x => x.X).DefaultIfEmpty().Max());
    }

    /// <summary>A trace attribute: querying it calls the plug-in's fetch under its selector string(s).</summary>
    public sealed class TraceAttribute : DriverAttribute<IReadOnlyList<TraceData>>
    {
        private readonly Func<IDriverOperations, string[], IEnumerable<TraceData>> _fetch;
        private readonly ISelectorStringsBuilder _selectorStringsBuilder;

        public TraceAttribute(AttributeAccess access, UpdateBehavior behavior, IDictionary<string, int> context, string name, string tag, string folder, IStateChecker stateChecker,
            IUnitsChecker unitsChecker, ISelectorStringsBuilder selectorStringsBuilder, Func<IDriverOperations, string[], IEnumerable<TraceData>> fetch)
            : base(access, behavior, 0, new DefaultSelectorStringBuilder(context), name, tag, folder, stateChecker, new TraceData[0])
        {
            UnitsChecker = unitsChecker;
            _selectorStringsBuilder = selectorStringsBuilder;
            _fetch = fetch;
        }

        /// <summary>The selector strings the last fetch asked for.</summary>
        public string[] SelectorStrings { get; private set; } = new string[0];

        public override string FormattedValue => string.Join("; ", CurrentValue.Select(x => x.ToString()));

        public void UpdateRequiredAttributes(IEnumerable<IDriverAttribute> attributes) => _selectorStringsBuilder?.UpdateRequiredAttributes(attributes);

        public override void Query(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            SelectorStrings = _selectorStringsBuilder != null
                ? _selectorStringsBuilder.GetSelectorStrings(driverOperations)
                : new[] { SelectorStringBuilder.GetSelectorString((RFmx.RFSigAn.IDriverOperations)driverOperations, SelectorStringUtility.QueryActions) };
            CurrentValue = _fetch(driverOperations, SelectorStrings).ToList();
        }

        public override void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
        }

        protected override bool TryParse(string text, out IReadOnlyList<TraceData> value, out string error)
        {
            value = CurrentValue;
            error = $"{Tag} is a trace";
            return false;
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static class AttributeFactory
    {
        public const UpdateBehavior NoUpdateBehavior = UpdateBehavior.NoUpdate;
        private const double Timeout = 10.0;

        public delegate int FetchSpectrumDelegate(InstrumentFramework.IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum);
        public delegate int FetchSpectrumArrayDelegate(InstrumentFramework.IDriverOperations driverOperations, string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums);
        public delegate int FetchAnalogWaveformDelegate(InstrumentFramework.IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> waveform);
        public delegate int FetchComplexTraceArrayDelegate(InstrumentFramework.IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<GenericWaveform<ComplexSingle>> constellations);
        public delegate int FetchPointArrayDelegate(InstrumentFramework.IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<PointWaveform> waveforms);

        private static ISelectorStringBuilder Context(IDictionary<string, int> context) => new DefaultSelectorStringBuilder(context);

        private static DoubleAttribute Double(AttributeAccess access, UpdateBehavior behavior, int id, IDictionary<string, int> context, string name, string tag, string folder, IStateChecker stateChecker,
            double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, IDoubleFormatter formatter)
            => new DoubleAttribute(access, behavior, id, Context(context), true, false, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter, true);

        private static IntegerAttribute Integer(AttributeAccess access, UpdateBehavior behavior, int id, IDictionary<string, int> context, string name, string tag, string folder, IStateChecker stateChecker,
            long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool coercible)
            => new IntegerAttribute(access, behavior, id, Context(context), true, false, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, true) { IsCoercible = coercible };

        private static EnumAttribute<T> Enum<T>(AttributeAccess access, UpdateBehavior behavior, int id, IDictionary<string, int> context, string name, string tag, string folder, IStateChecker stateChecker,
            IDictionary<T, string> mappings, T defaultValue)
            => new EnumAttribute<T>(access, behavior, id, Context(context), true, false, name, tag, folder, stateChecker, mappings, defaultValue, true);

        private static BooleanAttribute Boolean(AttributeAccess access, UpdateBehavior behavior, int id, IDictionary<string, int> context, string name, string tag, string folder, IStateChecker stateChecker, bool defaultValue)
            => new BooleanAttribute(access, behavior, id, Context(context), true, false, name, tag, folder, stateChecker, defaultValue, true);

        public static IntegerAttribute CreateIntegerAttribute(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> signalTypesWithId, bool validForAllSignalTypesAndSubInstances, bool displayOnlyOncePerChannel, string name, string newTag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool updateValueDuringCommit)
            => Integer(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, false);

        public static IntegerAttribute CreateIntegerAttribute<TStateChecker>(AttributeAccess accessType, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> attributeName, bool coerce, bool readFromDevice, string displayName, string tag, string folder, TStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> checker, bool lowCurrentCheck) where TStateChecker : IStateChecker
            => Integer(accessType, updateBehavior, attributeId, attributeName, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, checker, false);

        public static IntegerAttribute CreateIntegerAttribute<TStateChecker, TContext>(AttributeAccess access, UpdateBehavior behavior, int instrId, TContext signalTypesWithId, bool isCacheable, bool isMonitorable, string name, string newTag, string folder, TStateChecker stateChecker, long defaultValue, IUnitsChecker defaultUnitsChecker, IRangeChecker<long> range, bool supportsCoercion) where TStateChecker : IStateChecker where TContext : IDictionary<string, int>
            => Integer(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, defaultValue, defaultUnitsChecker, range, false);

        public static IntegerAttribute CreateIntegerAttribute<TStateChecker, TContext, TAccess>(TAccess propertyAccess, UpdateBehavior updateBehavior, int id, TContext selectorStringSetting, bool isVectorCapable, bool isShortName, string name, string tag, string folder, TStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool isFetchable) where TStateChecker : IStateChecker where TContext : IDictionary<string, int> where TAccess : struct
            => Integer((AttributeAccess)(object)propertyAccess, updateBehavior, id, selectorStringSetting, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, false);

        public static IntegerAttribute CreateIntegerAttribute<TStateChecker, TContext, TAccess, TBehavior>(TAccess access, TBehavior behavior, int instrId, TContext signalTypesWithId, bool selectorForSingleNamedInstance, bool performAcquisition, string name, string newTag, string folder, TStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool isInitializedMinimumSetOfAttributes) where TStateChecker : IStateChecker where TContext : IDictionary<string, int> where TAccess : struct where TBehavior : struct
            => Integer((AttributeAccess)(object)access, (UpdateBehavior)(object)behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, false);

        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> signalTypesWithId, bool validForAllSignalTypesAndSubInstances, bool displayOnlyOncePerChannel, string name, string newTag, string folder, IStateChecker stateChecker, IDictionary<T, string> mappings, T originalValueAsLong, bool updateValueDuringCommit, bool isGlobal)
            => Enum(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, mappings, originalValueAsLong);

        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> signalTypesWithId, bool supportsComposite, bool isHidden, string name, string newTag, string folder, IStateChecker stateChecker, IDictionary<T, string> mappings, T defaultValue, bool isResult, bool isInitializable, CallingForm1 callingForm = default)
            => Enum(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, mappings, defaultValue);

        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess accessType, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> attributeIdsByPropertyNames, bool coerce, bool readFromDevice, string displayName, string tag, string folder, IStateChecker stateChecker, IDictionary<T, string> valuesById, T defaultValue, bool updateValueDuringCommit, bool isGlobal, CallingForm2 callingForm = default)
            => Enum(accessType, updateBehavior, attributeId, attributeIdsByPropertyNames, displayName, tag, folder, stateChecker, valuesById, defaultValue);

        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess attributeAccessBehavior, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selectorStringSetting, bool isVectorCapable, bool isShortName, string name, string tag, string folder, IStateChecker stateChecker, IDictionary<T, string> valueMap, T defaultValue, bool isFetchable, bool isGlobal, CallingForm3 callingForm = default)
            => Enum(attributeAccessBehavior, updateBehavior, id, selectorStringSetting, name, tag, folder, stateChecker, valueMap, defaultValue);

        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess propertyAccess, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selectorStringSetting, bool isVectorCapable, bool isShortName, string name, string tag, string folder, IStateChecker stateChecker, IDictionary<T, string> valueMap, T defaultValue, bool isFetchable, bool isGlobal, CallingForm4 callingForm = default)
            => Enum(propertyAccess, updateBehavior, id, selectorStringSetting, name, tag, folder, stateChecker, valueMap, defaultValue);

        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> signalTypesWithId, bool validForAllSignalTypesAndSubInstances, bool displayOnlyOncePerChannel, string name, string newTag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int significantDigits, DoubleFormattingMode formattingMode, bool updateValueDuringCommit)
            => Double(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, null);

        public static DoubleAttribute CreateDoubleAttribute<TStateChecker>(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> dictionaryOfContext, bool supportsComposite, bool isHidden, string name, string newTag, string folder, TStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int decimalPlaces, DoubleFormattingMode formattingMode, bool isResult) where TStateChecker : IStateChecker
            => Double(access, behavior, instrId, dictionaryOfContext, name, newTag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, null);

        public static DoubleAttribute CreateDoubleAttribute<TStateChecker, TContext>(AttributeAccess accessType, UpdateBehavior updateBehavior, int attributeId, TContext attributeIdsByPropertyNames, bool coerce, bool readFromDevice, string displayName, string tag, string folder, TStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> checker, int precision, DoubleFormattingMode doubleFormattingMode, bool lowCurrentCheck) where TStateChecker : IStateChecker where TContext : IDictionary<string, int>
            => Double(accessType, updateBehavior, attributeId, attributeIdsByPropertyNames, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, checker, null);

        public static DoubleAttribute CreateDoubleAttribute<TStateChecker, TContext, TAccess>(TAccess accessType, UpdateBehavior updateBehavior, int attributeId, TContext attributeName, bool coerce, bool readFromDevice, string displayName, string tag, string folder, TStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> checker, int precision, DoubleFormattingMode doubleFormattingMode, bool lowCurrentCheck) where TStateChecker : IStateChecker where TContext : IDictionary<string, int> where TAccess : struct
            => Double((AttributeAccess)(object)accessType, updateBehavior, attributeId, attributeName, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, checker, null);

        public static DoubleAttribute CreateDoubleAttribute<TStateChecker, TContext, TAccess, TBehavior>(TAccess access, TBehavior behavior, int instrId, TContext signalTypesWithId, bool isCacheable, bool isMonitorable, string name, string newTag, string folder, TStateChecker stateChecker, double defaultValue, IUnitsChecker defaultUnitsChecker, IRangeChecker<double> range, int coercionRecommendedDigits, DoubleFormattingMode formattingMode, bool isPersisted) where TStateChecker : IStateChecker where TContext : IDictionary<string, int> where TAccess : struct where TBehavior : struct
            => Double((AttributeAccess)(object)access, (UpdateBehavior)(object)behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, defaultValue, defaultUnitsChecker, range, null);

        public static DoubleAttribute CreateDoubleAttribute<TStateChecker, TContext, TAccess, TBehavior, TFlag>(TAccess propertyAccess, TBehavior updateBehavior, int id, TContext selectorStringSetting, TFlag isVectorCapable, bool isShortName, string name, string tag, string folder, TStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int significantDigits, DoubleFormattingMode doubleFormattingMode, bool isFetchable) where TStateChecker : IStateChecker where TContext : IDictionary<string, int> where TAccess : struct where TBehavior : struct where TFlag : struct
            => Double((AttributeAccess)(object)propertyAccess, (UpdateBehavior)(object)updateBehavior, id, selectorStringSetting, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, null);

        public static DoubleAttribute CreateDoubleAttribute<TStateChecker, TContext, TAccess, TBehavior, TFlag, TOtherFlag>(TAccess access, TBehavior behavior, int instrId, TContext signalTypesWithId, TFlag selectorForSingleNamedInstance, TOtherFlag performAcquisition, string name, string newTag, string folder, TStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int decimalPositions, DoubleFormattingMode formattingMode, bool isInitializedMinimumSetOfAttributes) where TStateChecker : IStateChecker where TContext : IDictionary<string, int> where TAccess : struct where TBehavior : struct where TFlag : struct where TOtherFlag : struct
            => Double((AttributeAccess)(object)access, (UpdateBehavior)(object)behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, null);

        public static IntegerAttribute CreateIntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> signalTypesWithId, bool supportsComposite, bool isHidden, string name, string newTag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool isResult)
            => Integer(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, true);

        public static IntegerAttribute CreateIntegerCoercibleAttribute<TStateChecker>(AttributeAccess accessType, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> attributeIdsByPropertyNames, bool coerce, bool readFromDevice, string displayName, string tag, string folder, TStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> checker, bool lowCurrentCheck) where TStateChecker : IStateChecker
            => Integer(accessType, updateBehavior, attributeId, attributeIdsByPropertyNames, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, checker, true);

        public static IntegerAttribute CreateIntegerCoercibleAttribute<TStateChecker, TContext>(AttributeAccess access, UpdateBehavior behavior, int instrId, TContext signalTypesWithId, bool isCacheable, bool isMonitorable, string name, string newTag, string folder, TStateChecker stateChecker, long defaultValue, IUnitsChecker defaultUnitsChecker, IRangeChecker<long> range, bool supportsCoercion) where TStateChecker : IStateChecker where TContext : IDictionary<string, int>
            => Integer(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, defaultValue, defaultUnitsChecker, range, true);

        public static IntegerAttribute CreateIntegerCoercibleAttribute<TStateChecker, TContext, TAccess>(TAccess propertyAccess, UpdateBehavior updateBehavior, int id, TContext selectorStringSetting, bool isVectorCapable, bool isShortName, string name, string tag, string folder, TStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> range, bool isFetchable) where TStateChecker : IStateChecker where TContext : IDictionary<string, int> where TAccess : struct
            => Integer((AttributeAccess)(object)propertyAccess, updateBehavior, id, selectorStringSetting, name, tag, folder, stateChecker, defaultValue, unitsChecker, range, true);

        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> signalTypesWithId, bool validForAllSignalTypesAndSubInstances, bool displayOnlyOncePerChannel, string name, string newTag, string folder, IStateChecker stateChecker, bool originalBooleanValue, bool updateValueDuringCommit)
            => Boolean(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, originalBooleanValue);

        public static BooleanAttribute CreateBooleanEnumAttribute<TStateChecker>(AttributeAccess propertyAccess, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selectorStringSetting, bool isVectorCapable, bool isShortName, string name, string tag, string folder, TStateChecker stateChecker, bool defaultValue, bool isFetchable) where TStateChecker : IStateChecker
            => Boolean(propertyAccess, updateBehavior, id, selectorStringSetting, name, tag, folder, stateChecker, defaultValue);

        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> signalTypesWithId, bool validForAllSignalTypesAndSubInstances, bool displayOnlyOncePerChannel, string name, string newTag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, IDoubleFormatter formatter, bool optionalProperty)
            => Double(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);

        public static DoubleAttribute CreateDoubleAttribute<TStateChecker>(AttributeAccess accessType, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> attributeName, bool coerce, bool readFromDevice, string displayName, string tag, string folder, TStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> checker, IDoubleFormatter formatter, bool lowCurrentCheck) where TStateChecker : IStateChecker
            => Double(accessType, updateBehavior, attributeId, attributeName, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, checker, formatter);

        public static DoubleAttribute CreateDoubleAttribute<TStateChecker, TContext>(AttributeAccess access, UpdateBehavior behavior, int instrId, TContext signalTypesWithId, bool isCacheable, bool isMonitorable, string name, string newTag, string folder, TStateChecker stateChecker, double defaultValue, IUnitsChecker defaultUnitsChecker, IRangeChecker<double> range, IDoubleFormatter formatter, bool isPersisted) where TStateChecker : IStateChecker where TContext : IDictionary<string, int>
            => Double(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, defaultValue, defaultUnitsChecker, range, formatter);

        public static DoubleAttribute CreateDoubleAttribute<TStateChecker, TContext, TAccess>(TAccess propertyAccess, UpdateBehavior updateBehavior, int id, TContext selectorStringSetting, bool isVectorCapable, bool isShortName, string name, string tag, string folder, TStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, IDoubleFormatter doubleFormatter, bool isFetchable) where TStateChecker : IStateChecker where TContext : IDictionary<string, int> where TAccess : struct
            => Double((AttributeAccess)(object)propertyAccess, updateBehavior, id, selectorStringSetting, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, doubleFormatter);

        public static DoubleAttribute CreateDoubleAttribute<TStateChecker, TContext, TAccess, TBehavior>(TAccess access, TBehavior behavior, int instrId, TContext signalTypesWithId, bool selectorForSingleNamedInstance, bool performAcquisition, string name, string newTag, string folder, TStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, IDoubleFormatter formatter, bool isInitializedMinimumSetOfAttributes) where TStateChecker : IStateChecker where TContext : IDictionary<string, int> where TAccess : struct where TBehavior : struct
            => Double((AttributeAccess)(object)access, (UpdateBehavior)(object)behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);

        public static DoubleAttribute CreateDoubleAttribute<TStateChecker, TContext, TAccess, TBehavior, TFlag>(TAccess access, TBehavior behavior, int instrId, TContext dictionaryOfContext, TFlag supportsComposite, bool isHidden, string name, string newTag, string folder, TStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, IDoubleFormatter formatter, bool isResult) where TStateChecker : IStateChecker where TContext : IDictionary<string, int> where TAccess : struct where TBehavior : struct where TFlag : struct
            => Double((AttributeAccess)(object)access, (UpdateBehavior)(object)behavior, instrId, dictionaryOfContext, name, newTag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);

        public static BooleanAttribute CreateBooleanAttribute(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> signalTypesWithId, bool validForAllSignalTypesAndSubInstances, bool displayOnlyOncePerChannel, string name, string newTag, string folder, IStateChecker stateChecker, bool defaultValue, bool updateValueDuringCommit)
            => Boolean(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, defaultValue);

        public static BooleanAttribute CreateBooleanAttribute<TStateChecker>(AttributeAccess accessType, UpdateBehavior updateBehavior, int attributeIdentifer, IDictionary<string, int> signalTypesWithId, bool isPerLaneAttribute, bool isConfigurationParameterAttribute, string displayName, string tag, string folder, TStateChecker stateChecker, bool defaultValue, bool obsolete) where TStateChecker : IStateChecker
            => Boolean(accessType, updateBehavior, attributeIdentifer, signalTypesWithId, displayName, tag, folder, stateChecker, defaultValue);

        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> signalTypesWithId, bool isCacheable, bool isMonitorable, string name, string newTag, string folder, IStateChecker stateChecker, IDictionary<T, string> mappings, T defaultValue)
            => Enum(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, mappings, defaultValue);

        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess accessType, UpdateBehavior updateBehavior, int attributeIdentifer, IDictionary<string, int> signalTypesWithId, bool isPerLaneAttribute, bool isConfigurationParameterAttribute, string displayName, string tag, string folder, IStateChecker stateChecker, IDictionary<T, string> possibleValues, T defaultValue, CallingForm1 callingForm = default)
            => Enum(accessType, updateBehavior, attributeIdentifer, signalTypesWithId, displayName, tag, folder, stateChecker, possibleValues, defaultValue);

        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess accessType, UpdateBehavior updateBehavior, int attributeIdentifer, IDictionary<string, int> signalTypesWithId, bool isPerLaneAttribute, bool isConfigurationParameterAttribute, string displayName, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, IDoubleFormatter formatter)
            => Double(accessType, updateBehavior, attributeIdentifer, signalTypesWithId, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);

        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess accessType, UpdateBehavior updateBehavior, int attributeIdentifer, IDictionary<string, int> signalTypesWithId, bool isPerLaneAttribute, bool isConfigurationParameterAttribute, string displayName, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int significantDigitsForDisplay, DoubleFormattingMode formattingMode)
            => Double(accessType, updateBehavior, attributeIdentifer, signalTypesWithId, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, null);

        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess accessType, UpdateBehavior updateBehavior, int attributeIdentifer, IDictionary<string, int> signalTypesWithId, bool isPerLaneAttribute, bool isConfigurationParameterAttribute, string displayName, string tag, string folder, IStateChecker stateChecker, bool defaultValue)
            => Boolean(accessType, updateBehavior, attributeIdentifer, signalTypesWithId, displayName, tag, folder, stateChecker, defaultValue);

        public static BooleanAttribute CreateBooleanEnumAttribute<TStateChecker>(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> signalTypesWithId, bool selectorForSingleNamedInstance, bool performAcquisition, string name, string newTag, string folder, TStateChecker stateChecker, bool isInitializedMinimumSetOfAttributes) where TStateChecker : IStateChecker
            => Boolean(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, isInitializedMinimumSetOfAttributes);

        public static IntegerAttribute CreateIntegerAttribute(AttributeAccess accessType, UpdateBehavior updateBehavior, int attributeIdentifer, IDictionary<string, int> signalTypesWithId, bool isPerLaneAttribute, bool isConfigurationParameterAttribute, string displayName, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker)
            => Integer(accessType, updateBehavior, attributeIdentifer, signalTypesWithId, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, false);

        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> signalTypesWithId, bool selectorForSingleNamedInstance, bool performAcquisition, string name, string newTag, string folder, IStateChecker stateChecker, IDictionary<T, string> mappings, T defaultValue, bool isInitializedMinimumSetOfAttributes)
            => Enum(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, mappings, defaultValue);

        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> signalTypesWithId, bool selectorForSingleNamedInstance, bool performAcquisition, string name, string newTag, string folder, IStateChecker stateChecker)
            => Boolean(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, false);

        public static BooleanAttribute CreateBooleanAttribute(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> signalTypesWithId, bool selectorForSingleNamedInstance, bool performAcquisition, string name, string newTag, string folder, IStateChecker stateChecker, bool isInitializedMinimumSetOfAttributes)
            => Boolean(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, isInitializedMinimumSetOfAttributes);

        public static IntegerAttribute CreateIntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> signalTypesWithId, bool validForAllSignalTypesAndSubInstances, bool displayOnlyOncePerChannel, string name, string newTag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker)
            => Integer(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, true);

        /// <summary>An enum attribute whose allowed values are an integer range rather than a value map.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> signalTypesWithId, bool validForAllSignalTypesAndSubInstances, bool displayOnlyOncePerChannel,
            string name, string newTag, string folder, IStateChecker stateChecker, T defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool updateValueDuringCommit)
        {
            var range = (DefaultIntegerRangeChecker)rangeChecker;
            var mappings = new Dictionary<T, string>();
            for (var value = range.Minimum; value <= range.Maximum; value++)
                mappings[(T)Convert.ChangeType(value, typeof(T))] = value.ToString();
            return Enum(access, behavior, instrId, signalTypesWithId, name, newTag, folder, stateChecker, mappings, defaultValue);
        }

        public static BooleanAttribute CreateMeasurementEnabledAttribute(AttributeAccess access, UpdateBehavior behavior, int instrId, int allTracesEnabledId, IDictionary<string, int> signalTypesWithId, bool validForAllSignalTypesAndSubInstances, bool displayOnlyOncePerChannel,
            string measurementName, string newTag, string folder, IStateChecker stateChecker, bool doCustomStateCheck)
            => Boolean(access, behavior, instrId, signalTypesWithId, measurementName, newTag, folder, stateChecker, false);

        public static BooleanAttribute CreateMeasurementEnabledAttribute<TStateChecker>(AttributeAccess accessType, UpdateBehavior updateBehavior, int attributeIdentifer, int allTracesEnabledId, IDictionary<string, int> signalTypesWithId, bool isPerLaneAttribute, bool isConfigurationParameterAttribute,
            string measurementName, string measurementEnabledAttributeTag, string measurementFolder, TStateChecker stateChecker, bool obsolete) where TStateChecker : IStateChecker
            => Boolean(accessType, updateBehavior, attributeIdentifer, signalTypesWithId, measurementName, measurementEnabledAttributeTag, measurementFolder, stateChecker, false);

        public static BooleanAttribute CreateMeasurementEnabledAttribute<TStateChecker, TContext>(AttributeAccess access, UpdateBehavior behavior, int instrId, int allTracesEnabledId, TContext signalTypesWithId, bool selectorForSingleNamedInstance, bool performAcquisition,
            string measurementName, string newTag, string folder, TStateChecker stateChecker, bool doCustomStateCheck) where TStateChecker : IStateChecker where TContext : IDictionary<string, int>
            => Boolean(access, behavior, instrId, signalTypesWithId, measurementName, newTag, folder, stateChecker, false);

        public static StringAttribute CreateStringAttribute(AttributeAccess propertyAccess, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selectorStringSetting, bool isVectorCapable, bool isShortName,
            string name, string tag, string folder, IStateChecker stateChecker, string defaultValue, bool isFetchable)
            => new StringAttribute(propertyAccess, updateBehavior, id, Context(selectorStringSetting), name, tag, folder, stateChecker, defaultValue);

        /// <summary>Auto flag of the attribute with instrId: the host keeps it and writes that attribute only while it is off, so it has no identifier of its own.</summary>
        public static BooleanAttribute CreateAutoAttribute(AttributeAccess access, UpdateBehavior behavior, IDictionary<string, int> signalTypesWithId, string name, string tag, string folder, IStateChecker stateChecker, int instrId, bool defaultValue)
            => Boolean(access, behavior, 0, signalTypesWithId, name, tag, folder, stateChecker, defaultValue);

        /// <summary>Reference level in dBm; the host keeps it beside the reference level attribute it mirrors.</summary>
        public static DoubleAttribute CreateReferenceLevelInDbmUnitAttribute(IDictionary<string, int> signalTypesWithId, string tag, string folder, int instrId)
            => Double(AttributeAccess.ReadWrite, UpdateBehavior.NoUpdate, 0, signalTypesWithId, "Reference Level (dBm)", tag, folder, new DefaultStateChecker(), 0.0, new DefaultMetricUnitsChecker(Units.dBm), null, new PowerLevelFormatter());

        /// <summary>Trigger type (None, Digital Edge, IQ Power Edge, Software) written to the trigger type identifier.</summary>
        public static EnumAttribute<long> CreateTriggerTypeAttribute(int instrId, IDictionary<string, int> signalTypesWithId, string tag, string folder, long defaultValue, int digitalEdgeSourceId, int iqPowerEdgeSourceId)
            => Enum(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, instrId, signalTypesWithId, "Trigger Type", tag, folder, new DefaultStateChecker(),
                System.Enum.GetValues(typeof(RFmxTriggerType)).Cast<RFmxTriggerType>().ToDictionary(x => (long)x, x => x.ToString()), defaultValue);

        public static ActionAttribute CreateAutoLevelActionAttribute(string tag, Action action) => new ActionAttribute(tag, action);

        public static DoubleAttribute CreateAutoLevelMeasurementIntervalAttribute(IDictionary<string, int> signalTypesWithId, string tag, double defaultValue, IRangeChecker<double> rangeChecker)
            => Double(AttributeAccess.ReadWrite, UpdateBehavior.NoUpdate, 0, signalTypesWithId, "Measurement Interval", tag, string.Empty, new DefaultStateChecker(), defaultValue, new DefaultMetricUnitsChecker(Units.Seconds), rangeChecker, new SecondsFormatter());

        /// <summary>Auto level: configured true, it runs the mode's auto level over the measurement interval (no bandwidth of its own).</summary>
        public static BooleanAttribute CreateAutoLevelAttribute(string tag, IStateChecker stateChecker, IDoubleAttribute measurementIntervalAttribute)
            => new ModeActionAttribute("Auto Level", tag, stateChecker, modeOperations => modeOperations.AutoLevel(measurementIntervalAttribute.CurrentValue, 0));

        /// <summary>Sum of the integer attributes with the identifiers under the same context.</summary>
        public static IntegerAttribute CreateCumulativeIntegerAttribute(AttributeAccess access, UpdateBehavior behavior, int[] instrIds, IDictionary<string, int> signalTypesWithId, bool validForAllSignalTypesAndSubInstances,
            string name, string tag, string folder, IStateChecker stateChecker, long defaultValue)
            => new CumulativeIntegerAttribute(access, behavior, instrIds, Context(signalTypesWithId), name, tag, folder, stateChecker, defaultValue);

        public static TraceAttribute CreateFloatSpectrumAttribute(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> dictionaryOfContext, bool secondaryCalculationPersistence,
            string name, string tag, string folder, IStateChecker stateChecker, AttributeFactory.FetchSpectrumDelegate fetch, IUnitsChecker unitsChecker)
            => new TraceAttribute(access, behavior, dictionaryOfContext, name, tag, folder, stateChecker, unitsChecker, null, (driver, selectors) =>
            {
                Spectrum<float> spectrum = null;
                fetch(driver, selectors[0], Timeout, ref spectrum);
                return new[] { TraceData.From(name, spectrum) };
            });

        public static TraceAttribute CreateFloatSpectrumArrayAttribute(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> dictionaryOfContext, bool secondaryCalculationPersistence,
            string name, string tag, string folder, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, FetchSpectrumArrayDelegate fetch, IUnitsChecker unitsChecker)
            => new TraceAttribute(access, behavior, dictionaryOfContext, name, tag, folder, stateChecker, unitsChecker, selectorStringsBuilder, (driver, selectors) =>
            {
                fetch(driver, selectors, Timeout, out var spectrums);
                return (spectrums ?? new Spectrum<float>[0]).Select(x => TraceData.From(name, x));
            });

        public static TraceAttribute CreateFloatWaveformAttribute(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> dictionaryOfContext, bool secondaryCalculationPersistence,
            string name, string tag, string folder, IStateChecker stateChecker, FetchAnalogWaveformDelegate fetch, IUnitsChecker unitsChecker, Units xUnits, double defaultValue)
            => new TraceAttribute(access, behavior, dictionaryOfContext, name, tag, folder, stateChecker, unitsChecker, null, (driver, selectors) =>
            {
                AnalogWaveform<float> waveform = null;
                fetch(driver, selectors[0], Timeout, ref waveform);
                return new[] { TraceData.From(name, waveform) };
            });

        public static TraceAttribute CreateComplexSingleArrayAttribute(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> dictionaryOfContext, bool secondaryCalculationPersistence,
            string name, string tag, string folder, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, FetchComplexTraceArrayDelegate fetch, IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels)
            => new TraceAttribute(access, behavior, dictionaryOfContext, name, tag, folder, stateChecker, unitsChecker, selectorStringsBuilder, (driver, selectors) =>
            {
                fetch(driver, selectors, Timeout, out var constellations);
                return (constellations ?? Enumerable.Empty<GenericWaveform<ComplexSingle>>()).Select(TraceData.From);
            });

        public static TraceAttribute CreatePointWaveformArrayAttribute(AttributeAccess access, UpdateBehavior behavior, int instrId, IDictionary<string, int> dictionaryOfContext, bool secondaryCalculationPersistence,
            string name, string tag, string folder, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, FetchPointArrayDelegate fetch, IUnitsChecker unitsChecker, Units xUnits, IEnumerable<string> plotLegendLabels)
            => new TraceAttribute(access, behavior, dictionaryOfContext, name, tag, folder, stateChecker, unitsChecker, selectorStringsBuilder, (driver, selectors) =>
            {
                fetch(driver, selectors, Timeout, out var waveforms);
                return (waveforms ?? Enumerable.Empty<PointWaveform>()).Select(TraceData.From);
            });

    }
}
