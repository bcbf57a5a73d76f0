/*
 * Contract for a connection that reports its state and id, sends messages with optional
 * confirmation and a response callback, and disconnects.
 */
using System;
using MahjongTaleLogic.Communication.Pelsara;

namespace Mahjong.Shared
{
	public interface IConnectionManager
	{
		bool IsConnected { get; }
		int ConnectionId { get; }

        /// <summary>
        /// Both optional parameters have defaults, so a plain call sends without confirmation and
        /// without a callback.
        /// </summary>
        void SendMessage(IPelsaraMessage message, bool requireConfirmation = false, Action<IPelsaraMessage> responseCallback = null);
		void Disconnect();
    }
}
