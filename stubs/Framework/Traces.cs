// Stand-in for the host application's traces: a trace holds its label, description, the trace
// attributes (directly or inside a repeated collection) whose queries call the plug-in's fetch
// delegates, and the attributes that decide whether it is available.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework
{
    public enum AxisType { Lines, Points }

    public enum PlotType { XyLine, Scatter }

    /// <summary>A trace the host plots.</summary>
    public interface ITrace
    {
        string Label { get; }

        /// <summary>The moniker (TraceMonikers key) that names the trace.</summary>
        string Description { get; }
        IEnumerable<IDriverAttribute> AttributesDeterminingAvailability { get; }

        /// <summary>Every trace attribute of the trace, those inside its repeated collection included.</summary>
        IEnumerable<TraceAttribute> TraceAttributes { get; }

        /// <summary>Whether every attribute deciding availability is on.</summary>
        bool IsAvailable { get; }
    }

    public sealed class Trace : ITrace
    {
        private readonly IEnumerable<IDriverAttribute> _attributes;
        private readonly IRepeatedAttributesCollection _collection;

        public Trace(string label, string description, IEnumerable<IDriverAttribute> attributes, IRepeatedAttributesCollection collection, IEnumerable<IDriverAttribute> attributesDeterminingAvailability)
        {
            Label = label;
            Description = description;
            _attributes = attributes ?? Enumerable.Empty<IDriverAttribute>();
            _collection = collection;
            AttributesDeterminingAvailability = attributesDeterminingAvailability ?? Enumerable.Empty<IDriverAttribute>();
        }

        public string Label { get; }
        public string Description { get; }
        public IEnumerable<IDriverAttribute> AttributesDeterminingAvailability { get; }
        public bool IsAvailable => AttributesDeterminingAvailability.All(x => !(x.Value is bool on) || on);

        public IEnumerable<TraceAttribute> TraceAttributes =>
            _attributes.OfType<TraceAttribute>().Concat(_collection == null ? Enumerable.Empty<TraceAttribute>() : Collect(_collection)).ToList();

        private static IEnumerable<TraceAttribute> Collect(IRepeatedAttributesCollection collection) =>
            collection.Groups.SelectMany(group => group.Attributes.OfType<TraceAttribute>().Concat(group.Collections.SelectMany(Collect)));

        public override string ToString() => Label;
    }

}

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public static class TraceFactory
    {
        public static ITrace CreateChPTrace(IDriverAttribute spectrumAttribute, IDriverAttribute centerFrequencyAttribute, IDriverAttribute referenceLevelAttribute,
            IEnumerable<IDriverAttribute> attributesDeterminingIfTraceIsAvailable, bool hasAssociatedDataCollections, IMarkerCollection markerCollection, int plotIndex, string label, string description)
            => new Trace(label, description, new[] { spectrumAttribute }, null, attributesDeterminingIfTraceIsAvailable);

        public static ITrace CreateAcpTrace(IDriverAttribute spectrumAttribute, IDriverAttribute absolutePowerAttribute, IDriverAttribute centerFrequencyAttribute, IDriverAttribute referenceLevelAttribute,
            IEnumerable<IDriverAttribute> attributesDeterminingIfTraceIsAvailable, IDriverAttribute powerUnitsAttribute, bool isTraceOnlySupportedInSingleModeSetup, IMarkerCollection markerCollection, int plotIndex, string label, string description)
            => new Trace(label, description, new[] { spectrumAttribute, absolutePowerAttribute }, null, attributesDeterminingIfTraceIsAvailable);

        public static ITrace CreateConstellationTrace(IRepeatedAttributesCollection traceCollection, IEnumerable<IDriverAttribute> attributesDeterminingIfTraceIsAvailable, string label, string description)
            => new Trace(label, description, null, traceCollection, attributesDeterminingIfTraceIsAvailable);

        public static ITrace CreateModAccTrace(IRepeatedAttributesCollection traceCollection, IEnumerable<IDriverAttribute> attributesDeterminingIfTraceIsAvailable, string xAxisLabel, string label, string description, AxisType axisType, PlotType plotType)
            => new Trace(label, description, null, traceCollection, attributesDeterminingIfTraceIsAvailable);

        public static ITrace CreateSpectralFlatnessTrace(IRepeatedAttributesCollection traceCollection, IDriverAttribute centerFrequencyAttribute, IDriverAttribute referenceLevelAttribute,
            IEnumerable<IDriverAttribute> attributesDeterminingIfTraceIsAvailable, string label, string description)
            => new Trace(label, description, null, traceCollection, attributesDeterminingIfTraceIsAvailable);

        public static ITrace CreateInBandEmissionsTrace(IRepeatedAttributesCollection traceCollection, IEnumerable<IDriverAttribute> attributesDeterminingIfTraceIsAvailable, string xAxisLabel, string label, string description)
            => new Trace(label, description, null, traceCollection, attributesDeterminingIfTraceIsAvailable);

        public static ITrace CreatePvtTrace(IRepeatedAttributesCollection traceCollection, IEnumerable<IDriverAttribute> heightDependentControls, IEnumerable<IDriverAttribute> attributesDeterminingIfTraceIsAvailable, string label, string description)
            => new Trace(label, description, null, traceCollection, attributesDeterminingIfTraceIsAvailable);

        public static ITrace CreateSubblockInBandEmissionsTrace(IRepeatedAttributesCollection traceCollection, IEnumerable<IDriverAttribute> attributesDeterminingIfTraceIsAvailable, string label, string description)
            => new Trace(label, description, null, traceCollection, attributesDeterminingIfTraceIsAvailable);
    }
}
