/*
 * Checks the frame codec of PelsaraProtocolMessageProcessor: building frames, packing IPv4
 * addresses, reading back-to-back frames out of one byte buffer, and refusing corrupted frames.
 * Messages built by PelsaraProtocol are turned into bytes with Process and parsed again with
 * ReadMessageFromBuffer, which consumes complete frames from the front of a List<byte> and leaves
 * a trailing partial frame in place. CompressedFrame wraps an existing frame's bytes in a
 * zlib-compressed frame with a chosen declared uncompressed length, so the same helper yields both
 * valid and corrupted frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ionic.Zlib;
using MahjongTaleLogic.Communication.Pelsara.Exceptions;
using Pelsara.Connector;
using Xunit;

namespace MahjongTale.Tests.Connector
{
    public class ProtocolTests
    {
        /// <summary>
        /// One processor serves all tests in an instance; xUnit makes a new instance per test.
        /// </summary>
        private readonly PelsaraProtocolMessageProcessor _processor = new PelsaraProtocolMessageProcessor();

        // Header: length, type, uncompressed length, compressed length; the zlib data starts at byte 16.
        private static byte[] CompressedFrame(byte[] inner, int declaredLength)
        {
            // Compresses the whole inner frame, header included, so reading the outer frame yields
            // the inner message.
            var compressed = ZlibStream.CompressBuffer(inner);
            var frame = new List<byte>();
            // Four 32-bit header fields: 16 header bytes plus the compressed data gives the frame
            // length, then the type, then the declared inner length, then the compressed length.
            foreach (var value in new[] { 16 + compressed.Length, (int) PelsaraMessageType.CompressedMessage, declaredLength, compressed.Length })
            {
                // BitConverter writes in the machine's byte order, which on the usual
                // little-endian hosts matches the byte layout the frames in these tests use.
                frame.AddRange(BitConverter.GetBytes(value));
            }

            frame.AddRange(compressed);
            return frame.ToArray();
        }

        [Fact]
        public void BuildsFramesAndEncodesIpAddresses()
        {
            Assert.Equal(new byte[] { 20, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, 1, 0, 0, 0, 0 }, _processor.Process(PelsaraProtocol.BuildInitConnectionMessage()));

            var ip = PelsaraProtocol.EncodeIpAddress("127.0.0.1");
            // The first octet lands in the lowest byte: 127 becomes 0x7F at the bottom and the
            // final 1 becomes 0x01 at the top.
            Assert.Equal(0x0100007Fu, ip);
            Assert.Equal("127.0.0.1", PelsaraProtocol.DecodeIpAddress(ip));
            // A host name is not a dotted address and encodes as 0.
            Assert.Equal(0u, PelsaraProtocol.EncodeIpAddress("localhost"));
        }

        [Fact]
        public void ReadsSeveralFramesAndAPartialOneFromOneBuffer()
        {
            var access = _processor.Process(PelsaraProtocol.BuildClientAccessMessage(7, 8, "loc", "sess", 9, "127.0.0.1", 4000));
            var logic = _processor.Process(PelsaraProtocol.BuildGameLogicMessage("connection/reconnect/1", "{\"é\":1}"));
            var timeout = _processor.Process(PelsaraProtocol.BuildSetSocketTimeoutMessage(TimeSpan.FromSeconds(30)));
            // Access, compressed logic and timeout frames back to back, followed by the first 10
            // bytes of another logic frame, all in one buffer.
            var buffer = new List<byte>(access.Concat(CompressedFrame(logic, logic.Length)).Concat(timeout).Concat(logic.Take(10)));

            var read = _processor.ReadMessageFromBuffer(buffer);
            Assert.Equal(PelsaraMessageType.Access, read.Type);
            // The frame read back carries an extra 0 part after the group value 9 that the builder
            // call did not take, and the address appears in its packed form.
            Assert.Equal(new object[] { 7, 8, "loc", "sess", 9, 0, 0x0100007Fu, (ushort) 4000 }, read.Parts.Select(p => p.Value));
            read = _processor.ReadMessageFromBuffer(buffer);
            Assert.Equal(PelsaraMessageType.GameLogicMessage, read.Type);
            // The inner frame comes out of the compressed one intact, including the non-ASCII
            // character in the JSON.
            Assert.Equal(new object[] { "connection/reconnect/1", "{\"é\":1}" }, read.Parts.Select(p => p.Value));
            read = _processor.ReadMessageFromBuffer(buffer);
            Assert.Equal(PelsaraMessageType.SetSocketInactivityTimeout, read.Type);
            // The 30-second timeout travels as an unsigned 64-bit millisecond count.
            Assert.Equal(30000UL, read.Parts[0].Value);

            // With only a partial frame left, the reader returns null and leaves those 10 bytes in
            // the buffer for the next read.
            Assert.Null(_processor.ReadMessageFromBuffer(buffer));
            Assert.Equal(10, buffer.Count);
            buffer.AddRange(logic.Skip(10));
            // Once the rest of the frame is appended, it parses and the buffer is fully consumed.
            Assert.Equal(PelsaraMessageType.GameLogicMessage, _processor.ReadMessageFromBuffer(buffer).Type);
            Assert.Empty(buffer);

            // A session frame read and written again keeps its parts.
            var session = _processor.ReadMessageFromBuffer(new List<byte>(_processor.Process(PelsaraProtocol.BuildSessionMessage(7, 8, "loc", "sess", 1, 9, 2, 0x0100007Fu))));
            // Re-encoding a parsed message and parsing it again must give the same part values, so
            // reading and writing agree on every field.
            var again = _processor.ReadMessageFromBuffer(new List<byte>(_processor.Process(session)));
            Assert.Equal(session.Parts.Select(p => p.Value), again.Parts.Select(p => p.Value));
        }

        [Fact]
        public void RefusesCorruptedFrames()
        {
            var logic = _processor.Process(PelsaraProtocol.BuildGameLogicMessage("a/b/1", "{}"));
            // Every frame here must fail with CorruptedMessageException rather than return null or
            // a wrong message; the last two declare an uncompressed length that disagrees with the
            // real inner frame.
            var frames = new[]
            {
                new byte[] { 4, 0, 0, 0, 0x0F, 0, 0, 0 },
                new byte[] { 13, 0, 0, 0, 0x0F, 0, 0, 0, 0xE8, 0x03, 0, 0, (byte) 'a' },
                CompressedFrame(logic, 8),
                CompressedFrame(logic, 4)
            };

            foreach (var frame in frames)
            {
                Assert.Throws<CorruptedMessageException>(() => _processor.ReadMessageFromBuffer(new List<byte>(frame)));
            }
        }
    }
}
