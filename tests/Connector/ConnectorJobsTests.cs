/*
 * Drives a PelsaraConnector on a StandardThreadedIntegration against a local GameServer over
 * loopback, and checks the handshake, logic messages in both directions, server-ordered closes and
 * redirects, and reconnection. Each test builds a Rig that starts the server on two free ports,
 * wires every connector event into concurrent queues, and tears all of it down on dispose. The
 * server is steered with text commands through Server.Execute, and outcomes are read back from the
 * server's log lines and from the recorded events. Connector work runs on the integration's own
 * threads, so every assertion on async effects goes through Rig.WaitFor, which polls until a
 * deadline.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using MahjongTaleLogic.Communication.Messages.Gamestate.Connection;
using MahjongTaleLogic.Communication.Pelsara;
using Pelsara.Connector;
using Pelsara.StandIn;
using Xunit;

namespace MahjongTale.Tests.Connector
{
    // PelsaraConnector with StandardThreadedIntegration against the stand-in game server on loopback.
    public class ConnectorJobsTests
    {
        /// <summary>
        /// Message ids used in several tests: one for a message the client sends, one for a message
        /// the server pushes.
        /// </summary>
        private const string Nickname = "player/set_nickname/1";
        private const string ServerTime = "connection/synchronize_time/1";

        [Fact]
        public void ConnectsAndShakesHands()
        {
            using (var rig = new Rig())
            {
                rig.Connect();

                // Status changes are recorded as "Old>New", followed by a separate "Connected"
                // entry from the Connected event, so this pins both the order of transitions and
                // that Connected fires after the status reaches Connected.
                Assert.Equal(new[] {"Closed>Connecting", "Connecting>Connected", "Connected"}, rig.Events.ToArray());
                Assert.True(rig.Connector.IsConnected);
                // The Access line carries the arguments passed to Connect in Rig.Connect (user 7,
                // gamestate 7, group 1, "session-7"), and the count of exactly 1 shows the
                // handshake is sent once per connection.
                Assert.Equal(1, rig.Logged($"[{rig.Server.Port}] <- Access user 7 gamestate 7 location '' session 'session-7' group 1"));
                rig.WaitForLog("<- SetSocketInactivityTimeout 10000 ms");
            }
        }

        [Fact]
        public void CarriesLogicMessagesBothWays()
        {
            using (var rig = new Rig())
            {
                rig.Connect();

                rig.Connector.SendMessage(Nickname, "{\"Nickname\":\"Ann\"}");
                // The server log line echoes the message id and the payload unchanged, so this
                // checks that the client sends the JSON text as given.
                rig.WaitForLog("<- GameLogicMessage player/set_nickname/1 {\"Nickname\":\"Ann\"}");

                // Plain, compressed and enveloped from the server; the envelope is acknowledged, and the same one again is skipped
                // (the plain message after it arrives only once the repeat has been handled).
                Assert.Equal("pushed to 1 client(s)", rig.Server.Execute("send " + ServerTime + " {\"ServerTimeTicks\":1}"));
                rig.Server.Execute("compressed " + ServerTime + " {\"ServerTimeTicks\":2}");
                rig.Server.Execute("envelope " + ServerTime + " {\"ServerTimeTicks\":3}");
                // Only the enveloped message asks for an acknowledgment, so the first ack in the
                // log belongs to the third server message.
                rig.WaitForLog("<- GameLogicMessage envelope_ack/1");
                // Replays the last envelope; the connector must skip it, which the ordered payload
                // check below shows.
                rig.Server.Execute("again");
                rig.Server.Execute("send " + ServerTime + " {\"ServerTimeTicks\":4}");
                // Waiting for the fourth message, which the server sends after the repeat,
                // guarantees the repeat has already been handled before the list is inspected.
                rig.WaitFor(() => rig.Received.Count(m => m.MessageId == ServerTime) >= 4, "four server messages");
                // Exactly ticks 1, 2, 3, 4 in order: any delivery of the repeated envelope would
                // add a second tick 3.
                Assert.Equal(new[] {1, 2, 3, 4}.Select(t => "{\"ServerTimeTicks\":" + t + "}"),
                    rig.Received.Where(m => m.MessageId == ServerTime).Select(m => m.Payload));
                // Still one ack after the repeat, so the skipped envelope is not acknowledged a
                // second time.
                Assert.Equal(1, rig.Logged("<- GameLogicMessage envelope_ack/1"));

                // An envelope that requires acknowledgment is resent (same envelope) until the server acknowledges it.
                rig.Server.Execute("ack off");
                // The third argument marks the message as needing acknowledgment; with acks off on
                // the server, the connector keeps resending it.
                rig.Connector.SendMessage("content/translations_update_request/1", "{\"Language\":\"en\"}", true);
                // Resends of the same envelope show up in the server log with "(again):" before
                // the message id.
                rig.WaitFor(() => rig.Logged("(again): content/translations_update_request/1") >= 1, "a resent envelope");
                rig.Server.Execute("ack on");
                // A second resend once acks are back on is the one the server acknowledges, which
                // should end the resending.
                rig.WaitFor(() => rig.Logged("(again): content/translations_update_request/1") >= 2, "an acknowledged resend");
                // Snapshot of how many copies reached the server before checking that sending has
                // stopped.
                var copies = rig.Logged("content/translations_update_request/1 {\"Language\":\"en\"}");
                Thread.Sleep(2500); // the resending loop ticks each second: two more ticks send nothing more (one may have been in flight)
                // Allows one extra copy for a resend already on the wire when the ack arrived.
                Assert.InRange(rig.Logged("content/translations_update_request/1 {\"Language\":\"en\"}"), copies, copies + 1);

                // A response handler gets the server's reply whose InResponseTo names the request; the rest come as logic messages.
                IPelsaraMessage response = null;
                // The handler passed as the last argument gets the reply to this request instead
                // of the LogicMessageReceived event.
                rig.Connector.SendMessage("connection/init_connection/1", "{\"AffiliateId\":3}", false, m => response = m);
                rig.WaitFor(() => response != null, "the response");
                // The reply arrives deserialized into its message type, not as raw text.
                Assert.IsType<InitializationStartedMessage>(response);
                rig.WaitFor(() => rig.Received.Any(m => m.MessageId == "connection/initialization_completed/1"), "initialization completed");
                // The reply consumed by the handler never reaches LogicMessageReceived, while the
                // later initialization_completed does.
                Assert.DoesNotContain(rig.Received, m => m.MessageId == "connection/initialization_started/1");

                // An inline handler nothing else holds still gets its reply when a collection runs before it arrives.
                var replies = new ConcurrentQueue<IPelsaraMessage>();
                rig.Server.Execute("ack off");
                // The handler delegate is created inside a separate non-inlined method, so no
                // local variable of this test method holds it while the collection below runs.
                SendAwaitingReply(rig.Connector, replies);
                rig.WaitForLog(": player/set_nickname/1 {\"Nickname\":\"Di\"}");
                // Collecting and running finalizers before the reply exists would drop the handler
                // if the connector held it only weakly; the reply reaching the queue shows it is
                // kept reachable until it fires.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // Makes the server answer the pending request, which the connector routes to the
                // inline handler.
                rig.Server.Execute("reply connection/initialization_started/1");
                rig.Server.Execute("ack on");
                rig.WaitFor(() => replies.Count == 1, "the reply to an inline handler");
            }
        }

        [Fact]
        public void EndsWhereTheServerSaysFollowsRedirectsAndDisconnects()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                // The server rejects the session with the text after the command, which becomes
                // the Closed event's Reason.
                rig.Server.Execute("reject Banned for cheating");
                Assert.Equal("Banned for cheating", rig.WaitForClosed().Reason);
                Assert.False(rig.Connector.IsConnected);

                rig.Connect();
                // An Information dialog leaves the connection open; only the Error,EndConnection
                // dialog on the next line closes it.
                rig.Server.Execute("dialog Information Hello");
                rig.Server.Execute("dialog Error,EndConnection Server maintenance");
                Assert.Equal("Server maintenance", rig.WaitForClosed().Reason);

                rig.Connect();
                rig.Server.Execute("close Bye");
                Assert.Equal("Bye", rig.WaitForClosed().Reason);

                rig.Connect();
                rig.Server.Execute("retry");
                // Five Connected events in all: four from the Connect calls in this test, plus one
                // after the redirect.
                rig.WaitFor(() => rig.Events.Count(e => e == "Connected") == 5, "connected after the redirect");
                // A redirect moves through Redirecting straight back to Connected without any
                // Closed transition.
                Assert.Equal(new[] {"Connected>Redirecting", "Redirecting>Connected", "Connected"}, rig.Events.Skip(rig.Events.Count - 3));
                rig.Connector.SendMessage(Nickname, "{\"Nickname\":\"Bo\"}");
                // The message lands on the server's second port, so after the redirect the client
                // is talking to the other listener.
                rig.WaitForLog($"[{rig.Server.SecondPort}] <- GameLogicMessage player/set_nickname/1");

                rig.Connector.Disconnect("leaving");
                var closed = rig.WaitForClosed();
                // A client-side Disconnect closes with exit code 1000 and the reason given to it.
                Assert.Equal(1000, closed.ExitCode);
                Assert.Equal("leaving", closed.Reason);
                rig.WaitForLog($"[{rig.Server.SecondPort}] client gone");
                // Four closes: reject, dialog, close and Disconnect; the redirect adds none.
                Assert.Equal(4, rig.Closes.Count);
            }
        }

        [Fact]
        public void ReconnectsAfterADroppedSocketOrGivesUp()
        {
            using (var rig = new Rig())
            {
                // Short retry interval and a generous attempt count so the first drop is ridden
                // out before the test's deadline.
                rig.Connector.ReconnectInterval = TimeSpan.FromMilliseconds(400);
                rig.Connector.ReconnectAttempts = 10;
                rig.Connect();

                // The server drops the client's socket for a while; the number after "drop" sets
                // how long.
                rig.Server.Execute("drop 1.5");
                rig.WaitFor(() => rig.Events.Contains("Reconnected"), "reconnected");
                var events = rig.Events.ToList();
                Assert.True(events.IndexOf("Reconnecting") < events.IndexOf("Reconnected"));
                // The drop is detected while the connector is testing the connection, which then
                // moves it into Reconnecting.
                Assert.Contains("TestingConnection>Reconnecting", events);
                Assert.True(rig.Connector.IsConnected);
                rig.Connector.SendMessage(Nickname, "{\"Nickname\":\"Cy\"}");
                rig.WaitForLog("<- GameLogicMessage player/set_nickname/1 {\"Nickname\":\"Cy\"}");

                // With only two attempts, the longer drop below outlasts the retries and the
                // connector gives up.
                rig.Connector.ReconnectAttempts = 2;
                rig.Server.Execute("drop 60");
                var closed = rig.WaitForClosed();
                // Giving up closes the connector with the reason "Reconnect failed" and leaves its
                // status at Closed.
                Assert.Equal("Reconnect failed", closed.Reason);
                Assert.Equal(PelsaraConnectionStatus.Closed, rig.Connector.ConnectionStatus);
            }

            // With connection testing off, a socket the server has been silent on for the inactivity timeout is closed and opened again.
            using (var rig = new Rig())
            {
                // With connection testing off, only the one-second inactivity timeout can notice
                // that the server has gone quiet.
                rig.Connector.EnableConnectionTesting = false;
                rig.Connector.InactivityTimeout = TimeSpan.FromSeconds(1);
                rig.Connect();
                rig.WaitFor(() => rig.Events.Contains("Reconnected"), "reconnected after closing the stale socket");
            }
        }

        /// <summary>
        /// NoInlining keeps the delegate's creation in this method's frame, so once it returns,
        /// only the connector holds the handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SendAwaitingReply(PelsaraConnector connector, ConcurrentQueue<IPelsaraMessage> replies)
        {
            connector.SendMessage(Nickname, "{\"Nickname\":\"Di\"}", false, replies.Enqueue);
        }

        /// <summary>
        /// One connector, integration and server per test, plus thread-safe logs of everything the
        /// connector reports. The tests read these queues while integration threads write to them.
        /// </summary>
        private sealed class Rig : IDisposable
        {
            /// <summary>
            /// Lines written by the server; Logged and WaitForLog search them by substring.
            /// </summary>
            public readonly ConcurrentQueue<string> ServerLog = new ConcurrentQueue<string>();
            /// <summary>
            /// Status changes as "Old&gt;New", plus "Connected", "Reconnecting" and "Reconnected"
            /// markers, in the order the events fired.
            /// </summary>
            public readonly ConcurrentQueue<string> Events = new ConcurrentQueue<string>();
            public readonly ConcurrentQueue<LogicMessageReceivedEventArgs> Received = new ConcurrentQueue<LogicMessageReceivedEventArgs>();
            public readonly ConcurrentQueue<ConnectionClosedEventArgs> Closes = new ConcurrentQueue<ConnectionClosedEventArgs>();
            public readonly GameServer Server;
            public readonly PelsaraConnector Connector;
            /// <summary>
            /// Connector log lines, used only in the failure message of WaitFor.
            /// </summary>
            private readonly ConcurrentQueue<string> _connectorLog = new ConcurrentQueue<string>();
            private readonly StandardThreadedIntegration _integration;
            /// <summary>
            /// Index of the next close WaitForClosed will return, so that successive calls hand out
            /// closes in order and skip ones already checked.
            /// </summary>
            private int _closesSeen;

            public Rig()
            {
                Server = new GameServer(ServerLog.Enqueue);
                // The second free port is the one the server redirects clients to.
                Server.Start(Client.ClientRig.FreePort(), Client.ClientRig.FreePort());
                _integration = new StandardThreadedIntegration {CustomLogCallback = _connectorLog.Enqueue};
                // Verbose logging fills the connector log that WaitFor dumps on timeout.
                Connector = new PelsaraConnector(_integration) {Verbosity = LoggingLevel.Verbose};
                Connector.ConnectionStatusChanged += (s, e) => Events.Enqueue(e.OldStatus + ">" + e.NewStatus);
                Connector.Connected += (s, e) => Events.Enqueue("Connected");
                Connector.Reconnecting += (s, e) => Events.Enqueue("Reconnecting");
                Connector.Reconnected += (s, e) => Events.Enqueue("Reconnected");
                Connector.Closed += (s, e) => Closes.Enqueue(e);
                Connector.LogicMessageReceived += (s, e) => Received.Enqueue(e);
            }

            public void Connect()
            {
                // Counting earlier Connected events lets Connect be called again on a reused
                // connector and still wait only for the new connection.
                var connected = Events.Count(e => e == "Connected");
                // Arguments match the Access line checked in ConnectsAndShakesHands: user 7,
                // gamestate 7, group 1, session "session-7".
                Connector.Connect(GameServer.Host, Server.Port.ToString(), 7, 7, 1, "session-7", false);
                WaitFor(() => Events.Count(e => e == "Connected") > connected, "connected");
            }

            public ConnectionClosedEventArgs WaitForClosed()
            {
                WaitFor(() => Closes.Count > _closesSeen, "closed");
                // Returns the first close not yet handed out and moves the cursor past it;
                // Closes.Count includes older entries, hence the comparison with _closesSeen.
                return Closes.ElementAt(_closesSeen++);
            }

            /// <summary>
            /// Counts matching lines rather than testing for presence, so tests can assert that
            /// something happened exactly once or stopped repeating.
            /// </summary>
            public int Logged(string fragment) => ServerLog.Count(l => l.Contains(fragment));

            public void WaitForLog(string fragment) => WaitFor(() => Logged(fragment) > 0, "server log: " + fragment);

            /// <summary>
            /// Polls every 20 ms for up to 10 seconds, because the connector and server act on
            /// other threads.
            /// </summary>
            public void WaitFor(Func<bool> condition, string what)
            {
                var deadline = DateTime.UtcNow.AddSeconds(10);
                while (!condition())
                {
                    if (DateTime.UtcNow > deadline)
                    {
                        // On timeout, fails with the recorded events, the full server log and up
                        // to 300 connector entries cut to their first line, so a hung test shows
                        // where the exchange stopped.
                        Assert.Fail($"Timed out waiting for {what}\nevents: {string.Join(", ", Events)}\nserver:\n{string.Join("\n", ServerLog)}\nconnector:\n{string.Join("\n", _connectorLog.Select(l => l.Split('\n')[0]).Take(300))}");
                    }

                    Thread.Sleep(20);
                }
            }

            public void Dispose()
            {
                // Handlers are detached first so that the disconnect during teardown does not add
                // to the queues.
                Connector.RemoveEventsSubscriptions();
                // Disconnect only when not already closed, since several tests end with the
                // connector closed by the server.
                if (Connector.ConnectionStatus != PelsaraConnectionStatus.Closed) Connector.Disconnect();
                // Disposing the integration stops its worker threads before the server goes away.
                _integration.Dispose();
                Server.Stop();
            }
        }
    }
}
