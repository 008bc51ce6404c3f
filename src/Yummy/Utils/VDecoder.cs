/*
 * Reads values in sequence from a byte buffer in the layout VEncoder writes: fixed-width numbers
 * in BitConverter byte order, and length-prefixed strings and byte arrays. A single cursor
 * advances with each read. Once a read would pass the end, the cursor jumps to the end, so that
 * read and every later one return null or 0.
 */
using System;
using System.Text;
namespace Yummy.Utils;

public class VDecoder
{
	private byte[] data;
	private int pos;
	private int dataSize;

	public VDecoder(byte[] data)
	{
		this.data = data;
		pos = 0;
		// A null buffer leaves dataSize at 0, so every read fails.
		if (data != null)
			dataSize = data.Length;
	}

	/// <summary>
	/// dataSize may be smaller than the array, so a reused buffer can hold a shorter message.
	/// </summary>
	public void Reset(byte[] data, int dataSize)
	{
		this.data = data;
		this.dataSize = dataSize;
		pos = 0;
	}

	public string ReadString()
	{
		int pos = ReadDataSrv(4);
		if (pos >= 0)
		{
			int ns = BitConverter.ToInt32(data, pos);
			int s = ReadDataSrv(ns);
			if (s >= 0)
				return Encoding.UTF8.GetString(data, s, ns - 1);
		}
		return null;
	}

	private int ReadDataSrv(int length)
	{
		int value = pos;
		if (length >= 0 && length <= dataSize - pos)
			pos += length;
		else
		{
			value = -1;
			pos = dataSize;
		}
		return value;
	}

	public byte[] ReadData()
	{
		int posTemp = ReadDataSrv(4);
		if (posTemp >= 0)
		{
			int ns = BitConverter.ToInt32(data, posTemp);
			int s = ReadDataSrv(ns);
			if (s >= 0)
			{
				byte[] d = new byte[ns];
				Array.Copy(data, s, d, 0, ns);
				return d;
			}
		}
		return null;
	}
	/// <summary>
	/// Returns 0 when the buffer is exhausted, which callers cannot tell apart from a stored 0.
	/// </summary>
	public long ReadInt64()
	{
		int posTemp = ReadDataSrv(8);
		if (posTemp >= 0)
			return BitConverter.ToInt64(data, posTemp);
		else
			return 0;
	}
	public ulong ReadUInt64()
	{
		int posTemp = ReadDataSrv(8);
		if (posTemp >= 0)
			return BitConverter.ToUInt64(data, posTemp);
		else
			return 0;
	}
	public double ReadDouble()
	{
		int posTemp = ReadDataSrv(8);
		if (posTemp >= 0)
			return BitConverter.ToDouble(data, posTemp);
		else
			return 0;
	}
	public uint ReadUInt()
	{
		int posTemp = ReadDataSrv(4);
		if (posTemp >= 0)
			return BitConverter.ToUInt32(data, posTemp);
		else
			return 0;
	}
	public int ReadInt()
	{
		int posTemp = ReadDataSrv(4);
		if (posTemp >= 0)
			return BitConverter.ToInt32(data, posTemp);
		else
			return 0;
	}
	public byte ReadByte()
	{
		int posTemp = ReadDataSrv(1);
		if (posTemp >= 0)
			return data[posTemp];
		else
			return 0;
	}

}
