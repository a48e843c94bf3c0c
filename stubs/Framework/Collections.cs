// Stand-in for the host application's repeated collections: a collection builds one group per
// index through the plug-in's create-instance delegate and grows or shrinks with its count attribute.
// Two versions name the factory's parameters differently; each calling form has its overload.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>Attributes repeated once per index of a count attribute (subblocks, carriers, offsets...).</summary>
    public interface IRepeatedAttributesCollection
    {
        /// <summary>The count attribute.</summary>
        IDriverAttribute IndexAttribute { get; }

        /// <summary>The attribute that picks the instance shown.</summary>
        IDriverAttribute ValueIdentificationAttribute { get; }

        IReadOnlyList<IRepeatedAttributeGroup> Groups { get; }
    }

    /// <summary>One instance of a repeated collection.</summary>
    public interface IRepeatedAttributeGroup
    {
        IEnumerable<IDriverAttribute> Attributes { get; }
        IEnumerable<IRepeatedAttributesCollection> Collections { get; }
    }

    public static class RepeatedAttributesCollectionFactory
    {
        public delegate IRepeatedAttributeGroup CreateInstanceDelegate(IRepeatedAttributesCollection parent, int index);

        public static IRepeatedAttributesCollection CreateRepeatedAttributesCollection(IDriverAttribute indexAttribute, IDriverAttribute indexAttributeBeforeAllOtherAttributes, CreateInstanceDelegate instanceCreationDelegate)
            => new RepeatedAttributesCollection(indexAttribute, indexAttributeBeforeAllOtherAttributes, instanceCreationDelegate);

        public static IRepeatedAttributesCollection CreateRepeatedAttributesCollection(IDriverAttribute indexAttribute, IDriverAttribute valueIdentificationAttribute, CreateInstanceDelegate createInstanceDelegate, CallingForm1 callingForm = default)
            => new RepeatedAttributesCollection(indexAttribute, valueIdentificationAttribute, createInstanceDelegate);

        private sealed class RepeatedAttributesCollection : IRepeatedAttributesCollection
        {
            private readonly CreateInstanceDelegate _createInstance;
            private readonly List<IRepeatedAttributeGroup> _groups = new List<IRepeatedAttributeGroup>();

            public RepeatedAttributesCollection(IDriverAttribute indexAttribute, IDriverAttribute valueIdentificationAttribute, CreateInstanceDelegate createInstance)
            {
                IndexAttribute = indexAttribute;
                ValueIdentificationAttribute = valueIdentificationAttribute;
                _createInstance = createInstance;
                IndexAttribute.ValueChanged += (sender, args) => Resize();
                Resize();
            }

            public IDriverAttribute IndexAttribute { get; }

            public IDriverAttribute ValueIdentificationAttribute { get; }

            public IReadOnlyList<IRepeatedAttributeGroup> Groups => _groups;

            /// <summary>Builds the groups of new indexes and drops those past the count.</summary>
            private void Resize()
            {
                var count = (int)Math.Max(0, Convert.ToInt64(IndexAttribute.Value));
                while (_groups.Count > count)
                    _groups.RemoveAt(_groups.Count - 1);
                while (_groups.Count < count)
                    _groups.Add(_createInstance(this, _groups.Count));
            }
        }
    }

    public static class RepeatedAttributeGroupFactory
    {
        public static IRepeatedAttributeGroup CreateRepeatedAttributeGroup(IEnumerable<IDriverAttribute> driverAttributes, IEnumerable<IRepeatedAttributesCollection> repeatedAttributesCollections)
            => new RepeatedAttributeGroup(driverAttributes, repeatedAttributesCollections);

        public static IRepeatedAttributeGroup CreateRepeatedAttributeGroup(IEnumerable<IDriverAttribute> driverAttributes, IEnumerable<IRepeatedAttributesCollection> repeatedAttributesCollections, IEnumerable<string> axisAttributes)
            => new RepeatedAttributeGroup(driverAttributes, repeatedAttributesCollections);

        private sealed class RepeatedAttributeGroup : IRepeatedAttributeGroup
        {
            public RepeatedAttributeGroup(IEnumerable<IDriverAttribute> attributes, IEnumerable<IRepeatedAttributesCollection> collections)
            {
                Attributes = attributes.ToList();
                Collections = collections.ToList();
            }

            public IEnumerable<IDriverAttribute> Attributes { get; }
            public IEnumerable<IRepeatedAttributesCollection> Collections { get; }
        }
    }
}
