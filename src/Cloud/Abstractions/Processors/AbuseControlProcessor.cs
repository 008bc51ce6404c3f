/*
 * Limits order rate with a sliding window: OrderSent queues each send time, and Tick drops entries
 * older than WindowSeconds and then sets TradingAllowed. The settings are copied at construction,
 * so later edits to the passed model have no effect.
 */
using System;
using System.Collections.Generic;
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Braritro.Private7.Cloud.Abstractions.Processors;

public class AbuseControlProcessor
{
	private readonly AbuseControlModel model = new AbuseControlModel();
	private readonly Queue<DateTime> orders = new Queue<DateTime>();

	public bool TradingAllowed { get; private set; } = true;
	public AbuseControlProcessor(AbuseControlModel model)
	{
		this.model.From(model);
	}

	public void Tick(DateTime time)
	{
		while (orders.Count > 0)
		{
			// An age of exactly WindowSeconds still counts. With a window of 5 and a cap of 5,
			// sends at 0 to 5 s checked at 5.5 s leave five entries, and five is still allowed.
			if ((time - orders.Peek()).TotalSeconds <= model.WindowSeconds)
				break;
			orders.Dequeue();
		}
		TradingAllowed = orders.Count <= model.MaximumOrders;
	}
	public void OrderSent(DateTime time)
	{
		orders.Enqueue(time);
	}
}
