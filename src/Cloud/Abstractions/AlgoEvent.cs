/*
 * Defines the event objects passed to algorithm code: an empty base type, a quote tick, a backtest
 * tick and empty marker events. A quote tick carries a connector number, bid, ask, creation time
 * and optional quote id. It is filled through Initialize overloads, which can be called again on
 * the same instance.
 */
using System;

namespace Braritro.Private7.Cloud.Abstractions;

public class AlgoEvent
{
}

public class AlgoTickEvent : AlgoEvent
{
	public int ConnectorNo;
	public double Bid;
	public double Ask;
	public DateTime CreationTime;
	public string QuoteId;

	public void Initialize(int connectorNo, double bid, double ask)
	{
		this.ConnectorNo = connectorNo;
		this.Bid = bid;
		this.Ask = ask;
		this.CreationTime = DateTime.UtcNow;
	}
	public void Initialize(int connectorNo, double bid, double ask, string quoteId)
	{
		this.ConnectorNo = connectorNo;
		this.Bid = bid;
		this.Ask = ask;
		this.CreationTime = DateTime.UtcNow;
		this.QuoteId = quoteId;
	}
	/// <summary>
	/// Takes the creation time from the caller; the other two overloads stamp DateTime.UtcNow.
	/// </summary>
	public void Initialize(int connectorNo, double bid, double ask, DateTime creationTime)
	{
		this.ConnectorNo = connectorNo;
		this.Bid = bid;
		this.Ask = ask;
		this.CreationTime = creationTime;
	}

	/// <summary>
	/// True only when both prices are positive and bid/ask lies strictly between 0.5 and 2. For
	/// example, bid 1.1000 and ask 1.1002 give about 0.9998 and pass, while bid 3 and ask 1 give 3
	/// and fail.
	/// </summary>
	public bool Valid()
	{
		if (Bid > 0 && Ask > 0)
		{
			double p = Bid / Ask;
			if (p < 2 && p > 0.5)
				return true;
		}
		return false;
	}
}
public class AlgoBacktestTickEvent : AlgoTickEvent
{
	public DateTime Time;
	public double TicksDelayMs;
	public int QueueSize;

	public AlgoBacktestTickEvent(int connectorNo, double bid, double ask, DateTime time, double ticksDelayMs, int queueSize)
	{
		// Uses the overload that stamps UtcNow, so CreationTime is the moment of construction
		// while Time holds the timestamp passed in.
		Initialize(connectorNo, bid, ask);
		this.Time = time;
		this.TicksDelayMs = ticksDelayMs;
		this.QueueSize = queueSize;
	}
}

public class AlgoBacktestExitAllEvent : AlgoEvent
{
}

public class AlgoCommandCompletedEvent : AlgoEvent
{
}

public class AlgoHeartBeatEvent : AlgoEvent
{
}
