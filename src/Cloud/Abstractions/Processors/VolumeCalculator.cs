/*
 * Volume helpers: RoundVolume snaps a volume to the step grid and clamps it, and GetDynamicVolume
 * sizes a volume from equity and leverage.
 */
using System;

namespace Braritro.Private7.Cloud.Abstractions.Processors;

public class VolumeCalculator
{

	public static double RoundVolume(double volume, double vmin, double vmax, double vstep)
	{
		// Math.Round with no mode rounds midpoints to even. Volume 0.237 with step 0.01 gives 24
		// steps, that is 0.24.
		int count = (int)Math.Round(volume / vstep, 0);
		volume = vstep * count;
		if (volume < vmin)
			volume = vmin;
		// A vmax of zero or less means no upper limit. The cap is applied after the floor, so the
		// cap wins if vmin exceeds it.
		if (vmax > 0 && volume > vmax)
			volume = vmax;
		return volume;
	}

	public static double GetDynamicVolume(double equity, double price, double contractSize, double leverage)
	{
		if (price <= 0)
			return 0;
		if (contractSize <= 0)
			return 0;
		// For example, equity 1000, leverage 100, price 1.1 and contract size 100000 give 100000 /
		// 110000, about 0.91.
		return (equity * leverage) / (price * contractSize);
	}

}
