/*
 * Builds the full set of driver attributes for the LTE personality and keeps fixed tag lists that
 * callers use to pick attributes out of a tag-keyed dictionary. CreateModeAttributes first builds
 * state checkers that several attributes share by reference, then the linked auto-level trio, then
 * appends each attribute through AttributeFactory into the "LTE Personality" folder. Most
 * attributes map the repeated capability "LTESignal" to index 0. The lookup methods index a
 * dictionary the caller supplies, so every tag in the private arrays must already be a key there.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.RFmx.LteMX;
using System.Linq;
#nullable disable

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Internal
{
  /// <summary>
  /// Stateless holder: all fields are readonly or const, so its methods can be called in any order
  /// and from any number of places.
  /// </summary>
  internal static class ModeAttributes
  {
    /// <summary>
    /// Each call builds new attribute and checker objects and returns a new List. Two calls give
    /// independent sets, while inside one call the checkers created first are the same instances
    /// handed to several attributes. The returned list is in insertion order, ending with the
    /// auto-level attributes and the force-trigger attribute.
    /// </summary>
    public static IEnumerable<IDriverAttribute> CreateModeAttributes(
      AttributeCreationInfo attributeCreationInfo)
    {
      // The uplink and downlink checkers both read the LinkDirection attribute by its tag string.
      // Each instance is reused below, for example the downlink one by cell ID detection, channel
      // configuration mode and the channel-configuration-mode checkers.
      LinkDirectionStateChecker uplinkStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Uplink);
      LinkDirectionStateChecker downlinkStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink);
      // Groups a bandwidth-type check on the first subblock's first carrier bandwidth with the
      // shared uplink checker. It gates only the NPUSCH detection attribute further down.
      VisibilityStateChecker nbIoTUplinkStateChecker = new VisibilityStateChecker(new List<IStateChecker>()
      {
        new CCBandwidthBasedVisibilityStateChecker(AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier.ToString(), BandwidthType.NBIoTBandwidth),
        uplinkStateChecker
      });
      // Both trigger checkers read Trigger_Type. The IQ power edge one is shared by the IQ source,
      // level, level type, slope, auto min quiet time and min quiet time attributes. The digital
      // edge one is shared by the digital edge source and edge attributes.
      TriggerTypeStateChecker iqPowerEdgeTriggerStateChecker = new TriggerTypeStateChecker(AttributeTag.Trigger_Type.ToString(), RFmxTriggerType.IQPowerEdge);
      TriggerTypeStateChecker digitalEdgeTriggerStateChecker = new TriggerTypeStateChecker(AttributeTag.Trigger_Type.ToString(), RFmxTriggerType.DigitalEdge);
      // Covers both uplink and sidelink, so the auto RB and DMRS detection options stay visible
      // for sidelink too. uplinkStateChecker covers uplink only.
      LinkDirectionStateChecker uplinkOrSidelinkStateChecker = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), new List<RFmxLinkDirection>()
      {
        RFmxLinkDirection.Uplink,
        RFmxLinkDirection.Sidelink
      });
      // The order of these three steps follows their dependencies. The auto-level attribute is
      // given the interval attribute, and the action button's closure captures the auto-level
      // attribute. All three are added to the list only at the end.
      DoubleAttribute autoLevelMeasurementInterval = CreateMeasurementIntervalAttribute();
      IDriverAttribute autoLevel = CreateAutoLevelAttribute(autoLevelMeasurementInterval);
      IDriverAttribute autoLevelActionButton = CreateAutoLevelActionAttribute(autoLevel);
      // Attributes appear in the returned sequence in the order they are added here.
      List<IDriverAttribute> modeAttributes = new List<IDriverAttribute>();
      // Its tag is the one LegacyFrequencyStateChecker reads for Center Frequency for Limits
      // below, so the two must keep the same tag string.
      modeAttributes.Add(new LegacyFrequencyAuthoredAttribute(AttributeTag.LegacyFrequencyAuthored.ToString()));
      // Uses the public CenterFrequencyId so other code can address the same ID. Default
      // 1950000000.0 Hz is 1.95 GHz, shown through FrequencyFormatter, with a range checker open
      // at both ends.
      modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, CenterFrequencyId, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Center Frequency", AttributeTag.CenterFrequency.ToString(), ModeFolder, new DefaultStateChecker(), 1950000000.0, new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
      // Same 1.95 GHz default as Center Frequency, but the range checker starts at 0.0. Visibility
      // comes from LegacyFrequencyStateChecker, given the LegacyFrequencyAuthored tag and false.
      modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, CenterFrequencyForLimitsId, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Center Frequency for Limits", AttributeTag.Advanced_CenterFrequencyforLimits.ToString(), ModeFolder, new LegacyFrequencyStateChecker(AttributeTag.LegacyFrequencyAuthored.ToString(), false), 1950000000.0, new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.Hertz), new DefaultDoubleRangeChecker(0.0, double.PositiveInfinity), new FrequencyFormatter(), true));
      // Unlike the other attributes, which map only "LTESignal", bandwidth maps signal, subblock
      // and carrier, each to index 0. This fits its tag, which names the first subblock and first
      // carrier.
      Dictionary<string, int> repeatedCapabilityCoercionDictionary = new Dictionary<string, int>();
      repeatedCapabilityCoercionDictionary.Add("LTESignal", 0);
      repeatedCapabilityCoercionDictionary.Add("LTEsubblock", 0);
      repeatedCapabilityCoercionDictionary.Add("LTEcarrier", 0);
      // Gets the tags for the number of subblocks and the number of component carriers, and gates
      // only the bandwidth attribute.
      SingleRepeatedCollectionStateChecker collectionStateChecker = new SingleRepeatedCollectionStateChecker(new List<string>()
      {
        AttributeTag.NumberofSubblocks.ToString(),
        AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString()
      });
      // Maps bandwidth in Hz to display labels. For example, 1400000.0 maps to "1.4 MHz". The
      // bandwidth default of 10000000.0 passed below is one of these keys and maps to "10 MHz".
      Dictionary<double, string> bandwidthLookup = new Dictionary<double, string>();
      bandwidthLookup.Add(200000.0, "200 kHz");
      bandwidthLookup.Add(1400000.0, "1.4 MHz");
      bandwidthLookup.Add(3000000.0, "3 MHz");
      bandwidthLookup.Add(5000000.0, "5 MHz");
      bandwidthLookup.Add(10000000.0, "10 MHz");
      bandwidthLookup.Add(15000000.0, "15 MHz");
      bandwidthLookup.Add(20000000.0, "20 MHz");
      // Enum over double values, using the lookup above, the three-level coercion and the
      // collection checker.
      modeAttributes.Add(AttributeFactory.CreateEnumAttribute<double>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145744, repeatedCapabilityCoercionDictionary, true, false, "Bandwidth", AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier.ToString(), ModeFolder, collectionStateChecker, bandwidthLookup, 10000000.0, true, false));
      // Units come from ReferenceLevelUnitsChecker rather than a fixed unit, and the value is
      // shown with PowerLevelFormatter. The default is 0.0.
      modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145730, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Reference Level", AttributeTag.ReferenceLevel.ToString(), ModeFolder, new DefaultStateChecker(), 0.0, new ReferenceLevelUnitsChecker(), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new PowerLevelFormatter(), true));
      // Passes 3145730, the same ID as Reference Level just above, so both attributes refer to one
      // driver ID.
      modeAttributes.Add(AttributeFactory.CreateReferenceLevelInDbmUnitAttribute(new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, AttributeTag.ReferenceLevelInDbmUnit.ToString(), ModeFolder, 3145730));
      // In decibels, default 0.0, formatted to 2 significant digits rather than through a
      // formatter object.
      modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145731, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "External Attenuation", AttributeTag.ExternalAttenuation.ToString(), ModeFolder, new DefaultStateChecker(), 0.0, new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.SignificantDigits, true));
      // Only this attribute uses ReferenceLevelHeadroomStateChecker. It is in decibels with a
      // default of 0.0.
      modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3149820, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Reference Level Headroom", AttributeTag.ReferenceLevelHeadroom.ToString(), ModeFolder, new ReferenceLevelHeadroomStateChecker(), 0.0, new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
      // The last two IDs, 3145733 and 3145735, are the IDs of the digital edge Source and IQ power
      // edge Source attributes created next. This links the trigger type to both source
      // attributes.
      modeAttributes.Add(AttributeFactory.CreateTriggerTypeAttribute(3145732, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, AttributeTag.Trigger_Type.ToString(), ModeFolder, 0, 3145733, 3145735));
      // Allowed values come from DigitalEdgeSourceValuesDictionary in the RFSigAn Constants. The
      // default is "PXI_Trig0".
      modeAttributes.Add(AttributeFactory.CreateEnumAttribute<string>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145733, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Source", AttributeTag.Trigger_DigitalEdge_Source.ToString(), ModeFolder, digitalEdgeTriggerStateChecker, NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Constants.DigitalEdgeSourceValuesDictionary, "PXI_Trig0", true, true));
      // 0 is Rising Edge and 1 is Falling Edge. The default is 0.
      modeAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145734, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Edge", AttributeTag.Trigger_DigitalEdge_Edge.ToString(), ModeFolder, digitalEdgeTriggerStateChecker, new Dictionary<long, string>()
      {
        {
          0L,
          "Rising Edge"
        },
        {
          1L,
          "Falling Edge"
        }
      }, 0L, true, false));
      // A free string, not an enum, with default "0". Shown only when the IQ power edge checker
      // allows it.
      modeAttributes.Add(AttributeFactory.CreateStringAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145735, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Source", AttributeTag.Trigger_IQPowerEdge_Source.ToString(), ModeFolder, iqPowerEdgeTriggerStateChecker, "0", true));
      // Default -20.0. LevelTypeUnitsChecker is given the Level Type tag, so the level's units
      // depend on the Level Type attribute added next.
      modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145736, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Level", AttributeTag.Trigger_IQPowerEdge_Level.ToString(), ModeFolder, iqPowerEdgeTriggerStateChecker, -20.0, new LevelTypeUnitsChecker(AttributeTag.Trigger_IQPowerEdge_LevelType.ToString()), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.SignificantDigits, true));
      // 0 is Relative and 1 is Absolute, default Relative. Its tag must match the one passed to
      // LevelTypeUnitsChecker above.
      modeAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3149823, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Level Type", AttributeTag.Trigger_IQPowerEdge_LevelType.ToString(), ModeFolder, iqPowerEdgeTriggerStateChecker, new Dictionary<long, string>()
      {
        {
          0L,
          "Relative"
        },
        {
          1L,
          "Absolute"
        }
      }, 0L, true, false));
      // 0 is Rising Slope and 1 is Falling Slope, default rising.
      modeAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145737, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Slope", AttributeTag.Trigger_IQPowerEdge_Slope.ToString(), ModeFolder, iqPowerEdgeTriggerStateChecker, new Dictionary<long, string>()
      {
        {
          0L,
          "Rising Slope"
        },
        {
          1L,
          "Falling Slope"
        }
      }, 0L, true, false));
      // Gated by TriggerEnabledStateChecker on Trigger_Type instead of a single trigger-type
      // checker. This lets it depend on more than one trigger type, unlike the edge-specific
      // attributes.
      modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145738, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Delay", AttributeTag.Trigger_Delay.ToString(), ModeFolder, new TriggerEnabledStateChecker(AttributeTag.Trigger_Type.ToString()), 0.0, new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.Seconds), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new SecondsFormatter(), true));
      // Boolean, default true. Its tag is read by the min quiet time checker below.
      modeAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145739, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Auto Min Quiet Time", AttributeTag.Trigger_MinimumQuietTime_Mode.ToString(), ModeFolder, iqPowerEdgeTriggerStateChecker, true, true));
      // Default 5E-05 s, which is 50 µs. MinQuietTimeStateChecker gets both the auto-mode tag and
      // the shared IQ power edge checker, so its visibility depends on both settings.
      modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145740, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Min Quiet Time", AttributeTag.Trigger_MinimumQuietTime_Duration.ToString(), ModeFolder, new MinQuietTimeStateChecker(AttributeTag.Trigger_MinimumQuietTime_Mode.ToString(), iqPowerEdgeTriggerStateChecker), 5E-05, new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.Seconds), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new SecondsFormatter(), true));
      // 0 is Downlink, 1 is Uplink and 2 is Sidelink. The default is 1 (Uplink). Its tag is what
      // uplinkStateChecker, downlinkStateChecker and uplinkOrSidelinkStateChecker read, so this
      // default decides which direction-dependent attributes start visible.
      modeAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145769, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Link Direction", AttributeTag.LinkDirection.ToString(), ModeFolder, new DefaultStateChecker(), new Dictionary<long, string>()
      {
        {
          0L,
          "Downlink"
        },
        {
          1L,
          "Uplink"
        },
        {
          2L,
          "Sidelink"
        }
      }, 1L, true, false));
      // 0 is FDD, 1 is TDD and 2 is LAA, default FDD. Its tag drives the UL/DL configuration and
      // special subframe checkers.
      modeAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145741, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Duplex Scheme", AttributeTag.DuplexScheme.ToString(), ModeFolder, new DefaultStateChecker(), new Dictionary<long, string>()
      {
        {
          0L,
          "FDD"
        },
        {
          1L,
          "TDD"
        },
        {
          2L,
          "LAA"
        }
      }, 0L, true, false));
      // Values 0 to 6, each labelled by its own number. Visibility comes from
      // ULDLConfigurationStateChecker reading the Duplex Scheme tag.
      modeAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145742, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "UL/DL Configuration", AttributeTag.UplinkDownlinkConfiguration.ToString(), ModeFolder, new ULDLConfigurationStateChecker(AttributeTag.DuplexScheme.ToString()), new Dictionary<long, string>()
      {
        {
          0L,
          "0"
        },
        {
          1L,
          "1"
        },
        {
          2L,
          "2"
        },
        {
          3L,
          "3"
        },
        {
          4L,
          "4"
        },
        {
          5L,
          "5"
        },
        {
          6L,
          "6"
        }
      }, 0L, true, false));
      // Shown only for downlink, through the shared downlinkStateChecker.
      modeAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145808, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "eNodeB Category", AttributeTag.eNodeBCategory.ToString(), ModeFolder, downlinkStateChecker, new Dictionary<long, string>()
      {
        {
          0L,
          "Wide Area Base Station - Category A"
        },
        {
          1L,
          "Wide Area Base Station - Category B Option 1"
        },
        {
          2L,
          "Wide Area Base Station - Category B Option 2"
        },
        {
          3L,
          "Local Area Base Station"
        },
        {
          4L,
          "Home Base Station"
        },
        {
          5L,
          "Medium Range Base Station"
        }
      }, 0L, true, false));
      // Uses the overload that takes a units checker and an integer range of 0 to 9 instead of a
      // label dictionary. Its checker compares Duplex Scheme against TDD.
      modeAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145770, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Special Subframe Configuration", AttributeTag.SpecialSubframeConfiguration.ToString(), ModeFolder, new DuplexSchemeTypeStateChecker(AttributeTag.DuplexScheme.ToString(), RFmxLteMXDuplexScheme.TDD), 0L, new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.None), new DefaultIntegerRangeChecker(0L, 9L), true));
      // Allowed antenna counts are 1, 2 and 4, so 3 has no entry. The default is 1.
      modeAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145771, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Number of DUT Antennas", AttributeTag.NumberofDUTAntennas.ToString(), ModeFolder, new DefaultStateChecker(), new Dictionary<long, string>()
      {
        {
          1L,
          "1"
        },
        {
          2L,
          "2"
        },
        {
          4L,
          "4"
        }
      }, 1L, true, false));
      // Integer index from 0 to 3, default 0. The range is fixed and does not follow Number of DUT
      // Antennas.
      modeAttributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145772, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Tx Antenna to Analyze", AttributeTag.TxAntennatoAnalyze.ToString(), ModeFolder, new DefaultStateChecker(), 0L, new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.None), new DefaultIntegerRangeChecker(0L, 3L), true));
      // 0 is Normal and 1 is Extended. The default is Normal.
      modeAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145749, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Cyclic Prefix Mode", AttributeTag.ComponentCarrier_CyclicPrefixMode.ToString(), ModeFolder, new DefaultStateChecker(), new Dictionary<long, string>()
      {
        {
          0L,
          "Normal"
        },
        {
          1L,
          "Extended"
        }
      }, 0L, true, false));
      // Both the RB and DMRS detection options use uplinkOrSidelinkStateChecker, so they are shown for uplink
      // and sidelink. RB detection defaults to on and DMRS detection defaults to off.
      modeAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145766, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Auto RB Detection Enabled", AttributeTag.ComponentCarrier_AutoResourceBlockDetectionEnabled.ToString(), ModeFolder, uplinkOrSidelinkStateChecker, true, true));
      modeAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145768, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Auto DMRS Detection Enabled", AttributeTag.ComponentCarrier_AutoDMRSDetectionEnabled.ToString(), ModeFolder, uplinkOrSidelinkStateChecker, false, true));
      // Downlink-only, default on.
      modeAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145788, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "DL Auto Cell ID Detection Enabled", AttributeTag.ComponentCarrier_Downlink_AutoCellIDDetectionEnabled.ToString(), ModeFolder, downlinkStateChecker, true, true));
      // Keys are 1 for User Defined and 2 for Test Model, so 0 has no label. The default is 2
      // (Test Model). The next four attributes read this tag through
      // ChannelConfigurationModeStateChecker.
      modeAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145789, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "DL Channel Configuration Mode", AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(), ModeFolder, downlinkStateChecker, new Dictionary<long, string>()
      {
        {
          1L,
          "User Defined"
        },
        {
          2L,
          "Test Model"
        }
      }, 2L, true, false));
      // Each of these four attributes gets its own ChannelConfigurationModeStateChecker. Each one
      // wraps the shared downlink checker and compares this mode against UserDefined.
      modeAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3162196, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Auto PDSCH Channel Detection Enabled", AttributeTag.ComponentCarrier_Downlink_AutoPDSCHChannelDetectionEnabled.ToString(), ModeFolder, new ChannelConfigurationModeStateChecker(downlinkStateChecker, AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(), RFmxDLChannelConfigurationMode.UserDefined), true, true));
      modeAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3162197, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Auto Control Ch Pwr Detection Enabled", AttributeTag.ComponentCarrier_Downlink_AutoControlChannelPowerDetectionEnabled.ToString(), ModeFolder, new ChannelConfigurationModeStateChecker(downlinkStateChecker, AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(), RFmxDLChannelConfigurationMode.UserDefined), true, true));
      modeAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3162198, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Auto PCFICH CFI Detection Enabled", AttributeTag.ComponentCarrier_Downlink_AutoPCFICHCFIDetectionEnabled.ToString(), ModeFolder, new ChannelConfigurationModeStateChecker(downlinkStateChecker, AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(), RFmxDLChannelConfigurationMode.UserDefined), true, true));
      // 0 is Test Model and 1 is Standard, default 1 (Standard). Gated like the three
      // auto-detection attributes above.
      modeAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145811, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Mi Configuration", AttributeTag.ComponentCarrier_Downlink_MiConfiguration.ToString(), ModeFolder, new ChannelConfigurationModeStateChecker(downlinkStateChecker, AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(), RFmxDLChannelConfigurationMode.UserDefined), new Dictionary<long, string>()
      {
        {
          0L,
          "Test Model"
        },
        {
          1L,
          "Standard"
        }
      }, 1L, true, false));
      // The only user of the NB-IoT uplink checker. The default is enabled.
      modeAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3162208, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Auto NPUSCH Channel Detection", AttributeTag.ComponentCarrier_NBIoT_AutoNPUSCHChannelDetectionEnabled.ToString(), ModeFolder, nbIoTUplinkStateChecker, true, true));
      // Default 30.0 dBm, formatted to 2 significant digits, always shown through
      // DefaultStateChecker.
      modeAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3198976, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Initial Reference Level", AttributeTag.Advanced_AutoLevelInitialReferenceLevel.ToString(), ModeFolder, new DefaultStateChecker(), 30.0, new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.DecibelMilliWatts), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.SignificantDigits, true));
      // Boolean, default enabled, always shown through DefaultStateChecker.
      modeAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3198977, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Acquisition BW Optimization Enabled", AttributeTag.Advanced_AcquisitionBandwidthOptimizationEnabled.ToString(), ModeFolder, new DefaultStateChecker(), true, true));
      // 0 is LO per Component Carrier and 1 is LO per Subblock, default 0.
      modeAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3198978, new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Transmitter Architecture", AttributeTag.Advanced_TransmitterArchitecture.ToString(), ModeFolder, new DefaultStateChecker(), new Dictionary<long, string>()
      {
        {
          0L,
          "LO per Component Carrier"
        },
        {
          1L,
          "LO per Subblock"
        }
      }, 0L, true, false));
      // The auto-level attributes built at the start of the method go in here, in the order action
      // button, measurement interval, then auto level.
      modeAttributes.Add(autoLevelActionButton);
      modeAttributes.Add(autoLevelMeasurementInterval);
      modeAttributes.Add(autoLevel);
      // Keyed to the Trigger_Type tag, like the other trigger-dependent attributes.
      modeAttributes.Add(new ForceTriggerAttribute(AttributeTag.Trigger_Type.ToString()));
      return modeAttributes;
    }

    /// <summary>
    /// Looks up each tag in array order and returns the matches as a new list. Several of these
    /// tags, such as ACP_MeasurementEnabled and SelectedPort, are not created by
    /// CreateModeAttributes, so the dictionary must also hold attributes from elsewhere. A missing
    /// key throws KeyNotFoundException from the indexer.
    /// </summary>
    public static IEnumerable<IDriverAttribute> GetAttributesThatOverrideDriverDefault(
      IDictionary<string, IDriverAttribute> modeAttributesByTag)
    {
      List<IDriverAttribute> driverDefaultAttributes = new List<IDriverAttribute>();
      foreach (AttributeTag attributeTag in _attributeTagsThatOverrideDriverDefault)
        driverDefaultAttributes.Add(modeAttributesByTag[attributeTag.ToString()]);
      return driverDefaultAttributes;
    }

    /// <summary>
    /// Returns a lazy Select, so the dictionary lookup runs only when the result is enumerated. The
    /// lookup runs again on every enumeration and sees the dictionary as it is at that time. A
    /// missing tag throws KeyNotFoundException during enumeration, not at the call.
    /// </summary>
    public static IEnumerable<IDriverAttribute> GetAttributesThatNeedTobeQueriedInErroredState(
      IDictionary<string, IDriverAttribute> modeAttributesByTag,
      IEnumerable<IDriverAttribute> attributes)
    {
      return _attributeTagsThatNeedToBeQueriedInErroredState.Select(tag => modeAttributesByTag[tag.ToString()]);
    }

    /// <summary>
    /// Lazily projects each data-capture tag to its string name. These strings are the same form
    /// used as dictionary keys in the methods above.
    /// </summary>
    public static IEnumerable<string> GetDataCaptureConfigurationAttributesTag() => _attributesForDataCaptureConfiguration.Select(x => x.ToString());

    /// <summary>
    /// The button's action comes from CreateAutoLevelAction, so pressing it writes to the given
    /// auto-level attribute.
    /// </summary>
    private static IDriverAttribute CreateAutoLevelActionAttribute(
      IDriverAttribute autoLevelAttribute)
    {
      return AttributeFactory.CreateAutoLevelActionAttribute(AttributeTag.AutoLevel_ActionButton.ToString(), CreateAutoLevelAction(autoLevelAttribute));
    }

    /// <summary>
    /// Default interval 0.01 s. The range passed starts at 1E-12 rather than 0 and ends at
    /// double.MaxValue.
    /// </summary>
    private static DoubleAttribute CreateMeasurementIntervalAttribute()
    {
      return AttributeFactory.CreateAutoLevelMeasurementIntervalAttribute(new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, AttributeTag.AutoLevel_Measurement_Interval.ToString(), 0.01, new DefaultDoubleRangeChecker(1E-12, double.MaxValue));
    }

    /// <summary>
    /// Links the auto-level attribute to the given interval attribute at creation time.
    /// </summary>
    private static IDriverAttribute CreateAutoLevelAttribute(
      IDoubleAttribute measurementIntervalAttribute)
    {
      return AttributeFactory.CreateAutoLevelAttribute(AttributeTag.AutoLevel.ToString(), new DefaultStateChecker(), measurementIntervalAttribute);
    }

    /// <summary>
    /// The closure keeps the attribute reference and sets CurrentValue to true each time it runs.
    /// The cast runs at call time, so an attribute that is not an IBooleanAttribute causes an
    /// InvalidCastException only when the action runs.
    /// </summary>
    private static Action CreateAutoLevelAction(IDriverAttribute autoLevelAttribute)
    {
      return () => ((IBooleanAttribute)autoLevelAttribute).CurrentValue = true;
    }

    /// <summary>
    /// Iterated in order by GetAttributesThatOverrideDriverDefault. Each entry must be present as a
    /// key in the dictionary passed there.
    /// </summary>
    private static readonly AttributeTag[] _attributeTagsThatOverrideDriverDefault = new[]
    {
      AttributeTag.ACP_MeasurementEnabled,
      AttributeTag.ModAcc_MeasurementEnabled,
      AttributeTag.ACP_AllTracesEnabled,
      AttributeTag.CHP_AllTracesEnabled,
      AttributeTag.OBW_AllTracesEnabled,
      AttributeTag.PVT_AllTracesEnabled,
      AttributeTag.SEM_AllTracesEnabled,
      AttributeTag.ModAcc_AllTracesEnabled,
      AttributeTag.SelectedPort
    };
    /// <summary>
    /// Tags returned as strings by GetDataCaptureConfigurationAttributesTag. This list includes
    /// SelectedPort, which is not among the attributes built here.
    /// </summary>
    private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new[]
    {
      AttributeTag.SelectedPort,
      AttributeTag.CenterFrequency,
      AttributeTag.Advanced_CenterFrequencyforLimits,
      AttributeTag.ReferenceLevel,
      AttributeTag.ExternalAttenuation,
      AttributeTag.Trigger_Type,
      AttributeTag.Trigger_DigitalEdge_Source,
      AttributeTag.Trigger_IQPowerEdge_Level,
      AttributeTag.Trigger_Delay,
      AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier
    };
    /// <summary>
    /// Single tag used by GetAttributesThatNeedTobeQueriedInErroredState. That method returns one
    /// element per entry here.
    /// </summary>
    private static readonly AttributeTag[] _attributeTagsThatNeedToBeQueriedInErroredState = new[]
    {
      AttributeTag.DeembeddingFilePath
    };
    /// <summary>
    /// These are public so other code can share the IDs. CenterFrequencyId and
    /// CenterFrequencyForLimitsId are passed to the two center frequency attributes above.
    /// </summary>
    public const int CenterFrequencyId = 3145729;
    public const int FrequencyDefinitionId = 3145764;
    public const int CenterFrequencyForLimitsId = 3198980;
    public const int NumberOfSubblocksId = 3145763;
    /// <summary>
    /// Folder name passed to every factory call above that takes a folder argument.
    /// </summary>
    private const string ModeFolder = "LTE Personality";
  }
}
