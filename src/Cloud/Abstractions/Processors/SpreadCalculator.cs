/*
 * Checks a current and an average spread against optional maximum and minimum limits, each enabled
 * by its own flag; negative values fail whatever the flags are.
 */
namespace Braritro.Private7.Cloud.Abstractions.Processors;

public class SpreadCalculator
{
	public static bool IsSpreadOk(int spread, int avSpread,
		bool useMax, int maxSpread, bool useMaxAv, int maxAvSpread,
		bool useMin, int minSpread, bool useMinAv, int minAvSpread)
	{
		// For example, spread 12 with useMax and maxSpread 10 fails here before any other check.
		if (useMax && spread > maxSpread)
			return false;
		if (useMaxAv && avSpread > maxAvSpread)
			return false;

		if (spread < 0)
			return false;
		if (avSpread < 0)
			return false;

		if (useMin && spread < minSpread)
			return false;
		if (useMinAv && avSpread < minAvSpread)
			return false;

		return true;
	}

}
