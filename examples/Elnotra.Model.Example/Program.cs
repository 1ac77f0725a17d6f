using System;
using System.Collections.Generic;
using Elnotra.Model;

namespace Elnotra.Model.Example
{
    /// <summary>
    /// Reads a pump curve "N|Q,H|Q,H…" and a flow Q, prints H at Q, the GB/T 3216-2016 2B
    /// tolerance box around that duty point, and the settings read from App.config.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: Elnotra.Model.Example.exe \"N|Q,H|Q,H...\" Q");
                return 1;
            }
            FeatPointList curve = new FeatPointList(args[0]);
            double q = Convert.ToDouble(args[1]);
            List<double> hs = curve.GetInterPointY(q);
            if (hs == null || hs.Count == 0)
            {
                Console.WriteLine("Q is outside the curve");
                return 1;
            }
            Console.WriteLine("H: {0}", hs[0]);
            CrossPoint box = new CrossPoint(new FeatPoint(q, hs[0]), eToleranceGrade.GB3216_2016_2B);
            Console.WriteLine("Tolerance box (MinQ,MaxQ,MinH,MaxH): {0}", box.ToDsString());
            Console.WriteLine("DataFolder: {0}", ConfigParas.DataFolder);
            Console.WriteLine("ModelCache: {0}", ConfigParas.ModelCache);
            return 0;
        }
    }
}
