/*
 * Diagnostic snapshot fields for one processing moment. Clone copies all five fields from source
 * into an existing destination; both must be non-null, and fields added by derived types are not
 * copied.
 */
using System;

namespace Braritro.Private7.Cloud.Abstractions.Models;

public class AlgoDiagnosticsBase
{
	public DateTime CurrentTime;
	public int ConnectorNo;
	public int QueueSize;
	public double TicksDelayMs;
	public DiagnosticsType Type;

	public static void Clone(AlgoDiagnosticsBase source, AlgoDiagnosticsBase destination)
	{
		destination.CurrentTime = source.CurrentTime;
		destination.ConnectorNo = source.ConnectorNo;
		destination.QueueSize = source.QueueSize;
		destination.TicksDelayMs = source.TicksDelayMs;
		destination.Type = source.Type;
	}
}
