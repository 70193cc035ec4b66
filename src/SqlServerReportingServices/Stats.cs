/*
 * Keeps a running count, mean and population variance of samples without storing the samples.
 */
using System;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class Stats
	{
		public double N = 0;
		public double Mean = 0;
		public double Variance = 0;
		public double StdDev = 0;
		public void AddSample(double sample)
		{
			// N*(Variance+Mean^2) recovers the old sum of squares; samples 2 then 4 give varSum
			// 20, Mean 3 and Variance 20/2-9=1.
			double varSum = N * (Variance + Math.Pow(Mean, 2)) + Math.Pow(sample, 2);
			Mean = (N * Mean + sample) / (N + 1);
			Variance = varSum / (N + 1) - Math.Pow(Mean, 2);
			StdDev = Math.Sqrt(Variance);
			N++;
		}
	}
}
