/*
 * Prints the instrument name and model of the file in args[0], then per scan its number, retention
 * time, filter, total ion current and base peak mass.
 */
using System;
using MSFileReaderLib;

IXRawfile5 raw = XRawfile.Create();
raw.Open(args[0]);
raw.SetCurrentController(0, 1);
string name = null, model = null, filter = null;
raw.GetInstName(ref name);
raw.GetInstModel(ref model);
Console.WriteLine($"{name} {model}");
int last = 0, count = 0;
double rt = 0, tic = 0, mass = 0, unused = 0;
raw.GetLastSpectrumNumber(ref last);
for (int n = 1; n <= last; n++)
{
    raw.GetFilterForScanNum(n, ref filter);
    // Unprinted outputs share count and unused, overwriting one another.
    raw.GetScanHeaderInfoForScanNum(n, ref count, ref rt, ref unused, ref unused, ref tic, ref mass, ref unused,
        ref count, ref count, ref unused);
    Console.WriteLine($"{n} {rt} {filter} {tic} {mass}");
}
raw.Close();
