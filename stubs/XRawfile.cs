// Stand-in for the Windows COM component behind IXRawfile5: reads a JSON file of scans.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace MSFileReaderLib;

public class Scan
{
    public double RT, Precursor;
    public string Filter;
    public int Profile, MSOrder, Activation, Analyzer, MSX;
    public double[][] Peaks;
    public Dictionary<string, string> Trailer;
}

public class RawFile
{
    public string InstName, InstModel;
    public List<Scan> Scans;
}

public class XRawfile : DispatchProxy
{
    RawFile file;

    public static IXRawfile5 Create() => Create<IXRawfile5, XRawfile>();

    Scan S(object nScanNumber) => file.Scans[(int)nScanNumber - 1];

    static double[,] Rows(IList<double[]> peaks)
    {
        var rows = new double[2, peaks.Count];
        for (int i = 0; i < rows.Length; i++)
        {
            rows[i % 2, i / 2] = peaks[i / 2][i % 2];
        }
        return rows;
    }

    // args[i..i + 2]: cutoff type, value, peak count; args[i + 5], args[i + 7]: mass list, size.
    static void Cut(IEnumerable<double[]> peaks, object[] args, int i)
    {
        int type = (int)args[i], value = (int)args[i + 1], count = (int)args[i + 2];
        double min = type == 1 ? value : type == 2 ? peaks.Max(p => p[1]) * value / 100 : 0;
        var kept = peaks.Where(p => p[1] >= min).OrderByDescending(p => p[1]).Take(count > 0 ? count : peaks.Count());
        (args[i + 5], args[i + 7]) = (Rows(kept.OrderBy(p => p[0]).ToList()), kept.Count());
    }

    protected override object Invoke(MethodInfo targetMethod, object[] args)
    {
        var scans = file?.Scans;
        switch (targetMethod.Name)
        {
            case "Open":
                // Reads the path as JSON holding instrument name, model and a scan list, where the
                // COM reader opens an instrument raw file.
                file = JsonSerializer.Deserialize<RawFile>(File.ReadAllText((string)args[0]),
                    new JsonSerializerOptions { IncludeFields = true });
                return null;
            case "Close":
                file = null;
                return null;
            case "SetCurrentController":
                // Any controller other than MS number 1 throws here, while the COM reader can also
                // select other controller types and numbers.
                return (int)args[0] == 0 && (int)args[1] == 1 ? null : throw new ArgumentException("Only MS controller 1.");
            case "GetScanHeaderInfoForScanNum":
                var peaks = S(args[0]).Peaks;
                var top = peaks.MaxBy(p => p[1]);
                (args[1], args[2], args[3], args[4], args[5], args[6], args[7]) =
                    (peaks.Length, S(args[0]).RT, peaks[0][0], peaks[^1][0], peaks.Sum(p => p[1]), top[0], top[1]);
                return null;
            case "GetMassListFromScanNum":
                args[0] = scans.FindIndex((int)args[0] - 1, s => s.Filter.Contains((string)args[1])) + 1;
                Cut(S(args[0]).Peaks, args, 2);
                return null;
            case "GetLabelData":
                args[0] = Rows(S(args[2]).Peaks);
                return null;
            case "GetAverageMassList":
                var chosen = scans.GetRange((int)args[0] - 1, (int)args[1] - (int)args[0] + 1)
                    .Where(s => s.Filter.Contains((string)args[6])).ToList();
                Cut(chosen.SelectMany(s => s.Peaks).GroupBy(p => p[0])
                    .Select(g => new[] { g.Key, g.Sum(p => p[1]) / chosen.Count }), args, 7);
                return null;
            case "GetTrailerExtraForScanNum":
                var trailer = S(args[0]).Trailer;
                (args[1], args[2], args[3]) = (trailer.Keys.ToArray(), trailer.Values.ToArray(), trailer.Count);
                return null;
            case "GetChroData":
                var ranges = ((string)args[4]).Split(',').Select(r => r.Split('-').Select(double.Parse).ToArray());
                var points = scans.Where(s => s.Filter.Contains((string)args[3]) && s.RT >= (double)args[7]
                    && ((double)args[8] == 0 || s.RT <= (double)args[8])).Select(s => new[] { s.RT, (int)args[0] == 2
                    ? s.Peaks.Max(p => p[1]) : s.Peaks.Where(p => (int)args[0] == 1 || ranges.Any(r => p[0] >= r[0] && p[0] <= r[1]))
                    .Sum(p => p[1]) }).ToList();
                (args[11], args[13]) = (Rows(points), points.Count);
                return null;
        }
        args[^1] = targetMethod.Name switch
        {
            "GetInstName" => file.InstName,
            "GetInstModel" => file.InstModel,
            "GetFirstSpectrumNumber" => Math.Min(scans.Count, 1),
            "GetLastSpectrumNumber" => scans.Count,
            "ScanNumFromRT" => scans.IndexOf(scans.MinBy(s => Math.Abs(s.RT - (double)args[0]))) + 1,
            "GetTrailerExtraValueForScanNum" => S(args[0]).Trailer[(string)args[1]],
            _ => typeof(Scan).GetFields().First(f => targetMethod.Name.Contains(f.Name)).GetValue(S(args[0])),
        };
        return null;
    }
}
