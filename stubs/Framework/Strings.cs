// Stand-in for the host application's shared strings: each value is the plain label its name spells.
namespace NationalInstruments.InstrumentFramework.RFSigAn.Resources
{
    public static class Strings
    {
        public static string ACP => "ACP";
        public static string CHP => "CHP";
        public static string SEM => "SEM";
        public static string AdjacentChannelPower => "Adjacent Channel Power";
        public static string ModAcc1024QAMConstellationTraceLabel => "ModAcc 1024QAM Constellation Trace";
        public static string ModAcc16QAMConstellationTraceLabel => "ModAcc 16QAM Constellation Trace";
        public static string ModAcc256QAMConstellationTraceLabel => "ModAcc 256QAM Constellation Trace";
        public static string ModAcc64QAMConstellationTraceLabel => "ModAcc 64QAM Constellation Trace";
        public static string ModAccCSRSConstellationTraceLabel => "ModAcc CSRS Constellation Trace";
        public static string ModAccEVMHighPerSymbolTraceLabel => "ModAcc EVM High Per Symbol Trace";
        public static string ModAccEVMLowPerSymbolTraceLabel => "ModAcc EVM Low Per Symbol Trace";
        public static string ModAccIBETraceLabel => "ModAcc IBE Trace";
        public static string ModAccMaxEVMPerSlotTraceLabel => "ModAcc Max EVM Per Slot Trace";
        public static string ModAccMaxEVMPerSubcarrierTraceLabel => "ModAcc Max EVM Per Subcarrier Trace";
        public static string ModAccMaxEVMPerSymbolTraceLabel => "ModAcc Max EVM Per Symbol Trace";
        public static string ModAccMaxMagnitudeErrorPerSymbolTraceLabel => "ModAcc Max Magnitude Error Per Symbol Trace";
        public static string ModAccMaxPhaseErrorPerSymbolTraceLabel => "ModAcc Max Phase Error Per Symbol Trace";
        public static string ModAccNPUSCHConstellationTraceLabel => "ModAcc NPUSCH Constellation Trace";
        public static string ModAccPBCHConstellationTraceLabel => "ModAcc PBCH Constellation Trace";
        public static string ModAccPCFICHConstellationTraceLabel => "ModAcc PCFICH Constellation Trace";
        public static string ModAccPDCCHConstellationTraceLabel => "ModAcc PDCCH Constellation Trace";
        public static string ModAccPHICHConstellationTraceLabel => "ModAcc PHICH Constellation Trace";
        public static string ModAccPSSCHConstellationTraceLabel => "ModAcc PSSCH Constellation Trace";
        public static string ModAccPSSConstellationTraceLabel => "ModAcc PSS Constellation Trace";
        public static string ModAccPUSCHConstellationTraceLabel => "ModAcc PUSCH Constellation Trace";
        public static string ModAccQPSKConstellationTraceLabel => "ModAcc QPSK Constellation Trace";
        public static string ModAccRMSEVMPerSlotTraceLabel => "ModAcc RMSEVM Per Slot Trace";
        public static string ModAccRMSEVMPerSubcarrierTraceLabel => "ModAcc RMSEVM Per Subcarrier Trace";
        public static string ModAccRMSEVMPerSymbolTraceLabel => "ModAcc RMSEVM Per Symbol Trace";
        public static string ModAccRMSMagnitudeErrorPerSymbolTraceLabel => "ModAcc RMS Magnitude Error Per Symbol Trace";
        public static string ModAccRMSPhaseErrorPerSymbolTraceLabel => "ModAcc RMS Phase Error Per Symbol Trace";
        public static string ModAccSRSConstellationTraceLabel => "ModAcc SRS Constellation Trace";
        public static string ModAccSSSConstellationTraceLabel => "ModAcc SSS Constellation Trace";
        public static string ModAccSpectralFlatnessTraceLabel => "ModAcc Spectral Flatness Trace";
        public static string OBW => "OBW";
        public static string OffsetAbsolutePowerColumnHeaderLabel => "Offset Absolute Power";
        public static string OffsetFrequencyColumnHeaderLabel => "Offset Frequency";
        public static string OffsetIntegrationBandWidthColumnHeaderLabel => "Offset Integration Bandwidth";
        public static string OffsetRelativePowerColumnHeaderLabel => "Offset Relative Power";
        public static string PVT => "PVT";
        public static string PowerVsTime => "Power Vs Time";
        public static string ResourceBlock => "Resource Block";
        public static string Slot => "Slot";
        public static string Subcarrier => "Subcarrier";
        public static string Symbol => "Symbol";
        public static string TraceLabel => "Trace";
    }
}
