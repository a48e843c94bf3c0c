using System.Linq;
using NationalInstruments.InstrumentFramework;
using Xunit;

namespace Lte.Tests
{
    public class MeasurementTests
    {
        [Fact]
        public void ChannelPowerFetchesItsSpectrumAndReadsCarrierResults()
        {
            var host = new PluginHost("result:: | Chp.Spectrum = 1.9e9 1e5 : -20 -21 -22\nresult::/subblock0/carrier0 | 3158043 = -12.5");
            host.Set("CHP_MeasurementEnabled", "True");
            var chp = host.Measurement("Channel Power");
            var trace = chp.Traces.Single().TraceAttributes.Single();
            trace.Query(host.Driver);
            Assert.Equal(new[] { "result::" }, trace.SelectorStrings);
            Assert.Equal(3, trace.CurrentValue.Single().PointCount);
            var power = host.Get("CHP_Results_ComponentCarrier_AbsolutePower", "0/0");
            power.Query(host.Driver);
            Assert.Equal(-12.5, (double)power.Value);
            Assert.NotNull(host.Get("CHP_ComponentCarrier_IntegrationBandwidth", "0/0"));
            Assert.False(host.Get("CHP_Averaging_Count").TrySetValue("0", out _));
        }

        [Fact]
        public void OccupiedBandwidthIsListedAndItsOverridesResolve()
        {
            var host = new PluginHost();
            Assert.Equal(3170304, host.Mode.MeasurementEnabledAttributeIdentifiersByName["Occupied Bandwidth"]);
            var byTag = host.ModeAttributes.Concat(host.Measurements.SelectMany(m => m.Attributes)).GroupBy(x => x.Tag).ToDictionary(x => x.Key, x => x.First());
            byTag["SelectedPort"] = new StringAttribute(AttributeAccess.ReadWrite, UpdateBehavior.NoUpdate, 3149821, null, "Selected Port", "SelectedPort", "", null, "");
            Assert.Contains(byTag["OBW_AllTracesEnabled"], host.Mode.GetAttributesThatOverrideDriverDefault(byTag, null));
            Assert.False(host.Get("OBW_RBWFilter_Bandwidth").TrySetValue("0.5", out _));
        }

        [Fact]
        public void PowerVsTimeRefusesALongExclusion()
        {
            var host = new PluginHost();
            Assert.False(host.Get("PVT_OFFPowerExclusionBefore").TrySetValue("200e-6", out var error));
            Assert.Contains("outside", error);
            Assert.Equal(new[] { "PVT_Trace_SignalPowerTrace", "PVT_Trace_AbsoluteLimitTrace" }, host.Measurement("Power Vs Time").Traces.Single().TraceAttributes.Select(t => t.Tag));
        }

        [Fact]
        public void ModulationAccuracyShowsDownlinkConstellationsForDownlink()
        {
            var host = new PluginHost();
            host.Set("ModAcc_MeasurementEnabled", "True");
            host.Set("LinkDirection", "Downlink");
            var traces = host.Measurement("Modulation Accuracy").Traces.SelectMany(t => t.TraceAttributes).ToList();
            bool Shown(string tag) => host.Visible(traces.First(t => t.Tag == tag));
            Assert.True(Shown("ModAcc_Trace_PDSCH_ConstellationTrace"));
            Assert.True(Shown("ModAcc_Trace_PBCH_ConstellationTrace"));
            Assert.False(Shown("ModAcc_Trace_PUSCH_ConstellationTrace"));
            Assert.False(host.Get("ModAcc_FFTWindowOffset").TrySetValue("150", out _));
        }

        [Fact]
        public void SpectralEmissionMaskRefusesTooMuchOutputPower()
        {
            var host = new PluginHost();
            Assert.False(host.Get("SEM_ComponentCarrier_MaximumOutputPower", "0/0").TrySetValue("40", out _));
        }

        [Fact]
        public void AdjacentChannelPowerRefusesASubHertzRbw()
        {
            var host = new PluginHost();
            Assert.False(host.Get("ACP_RBWFilter_Bandwidth").TrySetValue("0.5", out _));
        }
    }
}
