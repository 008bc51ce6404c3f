/*
 * Plain data carriers for quote ticks, order open, close and modify results, and log entries. Only
 * LogEventArgs is read-only after construction.
 */
using System;

namespace Braritro.Private7;

public class TickEventArgs : EventArgs
{
	public string Symbol { get; set; }
	public string SymbolId { get; set; }
	public string SubscriptionId { get; set; }
	/// <summary>
	/// Prices here are decimal, unlike the double prices of AlgoTickEvent.
	/// </summary>
	public decimal Bid { get; set; }
	public decimal Ask { get; set; }
	public decimal BidVolume { get; set; }
	public decimal AskVolume { get; set; }
	public string QuoteId { get; set; }
}

public class OrderOpenResult
{
	public string Id { get; set; }
	public decimal OpenPrice { get; set; }
	public TimeSpan ExecutionTime { get; set; }
	public string Error { get; set; }
}

public class OrderCloseResult
{
	public decimal ClosePrice { get; set; }
	public TimeSpan ExecutionTime { get; set; }
	public string Error { get; set; }
}

public class OrderModifyResult
{
	public TimeSpan ExecutionTime { get; set; }
	public string Error { get; set; }
}

public class LogEventArgs : EventArgs
{
	public LogEventType EventType { get; }
	public string Message { get; }
	public DateTime TimeUtc { get; }
	/// <summary>
	/// Stamps the current UTC time; the other constructor takes the timestamp from the caller.
	/// </summary>
	public LogEventArgs(LogEventType eventType, string message)
	{
		this.EventType = eventType;
		this.Message = message;
		this.TimeUtc = DateTime.UtcNow;
	}
	public LogEventArgs(LogEventType eventType, string message, DateTime timeUtc)
	{
		this.EventType = eventType;
		this.Message = message;
		this.TimeUtc = timeUtc;
	}
}
