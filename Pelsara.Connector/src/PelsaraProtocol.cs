/*
 * Builds typed outgoing messages from plain values and converts IPv4 addresses between dotted text
 * and a packed uint. Each Build method starts a PelsaraProtocolMessage with its type and chains
 * Write calls, so the call order is the field order on the wire once
 * PelsaraProtocolMessageProcessor.Process serializes it. Several positions are filled with the
 * zero constant. Accept, ConnectionAccept and RegistrationEnd carry no fields beyond their type.
 */
using System;
using System.Text.RegularExpressions;

namespace Pelsara.Connector
{
    public static class PelsaraProtocol
    {
        public const string PELSARA_PROTOCOL_NAME = "pelsara.playhub.example";

        private const int GAME_VERSION_NUMBER = 0x01000101;
        private const int UNUSED_INT_PLACEHOLDER = 0;

        /// <summary>
        /// The body is three ints (zero, the version constant, zero), so Process emits a 20-byte
        /// frame: 4 length, 4 type, 12 body.
        /// </summary>
        public static PelsaraProtocolMessage BuildInitConnectionMessage()
        {
            return new PelsaraProtocolMessage {Type = PelsaraMessageType.Connect}
                .Write(UNUSED_INT_PLACEHOLDER)
                .Write(GAME_VERSION_NUMBER)
                .Write(UNUSED_INT_PLACEHOLDER);
        }

        /// <summary>
        /// Field order matches the Access layout the processor parses on receipt. The IP is packed
        /// by EncodeIpAddress and the port is narrowed to a two-byte ushort, so only 0 to 65535
        /// fit.
        /// </summary>
        public static PelsaraProtocolMessage BuildClientAccessMessage(int userId, int gamestateId, string locationId, string sessionId, int groupId, string serverIp, int serverPort)
        {
            return new PelsaraProtocolMessage {Type = PelsaraMessageType.Access}
                .Write(userId)
                .Write(gamestateId)
                .Write(locationId)
                .Write(sessionId)
                .Write(groupId)
                .Write(UNUSED_INT_PLACEHOLDER)
                .Write(EncodeIpAddress(serverIp))
                .Write((ushort) serverPort);
        }

        public static PelsaraProtocolMessage BuildSessionMessage(int userId, int gamestateId, string locationId, string sessionId, int gameInstance, int groupId, int access, uint serverAddress)
        {
            return new PelsaraProtocolMessage {Type = PelsaraMessageType.Session}
                .Write(UNUSED_INT_PLACEHOLDER)
                .Write(userId)
                .Write(gamestateId)
                .Write(locationId)
                .Write(sessionId)
                .Write(UNUSED_INT_PLACEHOLDER)
                .Write(gameInstance)
                .Write(groupId)
                .Write(access)
                .Write(serverAddress);
        }

        public static PelsaraProtocolMessage BuildPingMessage()
        {
            return new PelsaraProtocolMessage {Type = PelsaraMessageType.Ping}
                .Write(UNUSED_INT_PLACEHOLDER)
                .Write(UNUSED_INT_PLACEHOLDER);
        }

        public static PelsaraProtocolMessage BuildGameLogicMessage(string messageId, string payload)
        {
            return new PelsaraProtocolMessage {Type = PelsaraMessageType.GameLogicMessage}
                .Write(messageId)
                .Write(payload);
        }

        public static PelsaraProtocolMessage BuildAcceptMessage()
        {
            return new PelsaraProtocolMessage {Type = PelsaraMessageType.Accept};
        }
        
        public static PelsaraProtocolMessage BuildConnectionAcceptMessage()
        {
            return new PelsaraProtocolMessage {Type = PelsaraMessageType.ConnectionAccept};
        }

        public static PelsaraProtocolMessage BuildRegistrationEndMessage()
        {
            return new PelsaraProtocolMessage {Type = PelsaraMessageType.RegistrationEnd};
        }

        /// <summary>
        /// Sends whole milliseconds as an eight-byte ulong; Convert.ToUInt64 rounds the double, so
        /// 1.5 seconds gives 1500, and an interval more than half a millisecond below zero throws
        /// OverflowException.
        /// </summary>
        public static PelsaraProtocolMessage BuildSetSocketTimeoutMessage(TimeSpan timeoutInterval)
        {
            return new PelsaraProtocolMessage {Type = PelsaraMessageType.SetSocketInactivityTimeout}
                .Write(Convert.ToUInt64(timeoutInterval.TotalMilliseconds));
        }

        /// <summary>
        /// Reverse of EncodeIpAddress: the lowest byte is printed first. For 0x0302010A, d is 10, c
        /// 1, b 2 and a 3, giving 10.1.2.3.
        /// </summary>
        public static string DecodeIpAddress(uint ip)
        {
            var a = (byte)((0xFF000000U & ip) >> 24);
            var b = (byte)((0xFF0000U & ip) >> 16);
            var c = (byte)((0xFF00U & ip) >> 8);
            var d = (byte)(0xFFU & ip);

            return $"{d}.{c}.{b}.{a}";
        }

        public static uint EncodeIpAddress(string ip)
        {
            // The pattern is unanchored, so the first four dotted numbers anywhere in the text are
            // used; text with no match yields 0.
            var address = Regex.Match(ip, @"(\d+)\.(\d+)\.(\d+)\.(\d+)");

            return address.Success
                ? (uint.Parse(address.Groups[4].Value) << 24) +
                  (uint.Parse(address.Groups[3].Value) << 16) +
                  (uint.Parse(address.Groups[2].Value) << 8) +
                   uint.Parse(address.Groups[1].Value)
                : 0;
        }
    }
}
