// A short host: loads the LTE plug-in through MEF, builds the mode and its measurements, applies
// Tag=value settings, runs every enabled measurement against a stand-in session and prints what a
// user would see.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;

/// <summary>
/// Composes the LTE mode factory from the plug-in assembly with MEF and builds the mode attributes,
/// their repeated collections, the markers, the settings panel and the measurements. It then
/// applies command-line settings, configures the driver, runs the acquisition, and prints panels,
/// result tables and traces. Arguments starting with "--" become options, and every other argument
/// is a setting applied in order. Attribute lookups go through Everything, which flattens mode and
/// measurement attributes and the repeated collections into (attribute, index path) pairs and is
/// enumerated again at each step. Settings are applied before the configure passes, writes come
/// before Commit, Initiate and the wait, and result and trace queries follow the wait.
/// </summary>
internal static class Program
{
    /// <summary>
    /// Returns 0 whenever it finishes; refused settings are only printed, and exceptions from
    /// composition, the panel cast or the driver are not caught.
    /// </summary>
    private static int Main(string[] args)
    {
        // Each "--" argument loses its prefix and splits at the first '=' only, so "--signal=a=b"
        // gives key "signal" and value "a=b", and a bare "--result" gives value ""; ToDictionary
        // throws ArgumentException when a key appears twice.
        var options = args.Where(a => a.StartsWith("--")).Select(a => a.Substring(2).Split(new[] { '=' }, 2)).ToDictionary(a => a[0], a => a.Length > 1 ? a[1] : "");
        // Settings keep their command-line order, so a later setting of the same attribute is
        // applied after an earlier one.
        var settings = args.Where(a => !a.StartsWith("--")).ToList();

        // 1. Compose the plug-in.
        var pluginPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NationalInstruments.InstrumentFramework.RFmx.Lte.dll");
        var container = new CompositionContainer(new AssemblyCatalog(pluginPath));
        // Single throws unless exactly one exported factory has ModeName "Lte"; Value creates the
        // factory instance.
        var modeFactory = container.GetExports<IModeFactory, IModeFactoryInformation>().Single(x => x.Metadata.ModeName == "Lte").Value;
        Console.WriteLine("Measurements: " + string.Join(", ", modeFactory.GetSupportedMeasurements()));

        // 2. Build the mode and every measurement.
        var info = new AttributeCreationInfo();
        // Materialized as a list so the port attribute can be appended; this same list then goes
        // to every later factory call and to Everything.
        var modeAttributes = modeFactory.CreateModeAttributes(info).ToList();
        // The host owns the selected-port attribute and adds it beside the mode's own.
        var port = modeFactory.SelectedPortAttributeInfo;
        // The selector maps the factory's signal specifier to index 0; the attribute is appended
        // before the collections and measurements are created, so the list they receive already
        // holds it.
        modeAttributes.Add(new StringAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, port.Identifier,
            new DefaultSelectorStringBuilder(new Dictionary<string, int> { { port.SignalSpecifier, 0 } }), "Selected Port", port.Tag, "", new DefaultStateChecker(), ""));
        var modeCollections = modeFactory.CreateModeRepeatedAttributesCollections(modeAttributes).ToList();
        var markers = modeFactory.CreateModeMarkerCollection();
        // The cast throws InvalidCastException if the panel does not implement the
        // multiple-measurements interface, which the mode printing below uses.
        var modePanel = (IModeSettingsPanelMultipleMeasurements)modeFactory.CreateSettingsPanel();
        var measurements = modeFactory.CreateMeasurements(modeAttributes, markers, info).ToList();
        // Build runs once per measurement before the settings loop reads any measurement attribute
        // or collection.
        measurements.ForEach(m => m.Build(modeAttributes));

        // 3. Open a session (on the chosen result, if any) and apply Tag=value or Tag@i/j=value (index path
        // through the repeated collections); a value set on one attribute is set on every attribute that holds
        // the same driver value.
        var session = new RFmxInstrMX("", "");
        var operations = modeFactory.CreateModeOperations();
        // Without --signal an empty signal name is passed; Initialize receives the session before
        // any result change or attribute write.
        operations.Initialize(options.TryGetValue("signal", out var signal) ? signal : "", session);
        if (options.TryGetValue("result", out var resultName))
            operations.ChangeResult(new Result(resultName, ResultType.Snapshot));
        if (options.TryGetValue("readings", out var readings))
            session.LoadReadings(readings);
        // Every Configure, Query, ShareValue and selector-string call below goes through this one
        // wrapper.
        var driver = new DriverOperations(operations, session);
        // Holds only accepted settings, in order and with repeats, for the configure passes.
        var changed = new List<IDriverAttribute>();
        foreach (var setting in settings)
        {
            // A setting with no '=' leaves one part and is refused for having no value; "Tag=a=b"
            // sets "a=b".
            var parts = setting.Split(new[] { '=' }, 2);
            // "Tag@0/1" gives tag "Tag" and path "0/1"; text after a second '@' is ignored.
            var target = parts[0].Split('@');
            var path = target.Length > 1 ? target[1] : "";
            // With no match, FirstOrDefault returns the default tuple, whose Attribute is null,
            // instead of throwing. Trace for "Tag@0/1": Flatten gives group 0 of a top-level
            // collection the path "0" and group 1 of a collection nested in it the path "0/1", so
            // only an attribute in that nested group matches.
            var attribute = Everything(modeAttributes, modeCollections, measurements).FirstOrDefault(x => x.Attribute.Tag == target[0] && x.Path == path).Attribute;
            // Checks run as unknown tag or path, missing value, then TrySetValue's error; a
            // refused setting is not added to changed.
            if (attribute == null)
                Console.WriteLine($"Refused {setting}: no attribute {parts[0]}");
            else if (parts.Length < 2)
                Console.WriteLine($"Refused {setting}: no value");
            else if (!attribute.TrySetValue(parts[1], out var error))
                Console.WriteLine($"Refused {setting}: {error}");
            else
            {
                // The candidates are flattened again here, so they reflect the groups present at
                // this point.
                driver.ShareValue(attribute, Everything(modeAttributes, modeCollections, measurements).Select(x => x.Attribute));
                changed.Add(attribute);
            }
        }

        // 4. Configure and run. Let attributes that depend on others (offset counts, resets on a link direction
        // change) follow the changes; a second pass reaches the attributes of instances the first one added.
        for (var pass = 0; pass < 2; pass++)
        {
            // Each pass flattens afresh and ToList fixes the list, so CheckForConfigure walks a
            // stable list even if groups change during the pass.
            var current = Everything(modeAttributes, modeCollections, measurements).Select(x => x.Attribute).ToList();
            current.ForEach(attribute => attribute.CheckForConfigure(current, changed, null, driver));
        }
        var all = Everything(modeAttributes, modeCollections, measurements).Select(x => x.Attribute).ToList();
        // Attributes are keyed by tag with the first of each duplicate kept, mode attributes ahead
        // of measurement ones; collections are keyed directly by index attribute tag, so their
        // tags must be distinct.
        var overriding = modeFactory.GetAttributesThatOverrideDriverDefault(modeAttributes.Concat(measurements.SelectMany(m => m.Attributes)).GroupBy(x => x.Tag).ToDictionary(x => x.Key, x => x.First()), modeCollections.ToDictionary(x => x.ValueIdentificationAttribute.Tag)).ToList();
        // The host writes the attributes that are shown and editable, pressed buttons (auto level, force
        // trigger) last, then reads the mode's settings back; a result or trace is only read.
        foreach (var attribute in overriding.Concat(all.Except(overriding)).Where(x => !x.IsResult && !(x is TraceAttribute)).OrderBy(x => x is ModeActionAttribute))
        {
            // Except returns distinct items, so each attribute is configured at most once,
            // overriding ones first; OrderBy is stable and false sorts before true, so action
            // attributes move to the end in their existing order.
            attribute.StateChecker.CheckState(all, null, out var visible, out var editable);
            if (visible && editable)
                attribute.Configure(driver);
        }
        modeAttributes.Where(x => !x.IsResult).ToList().ForEach(x => x.Query(driver));
        // Commit, Initiate and the wait follow every write and the mode read-back, and precede
        // every result and trace query.
        operations.Commit("");
        operations.Initiate();
        operations.WaitForMeasurementComplete(10, null);

        // 5. Print the panels, results, traces and results list.
        var modeDictionary = modeAttributes.ToDictionary(x => x.Tag);
        var modeCollectionDictionary = modeCollections.ToDictionary(x => x.ValueIdentificationAttribute.Tag);
        var tier1 = new TierOneSettingsPanelBuilder();
        var tier2 = new TierTwoSettingsPanelBuilder(all);
        Console.WriteLine("== Mode");
        Print("  tier 1: ", modePanel.CreatePersonalityTier1ViewModelAttributes(tier1, modeDictionary));
        // The builder's own CreateTriggerHeaderSection is passed as the header callback; its items
        // are printed after CreateTriggerSection returns.
        var triggerSection = new SettingsPanelViewModelAttributeBuilder(modeAttributes);
        modePanel.CreateTriggerSection(triggerSection, tier1, modeDictionary, triggerSection.CreateTriggerHeaderSection);
        Print("  tier 1: ", triggerSection.Items);
        // Each entry holds a delegate, so page attributes are created only when the loop below
        // invokes it.
        var modePages = new[]
        {
            ("Frequency", modePanel.CreateFrequencyTier2ViewModelAttributeListCreatorDelegate(tier2, modeDictionary, modeCollectionDictionary)),
            ("Amplitude", modePanel.CreateAmplitudeTier2ViewModelAttributeListCreatorDelegate(tier2, modeDictionary, modeCollectionDictionary)),
            ("Bandwidth", modePanel.CreateBandwidthTier2ViewModelAttributeListCreatorDelegate(tier2, modeDictionary, modeCollectionDictionary)),
            ("Trigger", modePanel.CreateTriggerTier2ViewModelAttributeListCreatorDelegate(tier2, modeDictionary)),
        };
        foreach (var (name, creator) in modePages)
            Print($"  tier 2 {name}: ", creator());
        foreach (var page in modePanel.CreateAdditionalModeTierTwoListItems(tier2, modeDictionary, modeCollectionDictionary))
            Print($"  tier 2 {page.Name}: ", page.CreateViewModelAttributes());

        foreach (var measurement in measurements)
        {
            // Only a boxed true counts; null or a non-bool value reports the measurement as
            // disabled and skips its output.
            var enabled = measurement.MeasurementEnabledAttribute.Value is bool on && on;
            Console.WriteLine($"== {measurement.Name} ({(enabled ? "enabled" : "disabled")})");
            if (!enabled)
                continue;
            // On a shared tag the mode attribute wins, since it is concatenated first and First
            // keeps it.
            var attributes = modeAttributes.Concat(measurement.Attributes).Concat(measurement.Results).GroupBy(x => x.Tag).ToDictionary(x => x.Key, x => x.First());
            // The order is reversed here: measurement collections win over a mode collection with
            // the same index tag.
            var collections = measurement.AttributeCollections.Concat(measurement.ResultCollections).Concat(modeCollections).GroupBy(x => x.ValueIdentificationAttribute.Tag).ToDictionary(x => x.Key, x => x.First());
            Print("  tier 1: ", measurement.SettingsPanel.CreateTier1ViewModelAttributes(tier1, attributes, collections));
            foreach (var page in measurement.SettingsPanel.CreateTierTwoListItems(tier2, attributes, collections))
                Print($"  tier 2 {page.Name}: ", page.CreateViewModelAttributes());
            // Visibility of results and traces is judged against settings only, without results or
            // collection instances.
            var context = modeAttributes.Concat(measurement.Attributes).ToList();
            bool Visible(IDriverAttribute attribute)
            {
                attribute.StateChecker.CheckState(context, null, out var visible, out _);
                return visible;
            }
            // Results tables: per instance and folder of the results, one line per subgroup the formatter names.
            foreach (var grouping in measurement.ResultsTablesGroupings)
            {
                // Top-level results get path ""; collection results carry their index path, so
                // offset group 1 in subblock 0 gets "0/1". Index attributes are included too and
                // kept only if they pass the filter below.
                var results = grouping.Results.Select(x => (Attribute: x, Path: "")).Concat(grouping.ResultCollections.SelectMany(c => Flatten(c, "")));
                // One set of tables per (path, folder) of visible results; ToList fixes the
                // grouping before any query runs.
                foreach (var folder in results.Where(x => x.Attribute.IsResult && Visible(x.Attribute)).GroupBy(x => (x.Path, x.Attribute.Folder), x => x.Attribute).ToList())
                {
                    var subgroups = grouping.Formatter.GetSubgroups(folder.Key.Folder).ToList();
                    // Without subgroups one table lists the folder's attributes under their own
                    // names; otherwise each subgroup becomes "Folder / subgroup", with columns
                    // from the formatter's (tag, display name) pairs matched in this folder, and
                    // unmatched pairs dropped.
                    var tables = subgroups.Count == 0
                        ? new[] { (Name: folder.Key.Folder, Columns: folder.Select(x => (Attribute: x, Name: x.Name))) }
                        : subgroups.Select(subgroup => (Name: folder.Key.Folder + " / " + subgroup, Columns: grouping.Formatter.GetAttributeIdentifierAndDisplayNamePairsForSubGroup(subgroup)
                            .Select(pair => (Attribute: folder.FirstOrDefault(x => x.Tag == pair.Item1), Name: pair.Item2)).Where(x => x.Attribute != null)));
                    // Tables left with no column are not printed.
                    foreach (var table in tables.Where(x => x.Columns.Any()))
                    {
                        // Columns is lazy, so it is materialized once and querying and printing
                        // use the same objects.
                        var columns = table.Columns.ToList();
                        columns.ForEach(x => x.Attribute.Query(driver));
                        // Distinct collapses columns that share a selector, so columns of one
                        // instance show one selector.
                        var selectors = columns.Select(x => x.Attribute.SelectorStringBuilder.GetSelectorString(driver, SelectorStringUtility.QueryActions)).Distinct();
                        Console.WriteLine($"  table {table.Name} [{string.Join(", ", selectors)}]: " +
                            string.Join(", ", columns.Select(x => $"{x.Name}={(x.Attribute.QueryStatus == 0 ? x.Attribute.FormattedValue : "no reading")}")));
                    }
                }
            }
            // Each visible trace attribute gets its required attributes from the full list before
            // it is queried, and each element of its current value prints on its own line.
            foreach (var trace in measurement.Traces.Where(t => t.IsAvailable))
            {
                foreach (var traceAttribute in trace.TraceAttributes)
                {
                    if (!Visible(traceAttribute))
                        continue;
                    traceAttribute.UpdateRequiredAttributes(all);
                    traceAttribute.Query(driver);
                    foreach (var data in traceAttribute.CurrentValue)
                        Console.WriteLine($"  trace {trace.Label} ({trace.Description}) / {data}");
                }
            }
        }
        Console.WriteLine("Results: " + string.Join(", ", operations.GetAllResults()));
        return 0;
    }

    /// <summary>
    /// Items whose Describe returns null are skipped.
    /// </summary>
    private static void Print(string prefix, IEnumerable<IViewModelAttribute> items)
    {
        foreach (var text in items.Select(x => x.Describe()).Where(x => x != null))
            Console.WriteLine(prefix + text);
    }

    /// <summary>Every attribute with its index path through the repeated collections ("" at the top).</summary>
    private static IEnumerable<(IDriverAttribute Attribute, string Path)> Everything(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeCollections, IEnumerable<IMeasurement> measurements)
        => modeAttributes.Concat(measurements.SelectMany(m => m.Attributes.Concat(m.Results))).Select(x => (x, ""))
            .Concat(modeCollections.Concat(measurements.SelectMany(m => m.AttributeCollections.Concat(m.ResultCollections))).SelectMany(c => Flatten(c, "")));

    /// <summary>
    /// Depth-first and lazy: yields the collection's index attribute at the parent's path, then for
    /// each group its attributes at the group path followed by its nested collections. From "",
    /// group 2 gives "2", and group 0 of a collection inside it gives "2/0". Groups.Count is read
    /// again on every loop step.
    /// </summary>
    private static IEnumerable<(IDriverAttribute Attribute, string Path)> Flatten(IRepeatedAttributesCollection collection, string path)
    {
        yield return (collection.IndexAttribute, path);
        for (var index = 0; index < collection.Groups.Count; index++)
        {
            var groupPath = path.Length == 0 ? index.ToString() : path + "/" + index;
            foreach (var attribute in collection.Groups[index].Attributes)
                yield return (attribute, groupPath);
            foreach (var child in collection.Groups[index].Collections.SelectMany(c => Flatten(c, groupPath)))
                yield return child;
        }
    }
}
