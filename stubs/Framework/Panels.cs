// Stand-in for the host application's settings-panel framework: the tier 1 / tier 2 panel builders,
// the plain view-model items they return (one attribute, an auto switch with its value, a named
// group, a tier-two list item), the section builder of the tier 1 trigger header, the panel
// contracts of a mode and of a measurement, and the base of an RFSigAn mode's settings panel.
// Items describe themselves as "Group: Name=Value, ..." text, leaving out what their state
// checkers hide; a tag the attributes do not hold is skipped, as the host does.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>An item of a settings panel.</summary>
    public interface IViewModelAttribute
    {
        /// <summary>"Name=Value, ..." of what is visible now, or null when nothing is.</summary>
        string Describe();
    }

    /// <summary>Builds the items of a tier-two page when the host shows it.</summary>
    public delegate IEnumerable<IViewModelAttribute> ViewModelAttributeListCreatorDelegate();

    /// <summary>One attribute; its state is its checker's verdict over the given attributes at the time it is described.</summary>
    public sealed class ViewModelAttribute : IViewModelAttribute
    {
        private readonly IEnumerable<IDriverAttribute> _attributes;

        public ViewModelAttribute(IDriverAttribute attribute, IEnumerable<IDriverAttribute> attributes)
        {
            Attribute = attribute;
            _attributes = attributes;
        }

        public IDriverAttribute Attribute { get; }

        public string Describe()
        {
            var visible = true;
            var enabled = true;
            Attribute.StateChecker?.CheckState(_attributes, null, out visible, out enabled);
            return visible ? $"{Attribute.Name}={Attribute.FormattedValue}" + (enabled ? string.Empty : " (disabled)") : null;
        }
    }

    /// <summary>An auto switch shown with the value it governs.</summary>
    public sealed class AutoCompositeViewModelAttribute : IViewModelAttribute
    {
        public AutoCompositeViewModelAttribute(ViewModelAttribute auto, ViewModelAttribute value)
        {
            Auto = auto;
            Value = value;
        }

        public ViewModelAttribute Auto { get; }
        public ViewModelAttribute Value { get; }

        public string Describe() => ViewModelGroup.Join(new[] { Auto, Value });
    }

    /// <summary>Items under a header (no header when the name is empty; a tier 1 row is one).</summary>
    public sealed class ViewModelGroup : IViewModelAttribute
    {
        public ViewModelGroup(string name, IEnumerable<IViewModelAttribute> items)
        {
            Name = name;
            Items = items.ToList();
        }

        public string Name { get; }
        public List<IViewModelAttribute> Items { get; }

        public string Describe()
        {
            var text = Join(Items);
            return text == null || string.IsNullOrEmpty(Name) ? text : $"{Name}: {text}";
        }

        internal static string Join(IEnumerable<IViewModelAttribute> items)
        {
            var parts = items.Select(item => item.Describe()).Where(part => part != null).ToList();
            return parts.Count == 0 ? null : string.Join(", ", parts);
        }
    }

    /// <summary>A page of the tier-two panel; its items are built each time they are asked for.</summary>
    public interface IInstrumentPanelsTierTwoListItem
    {
        string Name { get; }
        string ShortName { get; }

        IEnumerable<IViewModelAttribute> CreateViewModelAttributes();
    }

    public sealed class InstrumentPanelsTierTwoListItem : IInstrumentPanelsTierTwoListItem
    {
        private readonly ViewModelAttributeListCreatorDelegate _creator;

        public InstrumentPanelsTierTwoListItem(string name, string shortName, ViewModelAttributeListCreatorDelegate creator)
        {
            Name = name;
            ShortName = shortName;
            _creator = creator;
        }

        public string Name { get; }
        public string ShortName { get; }

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributes() => _creator();
    }

    public static class InstrumentPanelsTierTwoListItemFactory
    {
        public static IInstrumentPanelsTierTwoListItem CreateInstrumentPanelsTierTwoListItem(string name, string shortName, ViewModelAttributeListCreatorDelegate viewModelAttributeListCreatorDelegate)
            => new InstrumentPanelsTierTwoListItem(name, shortName, viewModelAttributeListCreatorDelegate);
    }

    /// <summary>Builds the items of the tier 1 panel.</summary>
    public interface ITierOneSettingsPanelBuilder
    {
        /// <summary>One row per inner list of tags.</summary>
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<IEnumerable<string>> tags, IDictionary<string, IDriverAttribute> attributeDictionary);
        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(IDictionary<string, IDriverAttribute> attributeDictionary, IEnumerable<(string, string)> autoAndValueTags);
    }

    /// <summary>Builds the items of the tier-two pages.</summary>
    public interface ITierTwoSettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<string> tags, IDictionary<string, IDriverAttribute> attributeDictionary);
        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(IDictionary<string, IDriverAttribute> attributeDictionary, IEnumerable<(string, string)> autoAndValueTags);

        /// <summary>One group per header, in the dictionary's order.</summary>
        IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(IDictionary<string, IDriverAttribute> attributeDictionary, IDictionary<string, IList<string>> tagsByGroup);
        IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string groupName, IEnumerable<IViewModelAttribute> viewModelAttributes);

        /// <summary>
        /// The attributes with the given tags, in their order, from the collection under the index
        /// tag: its count and index attributes and the instance its index selects, down through the
        /// nested collections.
        /// </summary>
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromCollection(string collectionIndexTag, IDictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, IEnumerable<string> tags);
        IInstrumentPanelsTierTwoListItem CreateRepeatedCapabilityUI(string name, string shortName, IEnumerable<IRepeatedAttributesCollection> repeatedAttributesCollections, ViewModelAttributeListCreatorDelegate viewModelAttributeListCreatorDelegate);
    }

    /// <summary>Tier 1 builder: states are evaluated over the values of the dictionary the items come from.</summary>
    public class TierOneSettingsPanelBuilder : ITierOneSettingsPanelBuilder
    {
        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<IEnumerable<string>> tags, IDictionary<string, IDriverAttribute> attributeDictionary)
            => tags.Select(row => (IViewModelAttribute)new ViewModelGroup(string.Empty, CreateViewModelAttributesFromTags(row, attributeDictionary))).ToList();

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<string> tags, IDictionary<string, IDriverAttribute> attributeDictionary)
            => tags.Where(tag => tag != null && attributeDictionary.ContainsKey(tag))
                .Select(tag => (IViewModelAttribute)new ViewModelAttribute(attributeDictionary[tag], attributeDictionary.Values)).ToList();

        public IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(IDictionary<string, IDriverAttribute> attributeDictionary, IEnumerable<(string, string)> autoAndValueTags)
            => autoAndValueTags.Where(pair => attributeDictionary.ContainsKey(pair.Item1) && attributeDictionary.ContainsKey(pair.Item2))
                .Select(pair => (IViewModelAttribute)new AutoCompositeViewModelAttribute(
                    new ViewModelAttribute(attributeDictionary[pair.Item1], attributeDictionary.Values),
                    new ViewModelAttribute(attributeDictionary[pair.Item2], attributeDictionary.Values))).ToList();
    }

    /// <summary>
    /// Tier-two builder. Items from a collection are evaluated over the collection's shown
    /// attributes together with the given attributes (those the host holds: mode and measurement).
    /// </summary>
    public sealed class TierTwoSettingsPanelBuilder : TierOneSettingsPanelBuilder, ITierTwoSettingsPanelBuilder
    {
        private readonly IEnumerable<IDriverAttribute> _attributes;

        public TierTwoSettingsPanelBuilder(IEnumerable<IDriverAttribute> attributes)
        {
            _attributes = attributes;
        }

        public IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(IDictionary<string, IDriverAttribute> attributeDictionary, IDictionary<string, IList<string>> tagsByGroup)
            => tagsByGroup.Select(group => (IViewModelAttribute)new ViewModelGroup(group.Key, CreateViewModelAttributesFromTags(group.Value, attributeDictionary))).ToList();

        public IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string groupName, IEnumerable<IViewModelAttribute> viewModelAttributes)
            => new IViewModelAttribute[] { new ViewModelGroup(groupName, viewModelAttributes) };

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromCollection(string collectionIndexTag, IDictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, IEnumerable<string> tags)
        {
            var shown = ShownAttributes(attributeCollectionDictionary[collectionIndexTag]).ToList();
            var context = shown.Concat(_attributes).ToList();
            return tags.Select(tag => shown.FirstOrDefault(attribute => attribute.Tag == tag)).Where(attribute => attribute != null)
                .Select(attribute => (IViewModelAttribute)new ViewModelAttribute(attribute, context)).ToList();
        }

        public IInstrumentPanelsTierTwoListItem CreateRepeatedCapabilityUI(string name, string shortName, IEnumerable<IRepeatedAttributesCollection> repeatedAttributesCollections, ViewModelAttributeListCreatorDelegate viewModelAttributeListCreatorDelegate)
            => new InstrumentPanelsTierTwoListItem(name, shortName, viewModelAttributeListCreatorDelegate);

        /// <summary>The count and index attributes, then the instance the index selects and its nested collections.</summary>
        private static IEnumerable<IDriverAttribute> ShownAttributes(IRepeatedAttributesCollection collection)
        {
            var attributes = new List<IDriverAttribute> { collection.IndexAttribute };
            var index = 0;
            if (collection.ValueIdentificationAttribute != null)
            {
                attributes.Add(collection.ValueIdentificationAttribute);
                index = Convert.ToInt32(collection.ValueIdentificationAttribute.Value);
            }
            if (index < 0 || index >= collection.Groups.Count)
                return attributes;
            var group = collection.Groups[index];
            return attributes.Concat(group.Attributes).Concat(group.Collections.SelectMany(ShownAttributes));
        }
    }

    /// <summary>Takes the items of a tier 1 section.</summary>
    public interface ISettingsPanelViewModelAttributeBuilder
    {
        void AddItem(IViewModelAttribute viewModelAttribute);
    }

    /// <summary>Collects tier 1 items; items added while a header section is open go under that header.</summary>
    public sealed class SettingsPanelViewModelAttributeBuilder : ISettingsPanelViewModelAttributeBuilder
    {
        private readonly IEnumerable<IDriverAttribute> _attributes;
        private ViewModelGroup _section;

        /// <param name="attributes">The attributes the header's state is evaluated over.</param>
        public SettingsPanelViewModelAttributeBuilder(IEnumerable<IDriverAttribute> attributes)
        {
            _attributes = attributes;
        }

        public List<IViewModelAttribute> Items { get; } = new List<IViewModelAttribute>();

        public void AddItem(IViewModelAttribute viewModelAttribute) => (_section?.Items ?? Items).Add(viewModelAttribute);

        /// <summary>Opens the trigger header (the trigger type; the force trigger button shows no value) until disposed.</summary>
        public IDisposable CreateTriggerHeaderSection(IEnumAttribute<long> triggerType, IBooleanAttribute forceTrigger)
        {
            var header = triggerType == null ? new IViewModelAttribute[0] : new IViewModelAttribute[] { new ViewModelAttribute(triggerType, _attributes) };
            _section = new ViewModelGroup("Trigger", header);
            Items.Add(_section);
            return new Section(this);
        }

        private sealed class Section : IDisposable
        {
            private readonly SettingsPanelViewModelAttributeBuilder _builder;
            public Section(SettingsPanelViewModelAttributeBuilder builder) { _builder = builder; }
            public void Dispose() => _builder._section = null;
        }
    }

    /// <summary>A measurement's settings panel.</summary>
    public interface IMeasurementSettingsPanel
    {
        IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
        IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    public interface IMeasurementSettingsPanelMultipleMeasurements : IMeasurementSettingsPanel { }

    /// <summary>A mode's settings panel: the trigger parts and the mode's own tier-two pages.</summary>
    public interface IModeSettingsPanel
    {
        string ModeName { get; }

        void CreateTriggerSection(ISettingsPanelViewModelAttributeBuilder builder, ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Func<IEnumAttribute<long>, IBooleanAttribute, IDisposable> createTriggerHeaderSectionAction);
        ViewModelAttributeListCreatorDelegate CreateTriggerTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary);
        IEnumerable<IInstrumentPanelsTierTwoListItem> CreateAdditionalModeTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    /// <summary>A mode's settings panel with the personality row and the frequency, amplitude and bandwidth pages.</summary>
    public interface IModeSettingsPanelMultipleMeasurements : IModeSettingsPanel
    {
        string PersonalityTier2PanelIdentifier { get; }

        IEnumerable<IViewModelAttribute> CreatePersonalityTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary);
        ViewModelAttributeListCreatorDelegate CreateFrequencyTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
        ViewModelAttributeListCreatorDelegate CreateAmplitudeTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
        ViewModelAttributeListCreatorDelegate CreateBandwidthTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    /// <summary>
    /// Base of an RFSigAn mode's settings panel. The instrument groups show the host's own
    /// instrument attributes, which the stand-in host does not hold, so they are empty; the
    /// de-embedding item is the attribute the mode names for it, when the attributes hold it.
    /// </summary>
    public abstract class BaseRFSigAnModeSettingsPanel : IModeSettingsPanel
    {
        protected BaseRFSigAnModeSettingsPanel(RFmxAttributeInfo selectedPortAttributeInfo, RFmxAttributeInfo deembeddingFilePathAttributeInfo)
        {
            SelectedPortAttributeInfo = selectedPortAttributeInfo;
            DeembeddingFilePathAttributeInfo = deembeddingFilePathAttributeInfo;
        }

        public RFmxAttributeInfo SelectedPortAttributeInfo { get; }
        public RFmxAttributeInfo DeembeddingFilePathAttributeInfo { get; }

        public abstract string ModeName { get; }

        public abstract void CreateTriggerSection(ISettingsPanelViewModelAttributeBuilder builder, ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Func<IEnumAttribute<long>, IBooleanAttribute, IDisposable> createTriggerHeaderSectionAction);
        public abstract ViewModelAttributeListCreatorDelegate CreateTriggerTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary);
        public abstract IEnumerable<IInstrumentPanelsTierTwoListItem> CreateAdditionalModeTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);

        protected IEnumerable<IViewModelAttribute> CreateDeembeddingViewModelAttributeList(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
            => tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(new[] { DeembeddingFilePathAttributeInfo.Tag }, attributeDictionary);
        protected IEnumerable<IViewModelAttribute> GetAmplitudeTier2Attributes(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary) => NoInstrumentItems;
        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2FrequencyReferenceGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary) => NoInstrumentItems;
        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2LOGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary) => NoInstrumentItems;
        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2RepeatedLOGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary) => NoInstrumentItems;
        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2FrequencySettlingGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary) => NoInstrumentItems;
        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2BandwidthGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, string advancedGroupName) => NoInstrumentItems;
        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2StartTriggerGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary) => NoInstrumentItems;
        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2AdvanceTriggerGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary) => NoInstrumentItems;
        private static IEnumerable<IViewModelAttribute> NoInstrumentItems => Enumerable.Empty<IViewModelAttribute>();
    }
}
