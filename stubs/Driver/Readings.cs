// Stand-in for what the analyser would measure: the readings file a stand-in session
// (NationalInstruments.RFmx.InstrMX.RFmxInstrMX.LoadReadings) answers result reads and trace
// fetches from. Nothing here is made up; a value not in the file is not there.
//
// Readings-file format (plain text, UTF-8):
//   - one reading per line:   selector | key = values
//   - '#' starts a comment (to the end of the line); blank lines are skipped.
//   - selector: the selector string the read or fetch receives, e.g. "result::r1/subblock0/carrier0";
//     it may be empty (then the line may also be written "key = values"). Matching is lenient:
//     parts are trimmed and compared case-insensitively in any order, a "signal::..." part is
//     ignored (readings apply to every signal of the session) and an empty "result::" part (the
//     default result) is the same as no result part.
//   - key: a numeric attribute id (decimal or 0x hex) for a scalar result, or a fetch name for a
//     trace: "<Measurement>.<fetch method name without Fetch>", plus "[index]" for a fetch taking an
//     index, plus ".<Output>" for a fetch returning several traces. Fetch names are matched
//     case-insensitively. The names are:
//       Acp.Spectrum, Acp.AbsolutePowersTrace[i], Chp.Spectrum, Obw.Spectrum,
//       Sem.Spectrum.Spectrum, Sem.Spectrum.CompositeMask,
//       Pvt.SignalPowerTrace.SignalPower, Pvt.SignalPowerTrace.AbsoluteLimit,
//       ModAcc.EvmPerSubcarrierTrace, ModAcc.MaximumEvmPerSubcarrierTrace, ModAcc.EvmPerSlotTrace,
//       ModAcc.MaximumEvmPerSlotTrace, ModAcc.MaximumFrequencyErrorPerSlotTrace,
//       ModAcc.EvmPerSymbolTrace, ModAcc.MaximumEvmPerSymbolTrace, ModAcc.EvmHighPerSymbolTrace,
//       ModAcc.EvmLowPerSymbolTrace, ModAcc.RmsMagnitudeErrorPerSymbolTrace,
//       ModAcc.MaximumMagnitudeErrorPerSymbolTrace, ModAcc.RmsPhaseErrorPerSymbolTrace,
//       ModAcc.MaximumPhaseErrorPerSymbolTrace,
//       ModAcc.SpectralFlatnessTrace.SpectralFlatness, ModAcc.SpectralFlatnessTrace.LowerMask,
//       ModAcc.SpectralFlatnessTrace.UpperMask,
//       ModAcc.InBandEmissionTrace.InBandEmission, ModAcc.InBandEmissionTrace.InBandEmissionMask,
//       ModAcc.SubblockInBandEmissionTrace,
//       ModAcc.PuschConstellationTrace.Data, ModAcc.PuschConstellationTrace.Dmrs,
//       ModAcc.NPuschConstellationTrace.Data, ModAcc.NPuschConstellationTrace.Dmrs,
//       ModAcc.PsschConstellationTrace.Data, ModAcc.PsschConstellationTrace.Dmrs,
//       ModAcc.SrsConstellation, ModAcc.CsrsConstellation, ModAcc.PdschQpskConstellation,
//       ModAcc.Pdsch16QamConstellation, ModAcc.Pdsch64QamConstellation,
//       ModAcc.Pdsch256QamConstellation, ModAcc.Pdsch1024QamConstellation,
//       ModAcc.DownlinkPbchConstellation, ModAcc.DownlinkPcfichConstellation,
//       ModAcc.DownlinkPdcchConstellation, ModAcc.DownlinkPhichConstellation,
//       ModAcc.SynchronizationSignalConstellation.Sss, ModAcc.SynchronizationSignalConstellation.Pss,
//       AutoLevel (scalar: the reference level AutoLevel reports).
//   - values:
//       scalar                       one value: a number, true/false, or text (the rest of the line)
//       spectrum / analog waveform   x0 dx : y1 y2 y3 ...   (x0 = start frequency / first x,
//                                    dx = increment; spectra in Hz, waveforms in the trace's x unit)
//       constellation                re,im re,im ...
//       subblock in-band emission    offset,emission,limit offset,emission,limit ...
//     Numbers use '.' as decimal point. A later line with the same selector and key replaces an
//     earlier one.
//
// Examples:
//   result::r1/subblock0/carrier0 | 0x00303004 = -12.5
//   result::r1/subblock0/carrier0 | Chp.Spectrum = 1.9e9 15000 : -80.1 -79.5 -60.2
//   result::r1/subblock0/carrier0 | ModAcc.PdschQpskConstellation = 0.707,0.707 -0.707,0.707
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace NationalInstruments.RFmx.InstrMX
{
    internal sealed class Readings
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public void Load(string path)
        {
            var lineNumber = 0;
            foreach (var rawLine in File.ReadAllLines(path))
            {
                ++lineNumber;
                var hash = rawLine.IndexOf('#');
                var line = (hash >= 0 ? rawLine.Substring(0, hash) : rawLine).Trim();
                if (line.Length == 0)
                    continue;

                var bar = line.IndexOf('|');
                var selector = bar >= 0 ? line.Substring(0, bar) : "";
                var rest = bar >= 0 ? line.Substring(bar + 1) : line;
                var equals = rest.IndexOf('=');
                if (equals < 0)
                    throw new FormatException($"{path}({lineNumber}): expected 'selector | key = values'.");
                var key = NormaliseKey(rest.Substring(0, equals));
                if (key.Length == 0)
                    throw new FormatException($"{path}({lineNumber}): missing key.");
                _values[Entry(selector, key)] = rest.Substring(equals + 1).Trim();
            }
        }

        public bool TryGet(string selectorString, string key, out string values)
        {
            return _values.TryGetValue(Entry(selectorString, NormaliseKey(key)), out values);
        }

        public bool TryGet(string selectorString, int attributeId, out string values)
        {
            return TryGet(selectorString, attributeId.ToString(CultureInfo.InvariantCulture), out values);
        }

        private static string Entry(string selectorString, string key)
        {
            return SelectorKey.Normalise(selectorString) + "|" + key;
        }

        /// <summary>Numeric ids become their decimal form; fetch names are lower-cased.</summary>
        private static string NormaliseKey(string key)
        {
            key = key.Trim();
            if (key.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                && int.TryParse(key.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var hexId))
                return hexId.ToString(CultureInfo.InvariantCulture);
            if (int.TryParse(key, NumberStyles.Integer, CultureInfo.InvariantCulture, out var id))
                return id.ToString(CultureInfo.InvariantCulture);
            return key.ToLowerInvariant();
        }

        public static bool TryParseDouble(string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>Parses "x0 dx : y1 y2 ...".</summary>
        public static bool TryParseWaveform(string text, out double x0, out double dx, out float[] ys)
        {
            x0 = 0;
            dx = 0;
            ys = new float[0];
            var colon = text.IndexOf(':');
            if (colon < 0)
                return false;
            var head = Split(text.Substring(0, colon), ' ');
            if (head.Length != 2 || !TryParseDouble(head[0], out x0) || !TryParseDouble(head[1], out dx))
                return false;
            var parsed = new List<float>();
            foreach (var token in Split(text.Substring(colon + 1), ' '))
            {
                if (!TryParseDouble(token, out var y))
                    return false;
                parsed.Add((float)y);
            }
            ys = parsed.ToArray();
            return true;
        }

        /// <summary>Parses space-separated tuples of <paramref name="width"/> comma-separated numbers.</summary>
        public static bool TryParseTuples(string text, int width, out double[][] tuples)
        {
            tuples = new double[0][];
            var parsed = new List<double[]>();
            foreach (var token in Split(text, ' '))
            {
                var parts = Split(token, ',');
                if (parts.Length != width)
                    return false;
                var tuple = new double[width];
                for (int i = 0; i < width; i++)
                {
                    if (!TryParseDouble(parts[i], out tuple[i]))
                        return false;
                }
                parsed.Add(tuple);
            }
            tuples = parsed.ToArray();
            return true;
        }

        private static string[] Split(string text, char separator)
        {
            return text.Split(new[] { separator, '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(part => part.Trim()).ToArray();
        }
    }

    /// <summary>
    /// Lenient selector-string keys shared by the attribute store and the readings: parts trimmed,
    /// lower-cased and sorted, the signal part and an empty result part dropped.
    /// </summary>
    internal static class SelectorKey
    {
        private const string SignalPrefix = "signal::";

        public static string Normalise(string selectorString)
        {
            var parts = (selectorString ?? "").Split('/')
                .Select(part => part.Trim().ToLowerInvariant())
                .Where(part => part.Length > 0 && part != "result::" && !part.StartsWith(SignalPrefix))
                .OrderBy(part => part, StringComparer.Ordinal);
            return string.Join("/", parts);
        }

        /// <summary>The name in the "signal::name" part, or "" when there is none.</summary>
        public static string SignalName(string selectorString)
        {
            var signalPart = (selectorString ?? "").Split('/')
                .Select(part => part.Trim())
                .FirstOrDefault(part => part.StartsWith(SignalPrefix, StringComparison.OrdinalIgnoreCase));
            return signalPart == null ? "" : signalPart.Substring(SignalPrefix.Length);
        }
    }
}
