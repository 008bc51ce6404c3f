/*
 * Holds two order-rate settings, a window in seconds and an order cap, both defaulting to 5; each
 * setter raises change notification only when the value differs.
 */
using System.ComponentModel.DataAnnotations;

namespace Braritro.Private7.Cloud.Abstractions.Models;

public class AbuseControlModel : BaseModel
{
	private int _WindowSeconds = 5;
	public int WindowSeconds
	{
		get
		{
			return this._WindowSeconds;
		}
		set
		{
			if (this._WindowSeconds != value)
			{
				this._WindowSeconds = value;
				OnPropertyChanged("WindowSeconds");
			}
		}
	}

	private int _MaximumOrders = 5;
	public int MaximumOrders
	{
		get
		{
			return this._MaximumOrders;
		}
		set
		{
			if (this._MaximumOrders != value)
			{
				this._MaximumOrders = value;
				OnPropertyChanged("MaximumOrders");
			}
		}
	}

	/// <summary>
	/// Copies through the setters, so notifications fire only for values that change.
	/// </summary>
	public void From(AbuseControlModel m)
	{
		WindowSeconds = m.WindowSeconds;
		MaximumOrders = m.MaximumOrders;
	}
}
