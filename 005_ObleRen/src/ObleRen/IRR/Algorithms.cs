using System;
using System.Collections.Generic;

namespace ObleRen.IRR
{
    /// <summary>
    /// Solves for rates of return over dated cash flows.
    /// </summary>
    public class Algorithms
    {
        /// <summary>
        /// The annual rate at which the cash flows' net present value is zero, each flow discounted
        /// by (1 + rate)^(days since the earliest flow / 365). The rate is bracketed between -99%
        /// and a bound doubled until the value changes sign, then halved in turn until the value or
        /// the bracket is within tolerance; past maxIterations the best rate so far is returned as
        /// NoSolutionWithinTolerance.
        /// </summary>
        public AlgorithmResult<ApproximateResultKind, double> CalculateXIRR(List<CashFlow> cashFlows, double tolerance, int maxIterations)
        {
            DateTime start = DateTime.MaxValue;
            foreach (CashFlow cf in cashFlows)
                if (cf.Date < start)
                    start = cf.Date;

            double low = -0.99;
            double high = 1.0;
            double npvLow = NetPresentValue(cashFlows, start, low);
            double npvHigh = NetPresentValue(cashFlows, start, high);
            int iteration = 0;
            while (Math.Sign(npvLow) == Math.Sign(npvHigh) && iteration < maxIterations)
            {
                high *= 2;
                npvHigh = NetPresentValue(cashFlows, start, high);
                iteration++;
            }
            if (Math.Sign(npvLow) == Math.Sign(npvHigh))
                return new AlgorithmResult<ApproximateResultKind, double>(ApproximateResultKind.NoSolutionWithinTolerance, double.NaN);

            double mid = (low + high) / 2;
            for (iteration = 0; iteration < maxIterations; iteration++)
            {
                mid = (low + high) / 2;
                double npvMid = NetPresentValue(cashFlows, start, mid);
                if (npvMid == 0)
                    return new AlgorithmResult<ApproximateResultKind, double>(ApproximateResultKind.ExactSolution, mid);
                if (Math.Abs(npvMid) < tolerance || (high - low) / 2 < tolerance)
                    return new AlgorithmResult<ApproximateResultKind, double>(ApproximateResultKind.ApproximateSolution, mid);
                if (Math.Sign(npvMid) == Math.Sign(npvLow))
                {
                    low = mid;
                    npvLow = npvMid;
                }
                else
                    high = mid;
            }
            return new AlgorithmResult<ApproximateResultKind, double>(ApproximateResultKind.NoSolutionWithinTolerance, mid);
        }

        static double NetPresentValue(List<CashFlow> cashFlows, DateTime start, double rate)
        {
            double total = 0;
            foreach (CashFlow cf in cashFlows)
                total += (double)cf.Amount / Math.Pow(1 + rate, (cf.Date - start).TotalDays / 365.0);
            return total;
        }
    }
}
