/*
 * Hosts the LTE plug-in for the tests, in the order the constructor runs: compose it through MEF
 * and build the mode attributes, collections and measurements. It then opens an RFmxInstrMX
 * session, initialises the mode operations on it, loads canned readings and wraps both in
 * DriverOperations. All flattens every attribute into (attribute, path) pairs. Get, Set,
 * CheckForConfigure, State and Fetch act on that flat list the way a host would.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.Lte;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;

// The plug-in keeps static state (as a host that builds one mode at a time allows), so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Lte.Tests
{
    /// <summary>Does the host's part: composes the plug-in through MEF, builds the mode and measurements, opens a session.</summary>
    internal sealed class PluginHost
    {
        public PluginHost(string readings = "", string signalName = "")
        {
            var container = new CompositionContainer(new AssemblyCatalog(typeof(ModeFactory).Assembly));
            // Single throws unless exactly one exported factory reports the mode name Lte.
            Mode = container.GetExports<IModeFactory, IModeFactoryInformation>().Single(x => x.Metadata.ModeName == "Lte").Value;
            var info = new AttributeCreationInfo();
            ModeAttributes = Mode.CreateModeAttributes(info).ToList();
            ModeCollections = Mode.CreateModeRepeatedAttributesCollections(ModeAttributes).ToList();
            Measurements = Mode.CreateMeasurements(ModeAttributes, Mode.CreateModeMarkerCollection(), info).ToList();
            // Every measurement is built against the mode attributes before any of its attributes
            // are used.
            Measurements.ForEach(m => m.Build(ModeAttributes));
            Session = new RFmxInstrMX("", "");
            Operations = Mode.CreateModeOperations();
            Operations.Initialize(signalName, Session);
            // LoadReadings takes a path, so the readings string is written to a new temporary file
            // first; an empty string gives a file with no readings.
            var path = Path.GetTempFileName();
            File.WriteAllText(path, readings);
            Session.LoadReadings(path);
            Driver = new DriverOperations(Operations, Session);
        }

        public IModeFactory Mode { get; }
        public List<IDriverAttribute> ModeAttributes { get; }
        public List<IRepeatedAttributesCollection> ModeCollections { get; }
        public List<IMeasurement> Measurements { get; }
        public RFmxInstrMX Session { get; }
        public IModeOperations Operations { get; }
        public DriverOperations Driver { get; }

        public IMeasurement Measurement(string name) => Measurements.Single(m => m.Name == name);

        /// <summary>Every attribute with its index path through the repeated collections ("" at the top).</summary>
        public IEnumerable<(IDriverAttribute Attribute, string Path)> All =>
            ModeAttributes.Concat(Measurements.SelectMany(m => m.Attributes.Concat(m.Results))).Select(x => (x, ""))
                .Concat(ModeCollections.Concat(Measurements.SelectMany(m => m.AttributeCollections.Concat(m.ResultCollections))).SelectMany(c => Flatten(c, "")));

        /// <summary>
        /// All is walked again on each call, so instances created since the last call are found;
        /// First throws if no attribute has that tag at that path.
        /// </summary>
        public IDriverAttribute Get(string tag, string path = "") => All.First(x => x.Attribute.Tag == tag && x.Path == path).Attribute;

        /// <summary>Sets a value as the host does: on the attribute and on every other that holds the same driver value.</summary>
        public void Set(string tag, string value, string path = "")
        {
            var attribute = Get(tag, path);
            // A refused value fails the test with the attribute's own error text.
            Assert(attribute.TrySetValue(value, out var error), error);
            // ShareValue is given every attribute, so that others bound to the same driver value
            // follow the new one.
            Driver.ShareValue(attribute, All.Select(x => x.Attribute));
        }

        /// <summary>What the host does before writing: lets dependent attributes follow the changed ones (twice, to reach new instances).</summary>
        public void CheckForConfigure(params string[] changedTags)
        {
            for (var pass = 0; pass < 2; pass++)
            {
                // The flat list is rebuilt on each pass, since the first pass can add instances.
                var attributes = All.Select(x => x.Attribute).ToList();
                var changed = attributes.Where(x => changedTags.Contains(x.Tag)).ToList();
                // Every attribute is offered the change, not only those whose tags changed.
                attributes.ForEach(attribute => attribute.CheckForConfigure(attributes, changed, null, Driver));
            }
        }

        public bool Visible(IDriverAttribute attribute) => State(attribute).Visible;

        public (bool Visible, bool Enabled) State(IDriverAttribute attribute)
        {
            // The state checker sees the full flat list; its second argument is passed as null.
            attribute.StateChecker.CheckState(All.Select(x => x.Attribute).ToList(), null, out var visible, out var enabled);
            return (visible, enabled);
        }

        /// <summary>Queries a trace attribute as the host does when it plots the trace.</summary>
        public TraceAttribute Fetch(IMeasurement measurement, string traceTag)
        {
            var trace = measurement.Traces.SelectMany(t => t.TraceAttributes).First(t => t.Tag == traceTag);
            // The trace refreshes the attributes it depends on from the current list before
            // querying.
            trace.UpdateRequiredAttributes(All.Select(x => x.Attribute).ToList());
            trace.Query(Driver);
            return trace;
        }

        /// <summary>
        /// The cast requires an RFmx attribute and throws for any other kind.
        /// </summary>
        public static IDictionary<string, int> Context(IDriverAttribute attribute) => ((IRFmxAttribute)attribute).SelectorStringDictionary;

        public static IEnumerable<(IDriverAttribute Attribute, string Path)> Flatten(IRepeatedAttributesCollection collection, string path)
        {
            // A collection's index attribute takes its parent's path, so a top-level one sits at
            // "".
            yield return (collection.IndexAttribute, path);
            for (var index = 0; index < collection.Groups.Count; index++)
            {
                // Paths are slash-joined group indexes from the top: group 2 nested under group 1
                // gives "1/2".
                var groupPath = path.Length == 0 ? index.ToString() : path + "/" + index;
                foreach (var attribute in collection.Groups[index].Attributes)
                    yield return (attribute, groupPath);
                // Nested collections recurse with the group's path, so deeper items follow their
                // group's own attributes.
                foreach (var child in collection.Groups[index].Collections.SelectMany(c => Flatten(c, groupPath)))
                    yield return child;
            }
        }

        private static void Assert(bool condition, string message)
        {
            // Throws XunitException so the failure is reported as a test failure carrying the
            // given message.
            if (!condition)
                throw new Xunit.Sdk.XunitException(message);
        }
    }
}
