/*
 * Exercises each LTE measurement through a PluginHost that loads canned driver readings, given as
 * lines of a selector, a key and a value. Each test sets attributes the way the host would, then
 * queries result attributes or fetches traces. It checks the values that come back and the
 * selector contexts they were read under. Most tests end by checking that one setting refuses an
 * out-of-range value through TrySetValue.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace Lte.Tests
{
    public class MeasurementTests
    {
        [Fact]
        public void ChannelPowerFetchesItsSpectrumAndReadsCarrierResults()
        {
            // The spectrum reading sits under the bare result selector with three values after the
            // colon, which the trace check expects as three points. The carrier reading has no
            // result:: prefix and is keyed by a numeric identifier.
            var host = new PluginHost("result:: | Chp.Spectrum = 1.9e9 1e5 : -20 -21 -22\nsubblock0/carrier0 | 3158043 = -12.5");
            var chp = host.Measurement("Channel Power");
            // Fetch queries the trace as a plot would; its selector list is expected to be just
            // the bare result selector, not one per carrier.
            var trace = host.Fetch(chp, "CHP_Trace_SpectrumTrace");
            Assert.Equal(new[] { "result::" }, trace.SelectorStrings);
            Assert.Equal(3, trace.CurrentValue.Single().PointCount);
            // Path "0/0" picks subblock 0, carrier 0 in the repeated collections, matching the
            // reading's selector.
            var power = host.Get("CHP_Results_ComponentCarrier_AbsolutePower", "0/0");
            power.Query(host.Driver);
            Assert.Equal(-12.5, (double)power.Value);
            // Settings inside the subblock and carrier collections carry their index in the
            // selector context under LTEsubblock and LTEcarrier; both are index 0 here.
            Assert.Equal(0, PluginHost.Context(host.Get("CHP_SubblockIntegrationBandwidth", "0"))["LTEsubblock"]);
            Assert.Equal(0, PluginHost.Context(host.Get("CHP_ComponentCarrier_IntegrationBandwidth", "0/0"))["LTEcarrier"]);
            // An averaging count of zero must be refused; the error text is discarded.
            Assert.False(host.Get("CHP_Averaging_Count").TrySetValue("0", out _));
        }

        [Fact]
        public void SubblocksSetOnTheModeGiveChannelPowerResultsPerSubblock()
        {
            // Two readings, one per subblock, with different values so the order of the results
            // can be checked.
            var host = new PluginHost("result::/subblock0/carrier0 | 3158043 = -11.5\nresult::/subblock1/carrier0 | 3158043 = -12.5");
            // Set also updates attributes that share this driver value, after which the test
            // expects one channel power result per subblock.
            host.Set("NumberofSubblocks", "2");
            // All walks collection instances in index order, so the list holds -11.5 from subblock
            // 0 and then -12.5 from subblock 1.
            var powers = host.All.Where(x => x.Attribute.Tag == "CHP_Results_ComponentCarrier_AbsolutePower").Select(x => x.Attribute).ToList();
            powers.ForEach(x => x.Query(host.Driver));
            Assert.Equal(new[] { -11.5, -12.5 }, powers.Select(x => (double)x.Value));
        }

        [Fact]
        public void OccupiedBandwidthIsListedFetchesItsSpectrumAndReadsPerSubblock()
        {
            // The subblock-1 reading is only reached after the result subblock count is raised to
            // 2 further down.
            var host = new PluginHost("result:: | Obw.Spectrum = 1.9e9 1e5 : -20 -21\nresult::/subblock1 | 3170323 = 9e6");
            // The mode maps the measurement's display name to a numeric identifier, checked here
            // as given.
            Assert.Equal(3170304, host.Mode.MeasurementEnabledAttributeIdentifiersByName["Occupied Bandwidth"]);
            // A tag can occur both in the mode and in a measurement, so GroupBy keeps the first
            // attribute per tag to give a one-entry-per-tag dictionary.
            var byTag = host.ModeAttributes.Concat(host.Measurements.SelectMany(m => m.Attributes)).GroupBy(x => x.Tag).ToDictionary(x => x.Key, x => x.First());
            byTag["SelectedPort"] = new StringAttribute(AttributeAccess.ReadWrite, UpdateBehavior.NoUpdate, host.Mode.SelectedPortAttributeInfo.Identifier, null, "Selected Port", "SelectedPort", "", null, "");
            // The all-traces-enabled attribute must be among those the mode writes in place of the
            // driver default.
            Assert.Contains(byTag["OBW_AllTracesEnabled"], host.Mode.GetAttributesThatOverrideDriverDefault(byTag, null));
            Assert.Equal(2, host.Fetch(host.Measurement("Occupied Bandwidth"), "OBW_Trace_SpectrumTrace").CurrentValue.Single().PointCount);
            // Raising the result subblock count to 2 creates the instance at path "1" whose
            // reading is queried next.
            host.Set("OBW_Result_NumberofSubblocks", "2");
            var occupied = host.Get("OBW_Results_OccupiedBandwidth", "1");
            occupied.Query(host.Driver);
            Assert.Equal(9e6, (double)occupied.Value);
            // A resolution bandwidth of 0.5 must be refused.
            Assert.False(host.Get("OBW_RBWFilter_Bandwidth").TrySetValue("0.5", out _));
        }

        [Fact]
        public void PowerVsTimeLaysOutItsPanelAndNamesItsTraces()
        {
            // The burst width reading has no result:: prefix. The two trace readings give two
            // samples and one sample after their colons.
            var host = new PluginHost("subblock0/carrier0 | 3182612 = 0.001\n" +
                "result::/subblock0/carrier0 | Pvt.SignalPowerTrace.SignalPower = 0 1e-6 : -20 -21\nresult::/subblock0/carrier0 | Pvt.SignalPowerTrace.AbsoluteLimit = 0 1e-6 : -48 -48");
            var pvt = host.Measurement("Power Vs Time");
            // ToDictionary throws on a repeated key, so this also requires that the mode and this
            // measurement share no tag.
            var attributes = host.ModeAttributes.Concat(pvt.Attributes).ToDictionary(x => x.Tag);
            var collections = new Dictionary<string, IRepeatedAttributesCollection>();
            // Tier one is expected to show only the averaging pair, described as name=value items
            // joined by commas.
            Assert.Equal(new[] { "Averaging Enabled=False, Averaging Count=10" }, pvt.SettingsPanel.CreateTier1ViewModelAttributes(new TierOneSettingsPanelBuilder(), attributes, collections).Select(x => x.Describe()));
            // Tier two yields a single page, whose items must come in order: the method, then the
            // averaging, OFF power exclusion and advanced groups.
            var page = pvt.SettingsPanel.CreateTierTwoListItems(new TierTwoSettingsPanelBuilder(attributes.Values), attributes, collections).Single();
            Assert.Equal(new[] { "Measurement Method=Normal", "Averaging: Averaging Enabled=False, Averaging Count=10, Averaging Type=RMS",
                "OFF Power Exclusion: OFF Power Exclusion Before=0 s, OFF Power Exclusion After=0 s", "Advanced: All Traces Enabled=True, Number of Analysis Threads=1" },
                page.CreateViewModelAttributes().Select(x => x.Describe()));
            var burstWidth = host.Get("PVT_Results_BurstWidth", "0/0");
            burstWidth.Query(host.Driver);
            Assert.Equal(0.001, (double)burstWidth.Value);
            // On the result side, the carrier index is kept under LTEcarrierResult rather than
            // LTEcarrier.
            Assert.Equal(0, PluginHost.Context(burstWidth)["LTEcarrierResult"]);
            // Each PVT trace must take the display name of the trace its tag asks for.
            Assert.Equal("Signal Power Trace", host.Fetch(pvt, "PVT_Trace_SignalPowerTrace").CurrentValue.Single().Name);
            Assert.Equal("Absolute Limit Trace", host.Fetch(pvt, "PVT_Trace_AbsoluteLimitTrace").CurrentValue.Single().Name);
            // An OFF power exclusion of 200e-6 s must be refused.
            Assert.False(host.Get("PVT_OFFPowerExclusionBefore").TrySetValue("200e-6", out _));
        }

        [Fact]
        public void ModulationAccuracyShowsTheConstellationsOfItsLinkAndBandwidth()
        {
            // The constellation reading holds three comma-joined pairs, read back below as three
            // points.
            var host = new PluginHost("subblock0/carrier0 | ModAcc.NPuschConstellationTrace.Data = 1,0 0,1 -1,0");
            host.Set("ModAcc_MeasurementEnabled", "True");
            // Configure writes the enable to the driver; the read that follows, on the empty
            // selector, must return status 0 and the text True.
            host.Get("ModAcc_MeasurementEnabled").Configure(host.Driver);
            Assert.Equal(0, host.Driver.GetAttribute("", 3162112, out var enabled));
            Assert.Equal("True", enabled);
            var modAcc = host.Measurement("Modulation Accuracy");
            // Local helper that finds a trace attribute by tag across all traces and asks its
            // state checker whether it is visible.
            bool Shown(string tag) => host.Visible(modAcc.Traces.SelectMany(t => t.TraceAttributes).First(t => t.Tag == tag));
            // Downlink must show the PDSCH, CSRS and PBCH constellations and the downlink PBCH EVM
            // result, and must hide PUSCH.
            host.Set("LinkDirection", "Downlink");
            Assert.True(Shown("ModAcc_Trace_PDSCH_ConstellationTrace") && Shown("ModAcc_Trace_CSRS_ConstellationTrace") && Shown("ModAcc_Trace_PBCH_ConstellationTrace"));
            Assert.False(Shown("ModAcc_Trace_PUSCH_ConstellationTrace"));
            Assert.True(host.Visible(host.Get("ModAcc_Results_Downlink_MeanRMSPBCHEVM", "0/0")));
            host.Set("LinkDirection", "Uplink");
            // Uplink with a 200 kHz first carrier must switch to the NPUSCH constellation and hide
            // both PUSCH and PDSCH.
            host.Set("ComponentCarrier_BandwidthAtFirstSubblockFirstCarrier", "200 kHz");
            Assert.True(Shown("ModAcc_Trace_NPUSCH_ConstellationTrace"));
            Assert.False(Shown("ModAcc_Trace_PUSCH_ConstellationTrace") || Shown("ModAcc_Trace_PDSCH_ConstellationTrace"));
            var npusch = host.Fetch(modAcc, "ModAcc_Trace_NPUSCH_ConstellationTrace");
            // Unlike the spectrum traces, this fetch is expected to use the per-carrier selector,
            // without result::.
            Assert.Equal(new[] { "subblock0/carrier0" }, npusch.SelectorStrings);
            Assert.Equal(3, npusch.CurrentValue.First().PointCount);
            // An FFT window offset of 150 must be refused.
            Assert.False(host.Get("ModAcc_FFTWindowOffset").TrySetValue("150", out _));
        }

        [Fact]
        public void SpectralEmissionMaskOffsetsFollowTheCustomMask()
        {
            // Two traces under the bare result selector, plus one margin reading for offset 0 of
            // subblock 0.
            var host = new PluginHost("result:: | Sem.Spectrum.Spectrum = 1.9e9 1e5 : -20 -21\nresult:: | Sem.Spectrum.CompositeMask = 1.9e9 1e5 : 0 0\nsubblock0/offset0 | 3178541 = 4.5");
            var sem = host.Measurement("Spectral Emission Mask");
            host.Set("LinkDirection", "Downlink");
            // Under the mode defaults set here the offset start frequency is disabled; switching
            // the downlink mask type to Custom must enable it.
            Assert.False(host.State(host.Get("SEM_Offset_StartFrequency", "0/0")).Enabled);
            host.Set("SEM_Downlink_MaskType", "Custom");
            Assert.True(host.State(host.Get("SEM_Offset_StartFrequency", "0/0")).Enabled);
            var margin = host.Get("SEM_Results_LowerOffset_Margin", "0/0");
            margin.Query(host.Driver);
            Assert.Equal(4.5, (double)margin.Value);
            // Offset results keep their index under LTEoffsetResult.
            Assert.Equal(0, PluginHost.Context(margin)["LTEoffsetResult"]);
            var formatter = sem.ResultsTablesGroupings.Single().Formatter;
            // The single results table is expected to group offsets into Lower and Upper
            // subgroups, and the Lower one must list the lower margin.
            Assert.Equal(new[] { "Lower", "Upper" }, formatter.GetSubgroups("Offset"));
            Assert.Contains("SEM_Results_LowerOffset_Margin", formatter.GetAttributeIdentifierAndDisplayNamePairsForSubGroup("Lower").Select(x => x.Item1));
            // Both SEM traces are fetched by tag, and each must yield the two samples of its
            // reading.
            Assert.Equal(new[] { 2, 2 }, new[] { "SEM_Trace_SpectrumTrace", "SEM_Trace_CompositeMaskTrace" }.Select(tag => host.Fetch(sem, tag).CurrentValue.Single().PointCount));
            Assert.False(host.Get("SEM_ComponentCarrier_MaximumOutputPower", "0/0").TrySetValue("40", out _));
        }

        [Fact]
        public void AdjacentChannelPowerCountsItsOffsetsAndResetsUtraForDownlink()
        {
            // No readings, so this test checks selectors, indexes and driver status rather than
            // values.
            var host = new PluginHost();
            var acp = host.Measurement("Adjacent Channel Power");
            // Two E-UTRA offsets and no GSM offsets, both set on subblock 0.
            host.Set("ACP_Offset_NumberofEUTRAOffsets", "2", "0");
            host.Set("ACP_Offset_NumberofGSMOffsets", "0", "0");
            // Lets the offset collections follow the changed counts before the results are listed.
            host.CheckForConfigure("ACP_Offset_NumberofEUTRAOffsets", "ACP_Offset_NumberofGSMOffsets");
            var offsets = host.All.Where(x => x.Attribute.Tag == "ACP_Results_LowerOffset_AbsolutePower").Select(x => PluginHost.Context(x.Attribute)["LTEoffsetResult"]);
            // Three lower-offset results, indexed 0 to 2, are expected: one more than the E-UTRA
            // count set above.
            Assert.Equal(new[] { 0, 1, 2 }, offsets);
            var trace = host.Fetch(acp, "ACP_Trace_AbsolutePowerTrace");
            // The trace selects the carrier first, then each offset in index order.
            Assert.Equal(new[] { "result::/subblock0/carrier0", "result::/subblock0/offset0", "result::/subblock0/offset1", "result::/subblock0/offset2" }, trace.SelectorStrings);

            // The UTRA offset count is written to the driver before Downlink is applied. After
            // CheckForConfigure, reading it back on subblock0 must give a non-zero status.
            var utra = host.Get("ACP_Offset_NumberofUTRAOffsets", "0");
            utra.Configure(host.Driver);
            host.Set("LinkDirection", "Downlink");
            host.CheckForConfigure("LinkDirection");
            Assert.NotEqual(0, host.Driver.GetAttribute("subblock0", utra.Identifier, out _));
            // A resolution bandwidth of 0.5 must be refused here too.
            Assert.False(host.Get("ACP_RBWFilter_Bandwidth").TrySetValue("0.5", out _));
        }
    }
}
