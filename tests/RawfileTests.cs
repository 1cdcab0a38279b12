/*
 * Checks IXRawfile5 calls against the sample JSON scans: names and controller choice, scan numbers
 * and times, headers, mass lists with cutoffs and averaging, trailer data and chromatograms. xUnit
 * builds a new instance per test, so each test reopens the file with fresh fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MSFileReaderLib;
using Xunit;

public class RawfileTests
{
    readonly IXRawfile5 raw = XRawfile.Create();
    string text, model;
    object list, flags;
    /// <summary>
    /// ReadsSpectra uses first 2 as the scan to search from and last 3 as a scan number and the end
    /// of the average range.
    /// </summary>
    int first = 2, last = 3, order, size;
    double start, end, low, high, tic, mass, top;

    public RawfileTests()
    {
        raw.Open("../../../../stubs/sample.json");
        raw.SetCurrentController(0, 1);
    }

    [Fact]
    public void OpensAFileOnItsMSController()
    {
        raw.GetInstName(ref text);
        raw.GetInstModel(ref model);
        Assert.Equal(("Sample MS", "S-1"), (text, model));
        Assert.Throws<ArgumentException>(() => raw.SetCurrentController(0, 2));
        raw.Close();
        Assert.Throws<FileNotFoundException>(() => raw.Open("none"));
    }

    [Fact]
    public void MapsScansToRetentionTimes()
    {
        raw.GetFirstSpectrumNumber(ref first);
        raw.GetLastSpectrumNumber(ref last);
        raw.RTFromScanNum(2, ref start);
        // 0.9 is 0.1 from scan 3 at 1 but 0.15 from scan 2 at 0.75.
        raw.ScanNumFromRT(0.9, ref size);
        Assert.Equal((1, 3, 0.75, 3), (first, last, start, size));
    }

    [Fact]
    public void DescribesAScan()
    {
        raw.GetFilterForScanNum(2, ref text);
        raw.GetScanHeaderInfoForScanNum(2, ref size, ref start, ref low, ref high, ref tic, ref mass, ref top,
            ref first, ref first, ref end);
        raw.GetMSOrderForScanNum(2, ref order);
        raw.GetPrecursorMassForScanNum(2, 2, ref end);
        Assert.Equal(("ITMS ms2", 2, 0.75, 150.0, 250.0, 120.0, 250.0, 90.0, 2, 300.0),
            (text, size, start, low, high, tic, mass, top, order, end));
    }

    [Fact]
    public void ReadsSpectra()
    {
        // The search moves from scan 2 to scan 3, the next FTMS scan; cutoff type 2 keeps peaks at
        // least 40 percent of 200, dropping the 70.
        raw.GetMassListFromScanNum(ref first, "FTMS", 2, 40, 0, 0, ref end, ref list, ref flags, ref size);
        Assert.Equal((3, 2), (first, size));
        Assert.Equal(new double[,] { { 300, 400 }, { 200, 100 } }, list);
        raw.GetLabelData(ref list, ref flags, ref last);
        Assert.Equal(new double[,] { { 200, 300, 400 }, { 70, 200, 100 } }, list);
        // first became 3 above, so it is reset to average scans 1 to 3.
        first = 1;
        raw.GetAverageMassList(ref first, ref last, ref size, ref size, ref size, ref size, "FTMS", 0, 0, 3, 0,
            ref end, ref list, ref flags, ref size);
        Assert.Equal(new double[,] { { 200, 300, 500 }, { 60, 300, 75 } }, list);
    }

    [Fact]
    public void ReadsTrailerExtra()
    {
        raw.GetTrailerExtraForScanNum(1, ref list, ref flags, ref size);
        Assert.Equal(new[] { "Charge:", "Time:" }, list);
        Assert.Equal(new[] { "0", "9" }, flags);
        raw.GetTrailerExtraValueForScanNum(2, "Charge:", ref list);
        // size still holds the label count of scan 1.
        Assert.Equal((2, "2"), (size, list));
        Assert.Throws<KeyNotFoundException>(() => raw.GetTrailerExtraValueForScanNum(2, "None:", ref list));
    }

    [Fact]
    public void ReadsChromatograms()
    {
        // start and end are 0, so no time limit applies; type 1 totals each scan.
        raw.GetChroData(1, 0, 0, "", "", "", 0, ref start, ref end, 0, 0, ref list, ref flags, ref size);
        Assert.Equal(new double[,] { { 0.5, 0.75, 1 }, { 600, 120, 370 } }, list);
        // Type 0 sums only peaks from 290 to 310 in FTMS scans, leaving out the ITMS scan at 0.75.
        raw.GetChroData(0, 0, 0, "FTMS", "290-310", "", 0, ref start, ref end, 0, 0, ref list, ref flags, ref size);
        Assert.Equal(new double[,] { { 0.5, 1 }, { 400, 200 } }, list);
    }
}
