using System.Runtime.CompilerServices;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte
{
    /// <summary>
    /// Contains property data for each result.
    /// These strings are the moniker string trace keys.
    /// </summary>
    public static class TraceMonikers
    {
        /// <summary>
        /// Each key is the moniker string for one result trace; changing a value renames the trace
        /// that stored references look up.
        /// </summary>
        private const string ACPTraceKey = "ACPTrace";
        private const string CHPTraceKey = "CHPTrace";
        private const string ModAccPDSCHConstellationTraceKey = "ModAccPDSCHConstellationTrace";
        /// <summary>
        /// The QAM and QPSK keys carry a PDSCH prefix though their member names leave it out.
        /// </summary>
        private const string ModAcc1024QAMConstellationTraceKey = "ModAccPDSCH1024QAMConstellationTrace";
        private const string ModAcc16QAMConstellationTraceKey = "ModAccPDSCH16QAMConstellationTrace";
        private const string ModAcc256QAMConstellationTraceKey = "ModAccPDSCH256QAMConstellationTrace";
        private const string ModAcc64QAMConstellationTraceKey = "ModAccPDSCH64QAMConstellationTrace";
        private const string ModAccCSRSConstellationTraceKey = "ModAccCSRSConstellationTrace";
        private const string ModAccEVMHighPerSymbolTraceKey = "ModAccEVMHighPerSymbolTrace";
        private const string ModAccEVMLowPerSymbolTraceKey = "ModAccEVMLowPerSymbolTrace";
        private const string ModAccIBETraceKey = "ModAccInBandEmissionsTrace";
        /// <summary>
        /// Distinct from the in-band emissions key, so the subblock trace is kept apart from the
        /// per-carrier one.
        /// </summary>
        private const string ModAccSubblockIBETraceKey = "ModAccSubblockInBandEmissionsTrace";
        /// <summary>
        /// Member names use the short Max form, but the key strings and the public property names
        /// spell out Maximum.
        /// </summary>
        private const string ModAccMaxEVMPerSlotTraceKey = "ModAccMaximumEVMPerSlotTrace";
        private const string ModAccMaxEVMPerSubcarrierTraceKey = "ModAccMaximumEVMPerSubcarrierTrace";
        private const string ModAccMaxEVMPerSymbolTraceKey = "ModAccMaximumEVMPerSymbolTrace";
        private const string ModAccMaxFrequencyErrorPerSlotTraceKey = "ModAccMaximumFrequencyErrorPerSlotTrace";
        private const string ModAccMaxMagnitudeErrorPerSymbolTraceKey = "ModAccMaximumMagnitudeErrorPerSymbolTrace";
        private const string ModAccNPUSCHConstellationTraceKey = "ModAccNPUSCHConstellationTrace";
        private const string ModAccMaxPhaseErrorPerSymbolTraceKey = "ModAccMaximumPhaseErrorPerSymbolTrace";
        private const string ModAccPBCHConstellationTraceKey = "ModAccPBCHConstellationTrace";
        private const string ModAccPCFICHConstellationTraceKey = "ModAccPCFICHConstellationTrace";
        private const string ModAccPDCCHConstellationTraceKey = "ModAccPDCCHConstellationTrace";
        private const string ModAccPHICHConstellationTraceKey = "ModAccPHICHConstellationTrace";
        private const string ModAccPSSConstellationTraceKey = "ModAccPSSConstellationTrace";
        private const string ModAccPUSCHConstellationTraceKey = "ModAccPUSCHConstellationTrace";
        private const string ModAccQPSKConstellationTraceKey = "ModAccPDSCHQPSKConstellationTrace";
        private const string ModAccRMSEVMPerSlotTraceKey = "ModAccRMSEVMPerSlotTrace";
        private const string ModAccRMSEVMPerSubcarrierTraceKey = "ModAccRMSEVMPerSubcarrierTrace";
        private const string ModAccRMSEVMPerSymbolTraceKey = "ModAccRMSEVMPerSymbolTrace";
        private const string ModAccRMSMagnitudeErrorPerSymbolTraceKey = "ModAccRMSMagnitudeErrorPerSymbolTrace";
        private const string ModAccRMSPhaseErrorPerSymbolTraceKey = "ModAccRMSPhaseErrorPerSymbolTrace";
        private const string ModAccSpectralFlatnessTraceKey = "ModAccSpectralFlatnessTrace";
        /// <summary>
        /// This key ends in TraceTrace unlike the others; lookups must use the exact string.
        /// </summary>
        private const string ModAccSRSConstellationTraceKey = "ModAccSRSConstellationTraceTrace";
        private const string ModAccSSSConstellationTraceKey = "ModAccSSSConstellationTrace";
        private const string OBWTraceKey = "OBWTrace";
        private const string PVTTraceKey = "PVTTrace";
        private const string SEMTraceKey = "SEMTrace";
        private const string ModAccPSSCHConstellationTraceKey = "ModAccPSSCHConstellationTrace";

        /// <summary>
        /// Moniker referencing the ACP Trace item.
        /// </summary>
        public static string ACPTrace => ACPTraceKey;

        /// <summary>
        /// Moniker referencing the CHP Trace item.
        /// </summary>
        public static string CHPTrace => CHPTraceKey;

        /// <summary>
        /// Moniker referencing the 1024QAM constellation.
        /// </summary>
        public static string ModAcc1024QAMConstellationTrace => ModAcc1024QAMConstellationTraceKey;

        /// <summary>
        /// Moniker referencing the 16QAM constellation.
        /// </summary>
        public static string ModAcc16QAMConstellationTrace => ModAcc16QAMConstellationTraceKey;

        /// <summary>
        /// Moniker referencing the 256QAM constellation.
        /// </summary>
        public static string ModAcc256QAMConstellationTrace => ModAcc256QAMConstellationTraceKey;

        /// <summary>
        /// Moniker referencing the 64QAM constellation.
        /// </summary>
        public static string ModAcc64QAMConstellationTrace => ModAcc64QAMConstellationTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Constellation CSRS Trace item.
        /// </summary>
        public static string ModAccCSRSConstellationTrace => ModAccCSRSConstellationTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy High EVM per symbol trace item.
        /// </summary>
        public static string ModAccEVMHighPerSymbolTrace => ModAccEVMHighPerSymbolTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Low EVM per symbol trace item.
        /// </summary>
        public static string ModAccEVMLowPerSymbolTrace => ModAccEVMLowPerSymbolTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy In-Band Emissions Trace item.
        /// </summary>
        public static string ModAccInBandEmissionsTrace => ModAccIBETraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Subblock In-Band Emissions Trace item.
        /// </summary>
        public static string ModAccSubblockInBandEmissionsTrace => ModAccSubblockIBETraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Maximum EVM per slot trace item.
        /// </summary>
        public static string ModAccMaximumEVMPerSlotTrace => ModAccMaxEVMPerSlotTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Maximum Frequency Error per slot Trace item.
        /// </summary>
        public static string ModAccMaximumFrequencyErrorPerSlotTrace => ModAccMaxFrequencyErrorPerSlotTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Maximum EVM per subcarrier trace item.
        /// </summary>
        public static string ModAccMaximumEVMPerSubcarrierTrace => ModAccMaxEVMPerSubcarrierTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Maximum EVM per symbol trace item.
        /// </summary>
        public static string ModAccMaximumEVMPerSymbolTrace => ModAccMaxEVMPerSymbolTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Maximum Magnitude error per symbol trace item.
        /// </summary>
        public static string ModAccMaximumMagnitudeErrorPerSymbolTrace => ModAccMaxMagnitudeErrorPerSymbolTraceKey;

        /// <summary>
        /// Moniker referencing the NPUSCH Constellation item.
        /// </summary>
        public static string ModAccNPUSCHConstellationTrace => ModAccNPUSCHConstellationTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Maximum Phase Error per symbol trace item.
        /// </summary>
        public static string ModAccMaximumPhaseErrorPerSymbolTrace => ModAccMaxPhaseErrorPerSymbolTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Constellation PBCH Trace item.
        /// </summary>
        public static string ModAccPBCHConstellationTrace => ModAccPBCHConstellationTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Constellation PCFICH Trace item.
        /// </summary>
        public static string ModAccPCFICHConstellationTrace => ModAccPCFICHConstellationTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Constellation PDCCH Trace item.
        /// </summary>
        public static string ModAccPDCCHConstellationTrace => ModAccPDCCHConstellationTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Constellation PHICH Trace item.
        /// </summary>
        public static string ModAccPHICHConstellationTrace => ModAccPHICHConstellationTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Constellation PSS Trace item.
        /// </summary>
        public static string ModAccPSSConstellationTrace => ModAccPSSConstellationTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Constellation PUSCH Trace item.
        /// </summary>
        public static string ModAccPUSCHConstellationTrace => ModAccPUSCHConstellationTraceKey;

        /// <summary>
        /// Moniker referencing the QPSK constellation.
        /// </summary>
        public static string ModAccQPSKConstellationTrace => ModAccQPSKConstellationTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy RMS EVM per slot trace item.
        /// </summary>
        public static string ModAccRMSEVMPerSlotTrace => ModAccRMSEVMPerSlotTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy RMS EVM per subcarrier trace item.
        /// </summary>
        public static string ModAccRMSEVMPerSubcarrierTrace => ModAccRMSEVMPerSubcarrierTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy RMS EVM per symbol trace item.
        /// </summary>
        public static string ModAccRMSEVMPerSymbolTrace => ModAccRMSEVMPerSymbolTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy RMS Magnitude error per symbol trace item.
        /// </summary>
        public static string ModAccRMSMagnitudeErrorPerSymbolTrace => ModAccRMSMagnitudeErrorPerSymbolTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy RMS Phase error per symbol trace item.
        /// </summary>
        public static string ModAccRMSPhaseErrorPerSymbolTrace => ModAccRMSPhaseErrorPerSymbolTraceKey;


        /// <summary>
        /// Moniker referencing the Modulation Accuracy Spectral Flatness Trace item.
        /// </summary>
        public static string ModAccSpectralFlatnessTrace => ModAccSpectralFlatnessTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Constellation SRS Trace item.
        /// </summary>
        public static string ModAccSRSConstellationTrace => ModAccSRSConstellationTraceKey;

        /// <summary>
        /// Moniker referencing the Modulation Accuracy Constellation SSS Trace item.
        /// </summary>
        public static string ModAccSSSConstellationTrace => ModAccSSSConstellationTraceKey;

        /// <summary>
        /// Moniker referencing the OBW Trace item.
        /// </summary>
        public static string OBWTrace => OBWTraceKey ;

        /// <summary>
        /// Moniker referencing the PVT Trace item.
        /// </summary>
        public static string PVTTrace => PVTTraceKey;

        /// <summary>
        /// Moniker referencing the SEM Trace item.
        /// </summary>
        public static string SEMTrace => SEMTraceKey;

        /// <summary>
        /// Moniker referencing the PSSCH constellation.
        /// </summary>
        public static string ModAccPSSCHConstellationTrace => ModAccPSSCHConstellationTraceKey;
        /// <summary>
        /// PDSCH constellation moniker; it shares the PDSCH prefix with the per-modulation keys but
        /// names a separate trace.
        /// </summary>
        public static string ModAccPDSCHConstellationTrace => ModAccPDSCHConstellationTraceKey;
    }
}
