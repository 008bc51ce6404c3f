/*
 * Divides a profit in points by a reference chosen in Prepare: the average slow spread, the slow
 * volatility, or, for any other mode, the slow spread.
 */
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Braritro.Private7.Cloud.Abstractions.Processors;

public class ProfitNormalizer
{
	private double normalizer;
	public void Prepare(ProfitNormalizationMode mode, double slowSpreadPt, double slowSpreadAvPt, double slowVolatilityPt)
	{
		if (mode == ProfitNormalizationMode.BySlowSpreadAv)
			this.normalizer = slowSpreadAvPt;
		else if (mode == ProfitNormalizationMode.BySlowVolatility)
			this.normalizer = slowVolatilityPt;
		else
			this.normalizer = slowSpreadPt;
	}

	/// <summary>
	/// Check this before Normalize. The divisor is 0 until Prepare runs, and double division by 0
	/// gives infinity or NaN rather than an exception.
	/// </summary>
	public bool CanNormalize() => normalizer > 0;
	public double Normalize(double profitPt) => profitPt / normalizer;

}
