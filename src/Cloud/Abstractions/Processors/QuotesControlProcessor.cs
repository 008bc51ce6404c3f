/*
 * Gates trading on quote flow across a fixed set of connectors. Process records each connector's
 * latest quote time and uses the incoming time as now to switch between paused and flowing.
 * Trading is allowed only while flowing, once NoTradePeriodAfterPauseSec has passed since the last
 * switch.
 */
using System;
using System.Linq;
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Braritro.Private7.Cloud.Abstractions.Processors;

public class QuotesControlProcessor
{
	private enum Mode
	{
		Pause = 0,
		QuotesAreGoing = 1,
	}

	private Mode mode;
	private DateTime lastModeSwitchTime = DateTime.MinValue;

	private readonly QuotesControlModel model = new QuotesControlModel();
	public bool TradingAllowed { get; private set; }

	private readonly int[] connectorNumbers;
	private readonly DateTime[] times;

	public QuotesControlProcessor(QuotesControlModel model, int[] connectorNumbers)
	{
		this.model.From(model);
		this.connectorNumbers = connectorNumbers.ToArray();

		// Indexed directly by connector number, so Process accepts only numbers from 0 up to the
		// largest one given. Max throws on an empty array.
		times = new DateTime[connectorNumbers.Max() + 1];

		// MinValue makes a connector with no quote yet count as quiet, so the state stays paused
		// until every listed connector has quoted.
		for (int i = 0; i < times.Length; i++)
			times[i] = DateTime.MinValue;
	}
	public void Process(int connectorNo, DateTime time)
	{
		times[connectorNo] = time;

		bool anyConnectorQuiet = false;
		for (int i = 0; i < connectorNumbers.Length; i++)
		{
			if ((time - times[connectorNumbers[i]]).TotalSeconds >= model.MaximumPausePeriodSec)
			{
				anyConnectorQuiet = true;
				break;
			}
		}

		if (mode == Mode.Pause)
		{
			if (!anyConnectorQuiet)
			{
				mode = Mode.QuotesAreGoing;
				lastModeSwitchTime = time;
			}
		}
		else
		{
			if (anyConnectorQuiet)
			{
				mode = Mode.Pause;
				lastModeSwitchTime = time;
			}
		}

		if (mode == Mode.Pause)
		{
			TradingAllowed = false;
		}
		else
		{
			// With a 10 s pause limit and a 30 s no-trade period, a flip to flowing at 100 s opens
			// trading at 130 s, unless some connector goes 10 s without a quote first.
			TradingAllowed = (time - lastModeSwitchTime).TotalSeconds >= model.NoTradePeriodAfterPauseSec;
		}
	}
}
