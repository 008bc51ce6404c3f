/*
 * Builds a byte message by appending values in call order, and each Add returns the encoder for
 * chaining. Numbers use BitConverter's machine byte order, and VDecoder reads them back in the
 * same order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Yummy.Utils;
public class VEncoder
{
	private readonly List<byte> data = [];

	public void Reset()
	{
		data.Clear();
	}
	/// <summary>
	/// Null and empty strings both encode as length 1 followed by a single zero byte; the length
	/// includes that trailing zero.
	/// </summary>
	public VEncoder Add(string value)
	{
		if (string.IsNullOrEmpty(value))
			value = "";
		byte[] b = Encoding.UTF8.GetBytes(value);
		data.AddRange(BitConverter.GetBytes(b.Length + 1));
		data.AddRange(b);
		data.Add(0);
		return this;
	}

	public VEncoder Add(byte[] data)
	{
		// Null and empty arrays write a zero length, which decodes as an empty array.
		data ??= [];

		this.data.AddRange(BitConverter.GetBytes(data.Length));
		this.data.AddRange(data);


		return this;
	}

	public VEncoder Add(int value)
	{
		data.AddRange(BitConverter.GetBytes(value));
		return this;
	}
	public VEncoder Add(uint value)
	{
		data.AddRange(BitConverter.GetBytes(value));
		return this;
	}
	public VEncoder Add(ulong value)
	{
		data.AddRange(BitConverter.GetBytes(value));
		return this;
	}
	public VEncoder Add(long value)
	{
		data.AddRange(BitConverter.GetBytes(value));
		return this;
	}
	public VEncoder Add(double value)
	{
		data.AddRange(BitConverter.GetBytes(value));
		return this;
	}
	public VEncoder Add(byte value)
	{
		data.Add(value);
		return this;
	}
	/// <summary>
	/// Returns a new array, so the encoder can keep appending or be Reset afterwards.
	/// </summary>
	public byte[] ToArray()
	{
		return data.ToArray();
	}
}
