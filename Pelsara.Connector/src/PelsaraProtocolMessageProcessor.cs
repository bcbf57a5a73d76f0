/*
 * Converts messages to and from length-prefixed little-endian frames. Process writes the type and
 * each part through BinaryWriter and prefixes the result with a length that counts itself.
 * ReadMessageFromBuffer works on a caller-owned byte list that grows as data arrives: it returns
 * null until a whole frame is present, then removes exactly that frame from the front and parses
 * it. Parsing reads a fixed field sequence per message type; a compressed frame is inflated and
 * parsed again as a nested frame. Malformed lengths raise CorruptedMessageException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Ionic.Zlib;
using MahjongTaleLogic.Communication.Pelsara.Exceptions;

namespace Pelsara.Connector
{
    public class PelsaraProtocolMessageProcessor
    {
        /// <summary>
        /// Builds the frame in two passes because the length prefix is known only after the payload
        /// is written. Example: a Ping with two int parts gives a 12-byte payload (type plus 8),
        /// prefixed with 16, so 16 bytes in total.
        /// </summary>
        public byte[] Process(PelsaraProtocolMessage message)
        {
            byte[] payload;
            using (var payloadStream = new MemoryStream())
            {
                using (var payloadWriter = new BinaryWriter(payloadStream))
                {
                    // BinaryWriter writes little-endian, which the read and parse helpers below
                    // also assume.
                    payloadWriter.Write((int) message.Type);
                    foreach (var part in message.Parts)
                    {
                        switch (part.Type)
                        {
                            case PelsaraMessagePartType.Integer:
                                payloadWriter.Write((int) part.Value);
                                break;
                            // A string goes out as an int length that includes a trailing zero
                            // byte, then its UTF-8 bytes, then that zero; "ab" becomes 03 00 00 00
                            // 61 62 00.
                            case PelsaraMessagePartType.String:
                                var bytes = Encoding.UTF8.GetBytes((string) part.Value);
                                payloadWriter.Write(bytes.Length + 1);
                                payloadWriter.Write(bytes);
                                payloadWriter.Write((byte) 0);
                                break;
                            case PelsaraMessagePartType.UnsignedInteger:
                                payloadWriter.Write((uint) part.Value);
                                break;
                            case PelsaraMessagePartType.Short:
                                payloadWriter.Write((short) part.Value);
                                break;
                            case PelsaraMessagePartType.UnsignedShort:
                                payloadWriter.Write((ushort) part.Value);
                                break;
                            case PelsaraMessagePartType.UnsignedLong:
                                payloadWriter.Write((ulong) part.Value);
                                break;
                            // Reached only if a part carries a type value outside the enum.
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                    }

                    payload = payloadStream.ToArray();
                }
            }

            using (var socketStream = new MemoryStream())
            {
                using (var socketWriter = new BinaryWriter(socketStream))
                {
                    // The prefix counts its own four bytes, so a receiver can compare it directly
                    // with the number of buffered bytes.
                    socketWriter.Write(payload.Length + 4);
                    socketWriter.Write(payload);
                    return socketStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Waits for at least 8 bytes, the length and type fields of the smallest frame, then
        /// compares the declared length with what has arrived. A negative declared length passes
        /// this test and is rejected by the caller's check.
        /// </summary>
        private bool IsMessageReady(IList<byte> buffer)
        {
            if (buffer.Count < 8)
            {
                return false;
            }

            var messageLength = ReadIntFromBuffer(buffer, 0);
            return messageLength <= buffer.Count;
        }

        /// <summary>
        /// Assembles a little-endian int: bytes 10 00 00 00 give 16. The top byte shifted by 24
        /// reaches the sign bit, so lengths at or above 0x80000000 read as negative.
        /// </summary>
        private int ReadIntFromBuffer(IList<byte> buffer, int offset)
        {
            return buffer[offset]
                   | (buffer[offset + 1] << 8)
                   | (buffer[offset + 2] << 16)
                   | (buffer[offset + 3] << 24);
        }

        /// <summary>
        /// Returns null and leaves the buffer as is while the frame is incomplete; call again after
        /// appending bytes, and repeatedly, since one buffer may hold several frames.
        /// </summary>
        public PelsaraProtocolMessage ReadMessageFromBuffer(IList<byte> buffer)
        {
            if (!IsMessageReady(buffer)) return null;

            var messageLength = ReadIntFromBuffer(buffer, 0);
            // Anything below 8 cannot hold the length and type, including negative values from a
            // high top byte.
            if (messageLength < 8)
            {
                throw new CorruptedMessageException("Corrupted message received. Length < 8 bytes.");
            }

            // The copied frame keeps its length prefix, which ProcessPelsaraMessagePayload reads
            // again.
            var payload = buffer.Take(messageLength).ToArray();
            
            // Removing from the front keeps the next frame at index 0, where the following call
            // reads its length; bytes past this frame stay in the buffer.
            for (var i = 0; i < messageLength; i++) buffer.RemoveAt(0);

            return ProcessPelsaraMessagePayload(payload);
        }

        /// <summary>
        /// Parses one frame starting at its length field. Fields are positional with no tags, so
        /// each case reads them in the exact order the peer wrote them; bytes after the last field
        /// read are ignored.
        /// </summary>
        private PelsaraProtocolMessage ProcessPelsaraMessagePayload(byte[] payload)
        {
            var position = 0;
            var payloadLength = ParseBufferInt(payload, ref position);
            // The cast does not validate the int; values outside the enum fall to the default
            // case.
            var type = (PelsaraMessageType) ParseBufferInt(payload, ref position);

            var message = new PelsaraProtocolMessage {Type = type};

            switch (type)
            {
                // These types carry no fields here, so the message has an empty Parts list.
                case PelsaraMessageType.Connect:
                    break;
                case PelsaraMessageType.Accept:
                    break;
                case PelsaraMessageType.Session:
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.Integer, Value = ParseBufferInt(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.Integer, Value = ParseBufferInt(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.Integer, Value = ParseBufferInt(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.String, Value = ParseBufferString(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.String, Value = ParseBufferString(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.Integer, Value = ParseBufferInt(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.Integer, Value = ParseBufferInt(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.Integer, Value = ParseBufferInt(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.UnsignedInteger, Value = ParseBufferUnsignedInt(payload, ref position)});
                    break;
                case PelsaraMessageType.ConnectionAccept:
                    break;
                case PelsaraMessageType.RegistrationEnd:
                    break;
                case PelsaraMessageType.Ping:
                    break;
                case PelsaraMessageType.ConnectionRetry:
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.Integer, Value = ParseBufferInt(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.UnsignedInteger, Value = ParseBufferUnsignedInt(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.String, Value = ParseBufferString(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.Integer, Value = ParseBufferInt(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.String, Value = ParseBufferString(payload, ref position)});
                    break;
                case PelsaraMessageType.GameLogicMessage:
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.String, Value = ParseBufferString(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.String, Value = ParseBufferString(payload, ref position)});
                    break;
                // Both header ints are read to move position past them; the inflate input is every
                // byte after them.
                case PelsaraMessageType.CompressedMessage:
                    var uncompressedLength = ParseBufferInt(payload, ref position);
                    var compressedLength = ParseBufferInt(payload, ref position);
                    // The inflated data must itself be a whole frame, so it needs at least the
                    // 8-byte length and type header.
                    if (uncompressedLength < 8)
                    {
                        throw new CorruptedMessageException("Corrupted message received. Uncompressed length < 8 bytes.");
                    }

                    // The declared uncompressed length caps the inflated size; the result is
                    // parsed recursively from its own length field, so a compressed frame can wrap
                    // any supported type, another compressed one included.
                    var uncompressedPayload = UncompressPayload(payload.Skip(position).ToArray(), uncompressedLength);
                    return ProcessPelsaraMessagePayload(uncompressedPayload);
                // Same order BuildClientAccessMessage writes: two ints, two strings, two ints, the
                // packed IP as uint and the port as ushort.
                case PelsaraMessageType.Access:
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.Integer, Value = ParseBufferInt(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.Integer, Value = ParseBufferInt(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.String, Value = ParseBufferString(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.String, Value = ParseBufferString(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.Integer, Value = ParseBufferInt(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.Integer, Value = ParseBufferInt(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.UnsignedInteger, Value = ParseBufferUnsignedInt(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.UnsignedShort, Value = ParseBufferUnsignedShort(payload, ref position)});
                    break;
                case PelsaraMessageType.SetSocketInactivityTimeout:
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.UnsignedLong, Value = ParseBufferUnsignedLong(payload, ref position)});
                    break;
                case PelsaraMessageType.MessageDialog:
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.Integer, Value = ParseBufferInt(payload, ref position)});
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.String, Value = ParseBufferString(payload, ref position)});
                    break;
                case PelsaraMessageType.ConnectionClose:
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.String, Value = ParseBufferString(payload, ref position)});
                    break;
                case PelsaraMessageType.ConnectionReject:
                    message.Parts.Add(new PelsaraProtocolMessagePart
                        {Type = PelsaraMessagePartType.String, Value = ParseBufferString(payload, ref position)});
                    break;
                // Known codes with no parser here throw NotSupportedException, apart from the
                // ArgumentOutOfRangeException for codes outside the enum.
                case PelsaraMessageType.AcceptError:
                case PelsaraMessageType.Secret:
                case PelsaraMessageType.Disconnect:
                case PelsaraMessageType.GameDebugSetup:
                case PelsaraMessageType.GameDebugMessage:
                    throw new NotSupportedException();
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return message;
        }

        /// <summary>
        /// Inflates zlib data in 4096-byte chunks and throws as soon as the running total would
        /// pass maxLength. Example: with maxLength 5000, a first read of 4096 passes and a second
        /// of 1000 would reach 5096 and throw. Output shorter than maxLength is returned as is.
        /// </summary>
        private static byte[] UncompressPayload(byte[] compressed, int maxLength)
        {
            using (var input = new ZlibStream(new MemoryStream(compressed), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                var chunk = new byte[4096];
                int read;
                while ((read = input.Read(chunk, 0, chunk.Length)) > 0)
                {
                    if (output.Length + read > maxLength)
                    {
                        throw new CorruptedMessageException("Corrupted message received. Uncompressed data exceeds declared length.");
                    }

                    output.Write(chunk, 0, read);
                }

                return output.ToArray();
            }
        }

        /// <summary>
        /// Reads a little-endian int at position and advances it by 4, so successive calls walk the
        /// fields in order.
        /// </summary>
        private int ParseBufferInt(IList<byte> buffer, ref int position)
        {
            var value = ReadIntFromBuffer(buffer, position);
            position += 4;
            return value;
        }

        /// <summary>
        /// Same byte assembly as ReadIntFromBuffer, read as unsigned, so FF FF FF FF gives
        /// 4294967295 rather than -1.
        /// </summary>
        private uint ParseBufferUnsignedInt(IList<byte> buffer, ref int position)
        {
            var value = (uint) (buffer[position]
                                | (buffer[position + 1] << 8)
                                | (buffer[position + 2] << 16)
                                | (buffer[position + 3] << 24));
            position += 4;
            return value;
        }

        /// <summary>
        /// Each byte is widened to ulong before shifting; an int shifted by 32 or more uses the
        /// count modulo 32, so without the casts byte 4 would land back on bits 0 to 7.
        /// </summary>
        private ulong ParseBufferUnsignedLong(IList<byte> buffer, ref int position)
        {
            var value = (ulong) (buffer[position]
                                 | ((ulong) buffer[position + 1] << 8)
                                 | ((ulong) buffer[position + 2] << 16)
                                 | ((ulong) buffer[position + 3] << 24)
                                 | ((ulong) buffer[position + 4] << 32)
                                 | ((ulong) buffer[position + 5] << 40)
                                 | ((ulong) buffer[position + 6] << 48)
                                 | ((ulong) buffer[position + 7] << 56));
            position += 8;
            return value;
        }

        /// <summary>
        /// Two little-endian bytes, so 50 C3 gives 0xC350, which is 50000.
        /// </summary>
        private ushort ParseBufferUnsignedShort(IList<byte> buffer, ref int position)
        {
            var value = buffer[position]
                        | (buffer[position + 1] << 8);
            position += 2;
            return (ushort) value;
        }

        /// <summary>
        /// Reads the int length, requires it to be non-negative and to fit in the bytes left, then
        /// decodes that many UTF-8 bytes and advances past them.
        /// </summary>
        private string ParseBufferString(IList<byte> buffer, ref int position)
        {
            var stringLength = ParseBufferInt(buffer, ref position);
            if (stringLength < 0 || stringLength > buffer.Count - position)
            {
                throw new CorruptedMessageException("Corrupted message received. Invalid string length.");
            }

            // The length includes the terminating zero written by Process; TrimEnd drops it and
            // any further trailing zero characters. Example: 03 00 00 00 61 62 00 yields "ab" and
            // moves position by 7.
            var value = Encoding.UTF8.GetString(buffer.Skip(position).Take(stringLength).ToArray()).TrimEnd(new[] {char.MinValue});
            position += stringLength;
            return value;
        }
    }
}
