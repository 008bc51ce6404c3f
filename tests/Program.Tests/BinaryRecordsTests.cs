/*
 * Tests that a record built by chained VEncoder.Add calls reads back through VDecoder in the same
 * order. They also check that a decoder which runs out of bytes keeps returning zero or null for
 * every later read until it is reset.
 */
using Yummy.Utils;

namespace Program.Tests;

public class BinaryRecordsTests
{
    [Fact]
    public void EveryValueTypeRoundTripsInOrder()
    {
        // Null and empty strings and byte arrays are written too, and the reads below show each
        // comes back empty rather than null.
        byte[] record = new VEncoder()
            .Add("héllo").Add(-42).Add(4000000000u).Add(-5000000000L).Add(18000000000000000000UL)
            .Add(3.25).Add((byte)200).Add(new byte[] { 1, 2, 3 }).Add((string)null).Add("")
            .Add(new byte[0]).Add((byte[])null).Add(9)
            .ToArray();

        var decoder = new VDecoder(record);
        Assert.Equal("héllo", decoder.ReadString());
        Assert.Equal(-42, decoder.ReadInt());
        Assert.Equal(4000000000u, decoder.ReadUInt());
        Assert.Equal(-5000000000L, decoder.ReadInt64());
        Assert.Equal(18000000000000000000UL, decoder.ReadUInt64());
        Assert.Equal(3.25, decoder.ReadDouble());
        Assert.Equal(200, decoder.ReadByte());
        Assert.Equal(new byte[] { 1, 2, 3 }, decoder.ReadData());
        Assert.Equal("", decoder.ReadString());
        Assert.Equal("", decoder.ReadString());
        Assert.Empty(decoder.ReadData());
        Assert.Empty(decoder.ReadData());
        Assert.Equal(9, decoder.ReadInt());
        // Every byte has been consumed, so a further read returns null instead of throwing.
        Assert.Null(decoder.ReadString());
    }

    [Fact]
    public void AReadPastTheEndFailsAndSoDoesEveryLaterRead()
    {
        var encoder = new VEncoder().Add(7).Add(8);
        byte[] record = encoder.ToArray();
        // Two ints take eight bytes, so each int is encoded in four.
        Assert.Equal(8, record.Length);

        var decoder = new VDecoder(record);
        Assert.Equal(7, decoder.ReadInt());
        // Only four bytes remain, too few for an Int64, and after this failure the next ReadInt
        // also returns 0 even though four bytes are still there.
        Assert.Equal(0, decoder.ReadInt64());
        Assert.Equal(0, decoder.ReadInt());
        Assert.Equal(0, decoder.ReadByte());
        Assert.Null(decoder.ReadData());
        Assert.Null(decoder.ReadString());

        // The second argument bounds the readable length, so only the first int is visible and
        // reading the second fails.
        decoder.Reset(record, 4);
        Assert.Equal(7, decoder.ReadInt());
        Assert.Equal(0, decoder.ReadInt());

        // Cutting the encoded string to six bytes makes ReadString return null, and the failed
        // state carries over to ReadByte.
        var truncated = new VEncoder().Add("abc").ToArray()[..6];
        decoder.Reset(truncated, truncated.Length);
        Assert.Null(decoder.ReadString());
        Assert.Equal(0, decoder.ReadByte());

        // Reset empties the encoder, and a decoder over a null buffer behaves as already
        // exhausted.
        encoder.Reset();
        Assert.Empty(encoder.ToArray());
        Assert.Null(new VDecoder(null).ReadString());
    }
}
