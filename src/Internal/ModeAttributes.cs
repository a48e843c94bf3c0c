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
  /// Builds the attribute set for the LTE signal mode and answers which of those attributes need
  /// special handling. Attributes are matched across methods by their AttributeTag string, so a tag
  /// renamed in one place must be renamed everywhere.
  /// </summary>
  internal static class ModeAttributes
  {
    public static System.Collections.Generic.IEnumerable<IDriverAttribute> CreateModeAttributes(
      AttributeCreationInfo attributeCreationInfo)
    {
      // The state checkers below are built once and shared by several attributes, so a change to
      // one changes when all of those attributes are shown.
      LinkDirectionStateChecker _stateChecker1 = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Uplink);
      LinkDirectionStateChecker _stateChecker2 = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), RFmxLinkDirection.Downlink);
      // Visibility here combines the NB-IoT bandwidth check on the first carrier's bandwidth tag
      // with the uplink check. It is used only for the NPUSCH auto detection attribute.
      VisibilityStateChecker _stateChecker3 = new VisibilityStateChecker((IEnumerable<IStateChecker>) new List<IStateChecker>()
      {
        (IStateChecker) new CCBandwidthBasedVisibilityStateChecker(AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier.ToString(), BandwidthType.NBIoTBandwidth),
        (IStateChecker) _stateChecker1
      });
      TriggerTypeStateChecker _stateChecker4 = new TriggerTypeStateChecker(AttributeTag.Trigger_Type.ToString(), RFmxTriggerType.IQPowerEdge);
      TriggerTypeStateChecker _stateChecker5 = new TriggerTypeStateChecker(AttributeTag.Trigger_Type.ToString(), RFmxTriggerType.DigitalEdge);
      // Covers both uplink and sidelink, so the auto RB and DMRS detection options stay visible
      // for sidelink too. _stateChecker1 covers uplink only.
      LinkDirectionStateChecker _stateChecker6 = new LinkDirectionStateChecker(AttributeTag.LinkDirection.ToString(), new List<RFmxLinkDirection>()
      {
        RFmxLinkDirection.Uplink,
        RFmxLinkDirection.Sidelink
      });
      // The order matters. The measurement interval must exist before the auto level attribute
      // that takes it, and the auto level attribute must exist before the action button that
      // writes to it.
      DoubleAttribute _autoLevelMeasurementInterval = ModeAttributes.CreateMeasurementIntervalAttribute();
      IDriverAttribute _autoLevel = ModeAttributes.CreateAutoLevelAttribute((IDoubleAttribute) _autoLevelMeasurementInterval);
      IDriverAttribute _autoLevelActionButton = ModeAttributes.CreateAutoLevelActionAttribute(_autoLevel);
      List<IDriverAttribute> modeAttributes = new List<IDriverAttribute>();
      // Added first. The state checker of Center Frequency for Limits reads this attribute by its
      // tag to decide whether that attribute is shown.
      modeAttributes.Add((IDriverAttribute) new LegacyFrequencyAuthoredAttribute(AttributeTag.LegacyFrequencyAuthored.ToString()));
      // The default is 1.95 GHz and no range is imposed. Any limit on the value is left to the
      // driver.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145729, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Center Frequency", AttributeTag.CenterFrequency.ToString(), "LTE Personality", (IStateChecker) new DefaultStateChecker(), 1950000000.0, (IUnitsChecker) new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.Hertz), (IRangeChecker<double>) new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), (IDoubleFormatter) new FrequencyFormatter(), true));
      // Unlike Center Frequency, this attribute rejects negative values, since its range starts at
      // 0. It is tied to the authored state of the legacy frequency through the checker built with
      // false.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3198980, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Center Frequency for Limits", AttributeTag.Advanced_CenterFrequencyforLimits.ToString(), "LTE Personality", (IStateChecker) new LegacyFrequencyStateChecker(AttributeTag.LegacyFrequencyAuthored.ToString(), false), 1950000000.0, (IUnitsChecker) new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.Hertz), (IRangeChecker<double>) new DefaultDoubleRangeChecker(0.0, double.PositiveInfinity), (IDoubleFormatter) new FrequencyFormatter(), true));
      List<IDriverAttribute> driverAttributeList = modeAttributes;
      AttributeAccess access1 = AttributeAccess.ReadWrite;
      UpdateBehavior updateBehavior1 = UpdateBehavior.UpdateBeforeAcquisition;
      // A per-carrier attribute. The coercion dictionary maps signal, subblock and carrier each to
      // index 0, so only the first subblock's first carrier is exposed.
      int attributeId1 = 3145744;
      Dictionary<string, int> repeatedCapabilityCoercionDictionary1 = new Dictionary<string, int>();
      repeatedCapabilityCoercionDictionary1.Add("LTESignal", 0);
      repeatedCapabilityCoercionDictionary1.Add("LTEsubblock", 0);
      repeatedCapabilityCoercionDictionary1.Add("LTEcarrier", 0);
      string name = "Bandwidth";
      string tag = AttributeTag.ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier.ToString();
      string mode = "LTE Personality";
      // Visibility depends on the subblock count and the carrier count. This is meant to hold
      // while there is a single subblock and a single carrier.
      SingleRepeatedCollectionStateChecker collectionStateChecker1 = new SingleRepeatedCollectionStateChecker((IEnumerable<string>) new List<string>()
      {
        AttributeTag.NumberofSubblocks.ToString(),
        AttributeTag.ComponentCarrier_NumberofComponentCarriers.ToString()
      });
      // The keys are bandwidths in hertz and the values are display labels. For example, 1400000.0
      // is shown as "1.4 MHz". The 200 kHz entry is the only bandwidth below 1.4 MHz in this list.
      Dictionary<double, string> enumLookup1 = new Dictionary<double, string>();
      enumLookup1.Add(200000.0, "200 kHz");
      enumLookup1.Add(1400000.0, "1.4 MHz");
      enumLookup1.Add(3000000.0, "3 MHz");
      enumLookup1.Add(5000000.0, "5 MHz");
      enumLookup1.Add(10000000.0, "10 MHz");
      enumLookup1.Add(15000000.0, "15 MHz");
      enumLookup1.Add(20000000.0, "20 MHz");
      // The default of 10000000.0 must stay one of the keys above, or the default has no label.
      driverAttributeList.Add((IDriverAttribute) AttributeFactory.CreateEnumAttribute<double>(access1, updateBehavior1, attributeId1, (IDictionary<string, int>) repeatedCapabilityCoercionDictionary1, true, false, name, tag, mode, (IStateChecker) collectionStateChecker1, (IDictionary<double, string>) enumLookup1, 10000000.0, true, false));
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145730, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Reference Level", AttributeTag.ReferenceLevel.ToString(), "LTE Personality", (IStateChecker) new DefaultStateChecker(), 0.0, (IUnitsChecker) new ReferenceLevelUnitsChecker(), (IRangeChecker<double>) new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), (IDoubleFormatter) new PowerLevelFormatter(), true));
      // Shares attribute id 3145730 with Reference Level, so this attribute presents the same
      // driver value in dBm. The two ids must change together.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateReferenceLevelInDbmUnitAttribute((IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, AttributeTag.ReferenceLevelInDbmUnit.ToString(), "LTE Personality", 3145730));
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145731, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "External Attenuation", AttributeTag.ExternalAttenuation.ToString(), "LTE Personality", (IStateChecker) new DefaultStateChecker(), 0.0, (IUnitsChecker) new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.Decibels), (IRangeChecker<double>) new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.SignificantDigits, true));
      // Visibility depends on ReferenceLevelHeadroomStateChecker, which is built without a tag.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3149820, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Reference Level Headroom", AttributeTag.ReferenceLevelHeadroom.ToString(), "LTE Personality", (IStateChecker) new ReferenceLevelHeadroomStateChecker(), 0.0, (IUnitsChecker) new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.Decibels), (IRangeChecker<double>) new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), (IDoubleFormatter) new LogUnitsFormatter(), true));
      // The last two ids must equal the ids of the digital edge source (3145733) and the IQ power
      // edge source (3145735) created below. The trigger type attribute refers to those sources by
      // id.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateTriggerTypeAttribute(3145732, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, AttributeTag.Trigger_Type.ToString(), "LTE Personality", 0, 3145733, 3145735));
      // Shown only when the trigger type is digital edge. The allowed sources come from a shared
      // dictionary, and the default "PXI_Trig0" must be one of its entries.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateEnumAttribute<string>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145733, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Source", AttributeTag.Trigger_DigitalEdge_Source.ToString(), "LTE Personality", (IStateChecker) _stateChecker5, NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Constants.DigitalEdgeSourceValuesDictionary, "PXI_Trig0", true, true));
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145734, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Edge", AttributeTag.Trigger_DigitalEdge_Edge.ToString(), "LTE Personality", (IStateChecker) _stateChecker5, (IDictionary<long, string>) new Dictionary<long, string>()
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
      // A free string, not an enum, and shown only for IQ power edge triggers. The default is "0".
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateStringAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145735, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Source", AttributeTag.Trigger_IQPowerEdge_Source.ToString(), "LTE Personality", (IStateChecker) _stateChecker4, "0", true));
      // The unit depends on the Level Type attribute, which is looked up by its tag. The default
      // of -20 is read in whichever unit that type selects.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145736, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Level", AttributeTag.Trigger_IQPowerEdge_Level.ToString(), "LTE Personality", (IStateChecker) _stateChecker4, -20.0, (IUnitsChecker) new LevelTypeUnitsChecker(AttributeTag.Trigger_IQPowerEdge_LevelType.ToString()), (IRangeChecker<double>) new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.SignificantDigits, true));
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3149823, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Level Type", AttributeTag.Trigger_IQPowerEdge_LevelType.ToString(), "LTE Personality", (IStateChecker) _stateChecker4, (IDictionary<long, string>) new Dictionary<long, string>()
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
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145737, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Slope", AttributeTag.Trigger_IQPowerEdge_Slope.ToString(), "LTE Personality", (IStateChecker) _stateChecker4, (IDictionary<long, string>) new Dictionary<long, string>()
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
      // Shown whenever a trigger type that counts as enabled is selected, not only one specific
      // trigger type.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145738, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Delay", AttributeTag.Trigger_Delay.ToString(), "LTE Personality", (IStateChecker) new TriggerEnabledStateChecker(AttributeTag.Trigger_Type.ToString()), 0.0, (IUnitsChecker) new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.Seconds), (IRangeChecker<double>) new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), (IDoubleFormatter) new SecondsFormatter(), true));
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145739, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Auto Min Quiet Time", AttributeTag.Trigger_MinimumQuietTime_Mode.ToString(), "LTE Personality", (IStateChecker) _stateChecker4, true, true));
      // Visibility depends on both the auto min quiet time mode and the IQ power edge checker, so
      // this attribute is shown only with IQ power edge triggering. The default is 5E-05 seconds,
      // which is 50 microseconds.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145740, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Min Quiet Time", AttributeTag.Trigger_MinimumQuietTime_Duration.ToString(), "LTE Personality", (IStateChecker) new MinQuietTimeStateChecker(AttributeTag.Trigger_MinimumQuietTime_Mode.ToString(), _stateChecker4), 5E-05, (IUnitsChecker) new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.Seconds), (IRangeChecker<double>) new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), (IDoubleFormatter) new SecondsFormatter(), true));
      // The default is 1, which is Uplink. The link direction checkers above compare against this
      // attribute by its tag.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145769, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Link Direction", AttributeTag.LinkDirection.ToString(), "LTE Personality", (IStateChecker) new DefaultStateChecker(), (IDictionary<long, string>) new Dictionary<long, string>()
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
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145741, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Duplex Scheme", AttributeTag.DuplexScheme.ToString(), "LTE Personality", (IStateChecker) new DefaultStateChecker(), (IDictionary<long, string>) new Dictionary<long, string>()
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
      // Visibility depends on the duplex scheme. Configurations 0 through 6 are offered, and the
      // default is 0.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145742, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "UL/DL Configuration", AttributeTag.UplinkDownlinkConfiguration.ToString(), "LTE Personality", (IStateChecker) new ULDLConfigurationStateChecker(AttributeTag.DuplexScheme.ToString()), (IDictionary<long, string>) new Dictionary<long, string>()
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
      // Shown only for downlink, through the shared _stateChecker2.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145808, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "eNodeB Category", AttributeTag.eNodeBCategory.ToString(), "LTE Personality", (IStateChecker) _stateChecker2, (IDictionary<long, string>) new Dictionary<long, string>()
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
      // The allowed values come from an integer range of 0 to 9, not a lookup table. The attribute
      // is shown only when the duplex scheme is TDD.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145770, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Special Subframe Configuration", AttributeTag.SpecialSubframeConfiguration.ToString(), "LTE Personality", (IStateChecker) new DuplexSchemeTypeStateChecker(AttributeTag.DuplexScheme.ToString(), RFmxLteMXDuplexScheme.TDD), 0L, (IUnitsChecker) new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.None), (IRangeChecker<long>) new DefaultIntegerRangeChecker(0L, 9L), true));
      // Only 1, 2 and 4 antennas are accepted, and the default is 1.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145771, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Number of DUT Antennas", AttributeTag.NumberofDUTAntennas.ToString(), "LTE Personality", (IStateChecker) new DefaultStateChecker(), (IDictionary<long, string>) new Dictionary<long, string>()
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
      // Accepts 0 to 3. This matches zero-based indices for up to 4 antennas, but it is not
      // checked against the antenna count chosen above.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145772, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Tx Antenna to Analyze", AttributeTag.TxAntennatoAnalyze.ToString(), "LTE Personality", (IStateChecker) new DefaultStateChecker(), 0L, (IUnitsChecker) new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.None), (IRangeChecker<long>) new DefaultIntegerRangeChecker(0L, 3L), true));
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145749, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Cyclic Prefix Mode", AttributeTag.ComponentCarrier_CyclicPrefixMode.ToString(), "LTE Personality", (IStateChecker) new DefaultStateChecker(), (IDictionary<long, string>) new Dictionary<long, string>()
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
      // Both the RB and DMRS detection options use _stateChecker6, so they are shown for uplink
      // and sidelink. RB detection defaults to on and DMRS detection defaults to off.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145766, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Auto RB Detection Enabled", AttributeTag.ComponentCarrier_AutoResourceBlockDetectionEnabled.ToString(), "LTE Personality", (IStateChecker) _stateChecker6, true, true));
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145768, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Auto DMRS Detection Enabled", AttributeTag.ComponentCarrier_AutoDMRSDetectionEnabled.ToString(), "LTE Personality", (IStateChecker) _stateChecker6, false, true));
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145788, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "DL Auto Cell ID Detection Enabled", AttributeTag.ComponentCarrier_Downlink_AutoCellIDDetectionEnabled.ToString(), "LTE Personality", (IStateChecker) _stateChecker2, true, true));
      // Value 0 is not offered. Only 1 (User Defined) and 2 (Test Model) are allowed, and the
      // default is Test Model.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145789, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "DL Channel Configuration Mode", AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(), "LTE Personality", (IStateChecker) _stateChecker2, (IDictionary<long, string>) new Dictionary<long, string>()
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
      // This attribute and the three after it depend on the downlink checker and on the channel
      // configuration mode being User Defined.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3162196, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Auto PDSCH Channel Detection Enabled", AttributeTag.ComponentCarrier_Downlink_AutoPDSCHChannelDetectionEnabled.ToString(), "LTE Personality", (IStateChecker) new ChannelConfigurationModeStateChecker(_stateChecker2, AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(), RFmxDLChannelConfigurationMode.UserDefined), true, true));
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3162197, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Auto Control Ch Pwr Detection Enabled", AttributeTag.ComponentCarrier_Downlink_AutoControlChannelPowerDetectionEnabled.ToString(), "LTE Personality", (IStateChecker) new ChannelConfigurationModeStateChecker(_stateChecker2, AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(), RFmxDLChannelConfigurationMode.UserDefined), true, true));
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3162198, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Auto PCFICH CFI Detection Enabled", AttributeTag.ComponentCarrier_Downlink_AutoPCFICHCFIDetectionEnabled.ToString(), "LTE Personality", (IStateChecker) new ChannelConfigurationModeStateChecker(_stateChecker2, AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(), RFmxDLChannelConfigurationMode.UserDefined), true, true));
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3145811, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Mi Configuration", AttributeTag.ComponentCarrier_Downlink_MiConfiguration.ToString(), "LTE Personality", (IStateChecker) new ChannelConfigurationModeStateChecker(_stateChecker2, AttributeTag.ComponentCarrier_Downlink_ChannelConfigurationMode.ToString(), RFmxDLChannelConfigurationMode.UserDefined), (IDictionary<long, string>) new Dictionary<long, string>()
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
      // Uses the combined NB-IoT bandwidth and uplink checker.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3162208, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Auto NPUSCH Channel Detection", AttributeTag.ComponentCarrier_NBIoT_AutoNPUSCHChannelDetectionEnabled.ToString(), "LTE Personality", (IStateChecker) _stateChecker3, true, true));
      // The starting reference level for auto level, with a default of 30 dBm.
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3198976, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Initial Reference Level", AttributeTag.Advanced_AutoLevelInitialReferenceLevel.ToString(), "LTE Personality", (IStateChecker) new DefaultStateChecker(), 30.0, (IUnitsChecker) new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.DecibelMilliWatts), (IRangeChecker<double>) new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.SignificantDigits, true));
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3198977, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Acquisition BW Optimization Enabled", AttributeTag.Advanced_AcquisitionBandwidthOptimizationEnabled.ToString(), "LTE Personality", (IStateChecker) new DefaultStateChecker(), true, true));
      modeAttributes.Add((IDriverAttribute) AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.UpdateBeforeAcquisition, 3198978, (IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, true, false, "Transmitter Architecture", AttributeTag.Advanced_TransmitterArchitecture.ToString(), "LTE Personality", (IStateChecker) new DefaultStateChecker(), (IDictionary<long, string>) new Dictionary<long, string>()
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
      // The action button, the interval and auto level are appended last, after all the plain
      // settings.
      modeAttributes.Add(_autoLevelActionButton);
      modeAttributes.Add((IDriverAttribute) _autoLevelMeasurementInterval);
      modeAttributes.Add(_autoLevel);
      // Reads the trigger type by its tag.
      modeAttributes.Add((IDriverAttribute) new ForceTriggerAttribute(AttributeTag.Trigger_Type.ToString()));
      return (IEnumerable<IDriverAttribute>) modeAttributes;
    }

    /// <summary>
    /// Returns the attributes whose values replace the driver defaults, in the order of the tag
    /// array. Each listed tag must be a key in the dictionary, or the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    public static IEnumerable<IDriverAttribute> GetAttributesThatOverrideDriverDefault(
      IDictionary<string, IDriverAttribute> modeAttributesByTag)
    {
      List<IDriverAttribute> driverDefaultAttributes = new List<IDriverAttribute>();
      // The lookup happens right away, so a missing tag fails during this call.
      foreach (AttributeTag attributeTag in ModeAttributes._attributeTagsThatOverrideDriverDefault)
        driverDefaultAttributes.Add(modeAttributesByTag[attributeTag.ToString()]);
      return (IEnumerable<IDriverAttribute>) driverDefaultAttributes;
    }

    /// <summary>
    /// The lookup is deferred by Select. A missing tag throws only when the result is enumerated,
    /// and it throws again on each enumeration.
    /// </summary>
    public static IEnumerable<IDriverAttribute> GetAttributesThatNeedTobeQueriedInErroredState(
      IDictionary<string, IDriverAttribute> modeAttributesByTag,
      IEnumerable<IDriverAttribute> attributes)
    {
      return ((IEnumerable<AttributeTag>) ModeAttributes._attributeTagsThatNeedToBeQueriedInErroredState).Select<AttributeTag, IDriverAttribute>((Func<AttributeTag, IDriverAttribute>) (tag => modeAttributesByTag[tag.ToString()]));
    }

    /// <summary>
    /// Also lazy. It yields the tag names of the attributes that make up a data capture
    /// configuration.
    /// </summary>
    public static IEnumerable<string> GetDataCaptureConfigurationAttributesTag() => ((IEnumerable<AttributeTag>) ModeAttributes._attributesForDataCaptureConfiguration).Select<AttributeTag, string>((Func<AttributeTag, string>) (x => x.ToString()));

    private static IDriverAttribute CreateAutoLevelActionAttribute(
      IDriverAttribute autoLevelAttribute)
    {
      // The action sets auto level to true through the attribute passed in, so that attribute must
      // be the auto level attribute created for this mode.
      return AttributeFactory.CreateAutoLevelActionAttribute(AttributeTag.AutoLevel_ActionButton.ToString(), ModeAttributes.CreateAutoLevelAction(autoLevelAttribute));
    }

    private static DoubleAttribute CreateMeasurementIntervalAttribute()
    {
      // The default interval is 0.01. The lower bound of 1E-12 excludes zero and negative values,
      // and the upper bound is double.MaxValue.
      return AttributeFactory.CreateAutoLevelMeasurementIntervalAttribute((IDictionary<string, int>) new Dictionary<string, int>()
      {
        {
          "LTESignal",
          0
        }
      }, AttributeTag.AutoLevel_Measurement_Interval.ToString(), 0.01, (IRangeChecker<double>) new DefaultDoubleRangeChecker(1E-12, double.MaxValue));
    }

    private static IDriverAttribute CreateAutoLevelAttribute(
      IDoubleAttribute measurementIntervalAttribute)
    {
      return AttributeFactory.CreateAutoLevelAttribute(AttributeTag.AutoLevel.ToString(), (IStateChecker) new DefaultStateChecker(), measurementIntervalAttribute);
    }

    private static Action CreateAutoLevelAction(IDriverAttribute autoLevelAttribute)
    {
      // The cast requires the auto level attribute to implement IBooleanAttribute, or an
      // InvalidCastException is thrown when the button fires. Setting the value to true starts
      // auto level. The state is not reset here.
      return (Action) (() => ((IBooleanAttribute) autoLevelAttribute).CurrentValue = true);
    }

    /// <summary>
    /// The array sizes are given explicitly, so adding or removing a tag means updating the size
    /// too, or the initializer does not compile.
    /// </summary>
    private static readonly AttributeTag[] _attributeTagsThatOverrideDriverDefault = new AttributeTag[9]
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
    /// The capture configuration covers only the bandwidth of the first subblock's first carrier,
    /// which matches the single-carrier coercion above.
    /// </summary>
    private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new AttributeTag[10]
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
    /// DeembeddingFilePath is still read after an error.
    /// </summary>
    private static readonly AttributeTag[] _attributeTagsThatNeedToBeQueriedInErroredState = new AttributeTag[1]
    {
      AttributeTag.DeembeddingFilePath
    };
    /// <summary>
    /// These must match the ids used when the attributes are created above: 3145729 for center
    /// frequency and 3198980 for center frequency for limits.
    /// </summary>
    public const int CenterFrequencyId = 3145729;
    public const int FrequencyDefinitionId = 3145764;
    public const int CenterFrequencyForLimitsId = 3198980;
    public const int NumberOfSubblocksId = 3145763;
    /// <summary>
    /// The same folder string appears literally in every attribute above and is not taken from this
    /// constant, so a rename must update both.
    /// </summary>
    private const string ModeFolder = "LTE Personality";
  }
}
