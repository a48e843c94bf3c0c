/*
 * Five visibility and enabled-state checkers for LTE settings, each derived from
 * BaseEnabledStateChecker, which together decide whether a setting is shown. Each CheckState
 * starts from the base checker's result and narrows visibility by comparing the current value of
 * one driver attribute with a value fixed at construction. That attribute is found in the passed
 * collection by tag, or by tag and selector string, on first use and cached in a field, so later
 * calls reuse the first instance even when given another collection.
 * GetAttributesCausingVisibilityChange returns the attributes visibility depends on. Two checkers
 * also wrap a LinkDirectionStateChecker and merge its result and attributes with their own.
 */
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using LteMX = NationalInstruments.RFmx.LteMX;
using System.Collections.Generic;
using System.Collections;
using System;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte
{
    /// <summary>
    /// Shows its item only while the base checker reports it visible and a boolean attribute holds
    /// one chosen value; the enabled state comes from the base checker unchanged.
    /// </summary>
    internal sealed class LegacyFrequencyStateChecker : BaseEnabledStateChecker
    {
        #region Member Variables

        /// <summary>
        /// Resolved lazily by whichever override runs first and reused afterwards, which is why it
        /// is not readonly.
        /// </summary>
        BooleanAttribute _legacyFrequencyAuthoredAttribute;
        /// <summary>
        /// The boolean the attribute must equal for the item to be visible; for example, with true
        /// the item hides as soon as the attribute becomes false.
        /// </summary>
        readonly bool _valueDeterminingVisibility;
        readonly string _legacyFrequencyAuthoredTag;

        #endregion

        #region Constructor

        /// <summary>
        /// The parentReflectsConflict flag is stored as the value the attribute must match, not
        /// applied as a condition in its own right.
        /// </summary>
        public LegacyFrequencyStateChecker(string legacyFrequencyAuthoredTag, bool parentReflectsConflict)
        {
            _valueDeterminingVisibility = parentReflectsConflict;
            _legacyFrequencyAuthoredTag = legacyFrequencyAuthoredTag;
        }

        #endregion

        #region BaseEnabledStateChecker override

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // Looks the attribute up only once; a tag that matches nothing leaves the field null
            // and the comparison below will fail.
            if (_legacyFrequencyAuthoredAttribute == null)
            {
                _legacyFrequencyAuthoredAttribute = (BooleanAttribute)AttributeUtility.GetAttributeFromTag(attributes, _legacyFrequencyAuthoredTag);
            }

            bool baseVisibility;
            base.CheckState(attributes, deviceCapabilities, out baseVisibility, out enabled);
            // Example: base visible, attribute false and required value false gives visible; the
            // same case with required value true gives hidden.
            visible = baseVisibility && _legacyFrequencyAuthoredAttribute.CurrentValue == _valueDeterminingVisibility;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            if (_legacyFrequencyAuthoredAttribute == null)
            {
                _legacyFrequencyAuthoredAttribute = (BooleanAttribute)AttributeUtility.GetAttributeFromTag(attributes, _legacyFrequencyAuthoredTag);
            }
            
            // The single cached attribute is the only dependency reported.
            return new List<IDriverAttribute>(new[] { _legacyFrequencyAuthoredAttribute });
        }
        #endregion
    }

    /// <summary>
    /// The visibility and enabled state checker for duplex scheme type.
    /// </summary>
    public sealed class DuplexSchemeTypeStateChecker : BaseEnabledStateChecker
    {
        private readonly string _duplexSchemeTag;
        private readonly LteMX.RFmxLteMXDuplexScheme _duplexSchemeType;
        private EnumAttribute<long> _duplexSchemeAttribute;
        private readonly LinkDirectionStateChecker _linkDirectionStateChecker;

        /// <summary>
        /// Initializes a new instance of the <see cref="DuplexSchemeTypeStateChecker"/> class.
        /// </summary>
        /// <param name="duplexSchemeTag">The duplex scheme tag.</param>
        /// <param name="duplexSchemeType">Type of the duplex scheme.</param>
        public DuplexSchemeTypeStateChecker(string duplexSchemeTag, LteMX.RFmxLteMXDuplexScheme duplexSchemeType) : this(duplexSchemeTag, duplexSchemeType, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DuplexSchemeTypeStateChecker"/> class.
        /// </summary>
        /// <param name="duplexSchemeTag">The duplex scheme tag.</param>
        /// <param name="duplexSchemeType">Type of the duplex scheme.</param>
        /// <param name="linkDirectionStateChecker">The link direction state checker.</param>
        public DuplexSchemeTypeStateChecker(string duplexSchemeTag, LteMX.RFmxLteMXDuplexScheme duplexSchemeType, LinkDirectionStateChecker linkDirectionStateChecker)
        {
            _duplexSchemeTag = duplexSchemeTag;
            _duplexSchemeType = duplexSchemeType;
            _linkDirectionStateChecker = linkDirectionStateChecker;
        }

        #region BaseEnabledStateChecker Override

        /// <inheritdoc/>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // Enabled starts as true, so when the base reports the item hidden, enabled stays true
            // no matter what the base said about enabling.
            enabled = true;
            bool baseEnabled;
            // The base checker's enabled output is folded into enabled further down.
            base.CheckState(attributes, deviceCapabilities, out visible, out baseEnabled);
            // The attribute lookup and the link direction check run only while the base reports
            // the item visible; otherwise visible stays false.
            if (visible)
            {
                _duplexSchemeAttribute = _duplexSchemeAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _duplexSchemeTag);

                // Compares the stored long with the duplex scheme enum cast to long, so both sides
                // are the enum's underlying number.
                var visibility = _duplexSchemeAttribute.CurrentValue == (long)_duplexSchemeType;
                // When a link direction checker is present, it overwrites both visible and
                // enabled; without one they keep the base visibility (true here) and true.
                _linkDirectionStateChecker?.CheckState(attributes, deviceCapabilities, out visible, out enabled);
                // Example: base visible, scheme matches, link checker reports hidden, which gives
                // false; all three must agree for the item to show.
                visible &= visibility;
                // Folds in the base checker's enabled result, so without a link checker enabled
                // simply equals the base value.
                enabled &= baseEnabled;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // Lists the duplex scheme attribute first, then any attributes the link direction
            // checker depends on.
            List<IDriverAttribute> result = new List<IDriverAttribute>();
            _duplexSchemeAttribute = _duplexSchemeAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _duplexSchemeTag);
            result.Add(_duplexSchemeAttribute);
            if (_linkDirectionStateChecker != null)
            {
                result.AddRange(_linkDirectionStateChecker.GetAttributesCausingVisibilityChange(attributes));
            }

            return result;
        }

        #endregion
    }

    /// <summary>
    /// The visibility and enabled state checker for bandwidth.
    /// </summary>
    public class CCBandwidthBasedVisibilityStateChecker : BaseEnabledStateChecker
    {
        private readonly string _componentCarrierBandwidthTag;
        private readonly BandwidthType _bandwidthType;
        private IEnumAttribute<double> _componentCarrierBandwidthAttribute;
        /// <summary>
        /// Compared with the double CurrentValue; the int converts to 200000.0 before the
        /// comparison, which uses exact equality.
        /// </summary>
        private readonly int _nbiotBandwidthValue = 200000;

        /// <summary>
        /// Initializes a new instance of the <see cref="CCBandwidthBasedVisibilityStateChecker"/> class.
        /// </summary>
        /// <param name="componentCarrierBandwidthTag">The tag of the Component Carrier Bandwidth Attribute</param>
        /// <param name="bandwidthType">The bandwidth type for which the item is visible</param>
        public CCBandwidthBasedVisibilityStateChecker(string componentCarrierBandwidthTag,BandwidthType bandwidthType)
        {
            _componentCarrierBandwidthTag = componentCarrierBandwidthTag;
            _bandwidthType = bandwidthType;
        }

        /// <inheritdoc/>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            bool baseVisibility;

            // The base enabled state passes through unchanged; only visibility is narrowed below.
            base.CheckState(attributes, deviceCapabilities, out baseVisibility, out enabled);
         
            // Unlike the other checkers, the lookup happens even when the base reports the item
            // hidden.
            _componentCarrierBandwidthAttribute = _componentCarrierBandwidthAttribute ?? (IEnumAttribute<double>)AttributeUtility.GetAttributeFromTag(attributes, _componentCarrierBandwidthTag);

            // For NBIoTBandwidth the item is visible only when the bandwidth equals 200000; for
            // any other type it is visible only when it differs. Example: a type other than
            // NBIoTBandwidth with a bandwidth of 20000000 gives visible, provided the base is
            // visible.
            visible = baseVisibility && (( _bandwidthType.Equals(BandwidthType.NBIoTBandwidth) ) ? ( _componentCarrierBandwidthAttribute.CurrentValue.Equals(_nbiotBandwidthValue)) : !( _componentCarrierBandwidthAttribute.CurrentValue.Equals(_nbiotBandwidthValue)));
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // The component carrier bandwidth attribute is the only dependency reported.
            List<IDriverAttribute> result = new List<IDriverAttribute>();

            _componentCarrierBandwidthAttribute = _componentCarrierBandwidthAttribute ?? (IEnumAttribute<double>)AttributeUtility.GetAttributeFromTag(attributes, _componentCarrierBandwidthTag);

            result.Add(_componentCarrierBandwidthAttribute);

            return result;
        }
    }

    /// <summary>
    /// The visibility and enabled state checker for carrier spacing type.
    /// </summary>
    public sealed class CarrierSpacingTypeBasedVisiblityStateChecker : BaseEnabledStateChecker
    {
        private readonly string _carrierSpacingTypeTag;
        /// <summary>
        /// Passed with the tag to pick the specific attribute instance when several share the same
        /// tag.
        /// </summary>
        private readonly IDictionary<string,int> _carrierSpacingTypeSelectorString;
        /// <summary>
        /// The single carrier spacing value that hides the item; every other value leaves it
        /// visible.
        /// </summary>
        private readonly RFSigAn.CarrierSpacingType _carrierspacingTypeDeterminingHiddenState;
        private IEnumAttribute<long> _carrierSpacingTypeAttribute;
        /// <summary>
        /// Initializes a new instance of the <see cref="CarrierSpacingTypeBasedVisiblityStateChecker"/> class.
        /// </summary>
        /// <param name="carrierSpacingTypeTag">The tag of the Carrier Spacing Type Attribute</param>
        /// <param name="carrierSpacingTypeSelectorString">selector string of the Carrier Spacing Type Attribute</param>
        /// <param name="carrierspacingTypeDeterminingHiddenState">Visibility determining value of Carrier Spacing Type</param>
        public CarrierSpacingTypeBasedVisiblityStateChecker(string carrierSpacingTypeTag, IDictionary<string,int> carrierSpacingTypeSelectorString, RFSigAn.CarrierSpacingType carrierspacingTypeDeterminingHiddenState)
        {
            _carrierSpacingTypeTag = carrierSpacingTypeTag;
            _carrierSpacingTypeSelectorString = carrierSpacingTypeSelectorString;
            _carrierspacingTypeDeterminingHiddenState = carrierspacingTypeDeterminingHiddenState;
        }

        #region StateChecker Override

        /// <inheritdoc/>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            // When the base reports the item hidden, that result and the base enabled state are
            // kept without reading the attribute.
            if (visible)
            {
                _carrierSpacingTypeAttribute = _carrierSpacingTypeAttribute ?? (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _carrierSpacingTypeTag, _carrierSpacingTypeSelectorString);
                // Replaces visible outright, which is safe only because this branch runs while the
                // base reports the item visible. The enabled state is left as the base set it.
                visible = (RFSigAn.CarrierSpacingType)_carrierSpacingTypeAttribute.CurrentValue != _carrierspacingTypeDeterminingHiddenState;
            }
        }
        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // Uses the same tag and selector lookup as CheckState, so both methods share one
            // cached instance.
            _carrierSpacingTypeAttribute = _carrierSpacingTypeAttribute ?? (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTagAndSelectorString(attributes, _carrierSpacingTypeTag, _carrierSpacingTypeSelectorString);
            return new List<IDriverAttribute>() { _carrierSpacingTypeAttribute };
        }
        #endregion

    }

    /// <summary>
    /// The visibility and enabled state checker for configuration Mode.
    /// </summary>
    public sealed class ChannelConfigurationModeStateChecker : BaseEnabledStateChecker
    {
        private readonly string _configurationModeTag;
        private readonly LinkDirectionStateChecker _linkDirectionStateChecker;
        private readonly RFmxDLChannelConfigurationMode _configurationModeDeterminingVisibility;
        private IEnumAttribute<long> _configurationModeAttribute;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChannelConfigurationModeStateChecker"/> class.
        /// </summary>
        public ChannelConfigurationModeStateChecker(LinkDirectionStateChecker linkDirectionStateChecker, string configurationModeTag, RFmxDLChannelConfigurationMode configurationModeDeterminingVisibility)
        {
            _linkDirectionStateChecker = linkDirectionStateChecker;
            _configurationModeTag = configurationModeTag;
            _configurationModeDeterminingVisibility = configurationModeDeterminingVisibility;
        }

        #region StateChecker Override

        /// <inheritdoc/>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            bool baseVisibility;
            bool baseEnableStatus;
            base.CheckState(attributes, deviceCapabilities, out baseVisibility, out baseEnableStatus);
            // The link direction checker must be non-null, because it is called here without a
            // check. Its result is the starting point for both outputs.
            _linkDirectionStateChecker.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            _configurationModeAttribute = _configurationModeAttribute ?? (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _configurationModeTag);
            // Visible requires the link checker, the base checker and a matching configuration
            // mode to agree. Example: link visible, base visible but a different mode gives
            // hidden.
            visible &= baseVisibility && ((RFmxDLChannelConfigurationMode)_configurationModeAttribute.CurrentValue == _configurationModeDeterminingVisibility);
            // Enabled is true only when both the link direction checker and the base checker
            // report enabled.
            enabled &= baseEnableStatus;
        }
        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            _configurationModeAttribute = _configurationModeAttribute ?? (IEnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _configurationModeTag);
            List<IDriverAttribute> result = new List<IDriverAttribute>() { _configurationModeAttribute };
            // Reports the configuration mode attribute followed by the link direction checker's
            // dependencies, matching the inputs CheckState reads.
            result.AddRange(_linkDirectionStateChecker.GetAttributesCausingVisibilityChange(attributes));
            return result;
        }
        #endregion
    }
}
