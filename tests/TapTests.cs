/*
 * Checks tap, key and mouse input and the commands the app sends over TCP. RunWithServer starts a
 * loopback listener, points Tcp Interaction at it ahead of the test's own script, and returns one
 * received line per accepted connection. The remaining tests read only the printed output,
 * including one where the connection is refused and must be logged instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class TapTests
    {
        /// <summary>
        /// Returns up to expected lines, plus "(more)" when a further connection is still waiting,
        /// so a test asserting an exact list also catches extra sends.
        /// </summary>
        static List<string> RunWithServer(string commands, int expected, out string output)
        {
            // Port 0 lets the system pick a free port, which is read back two lines below.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                using CancellationTokenSource timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
                // Accepts one connection per line and reads only its first line. The loop ends at
                // expected lines or when the token cancels, and the cancellation is swallowed so
                // the lines read so far are still returned.
                Task<List<string>> received = Task.Run(async () =>
                {
                    List<string> lines = new List<string>();
                    try
                    {
                        while (lines.Count < expected)
                        {
                            using TcpClient client = await listener.AcceptTcpClientAsync(timeout.Token);
                            using StreamReader reader = new StreamReader(client.GetStream());
                            lines.Add(await reader.ReadLineAsync(timeout.Token));
                        }
                    }
                    catch (OperationCanceledException)
                    {
                    }
                    return lines;
                });
                output = Start.Run("set \"Tcp Interaction\" TcpInteraction.ServerPort " + port + "\n" + commands);
                // The process has exited by now, so the 10 s limit is cut to 2 s from here, which
                // keeps a wait for missing lines short.
                timeout.CancelAfter(TimeSpan.FromSeconds(2));
                List<string> result = received.Result;
                if (listener.Pending())
                {
                    result.Add("(more)");
                }
                return result;
            }
            finally
            {
                // Stopping in finally frees the port even when the run or the read throws.
                listener.Stop();
            }
        }

        [Fact]
        public void TapsMoveTheAirplaneWithControlAndPickASequence()
        {
            // Holding LeftControl turns the tap into a MoveAirplane command with the tapped point
            // and sets IsSmoothing. The third strip tap repeats strip 2, yet the sequence stays
            // [2, 3]. With expected 1, any send from the strip taps would appear as "(more)".
            List<string> lines = RunWithServer("frame\nkey LeftControl down\ntap \"Overview Camera\" 10 0 20.5\nkey LeftControl up\n"
                + "get \"Airplane\" AirplaneControllerScript.IsSmoothing\nsend \"Sequence Button\" OnClick\n"
                + "tap \"Strip Collider 2_0_6\" 0 0 -25\ntap \"Strip Collider 3_0_11\" 0 0 25\ntap \"Strip Collider 2_0_6\" 0 0 -25\n"
                + "get - SequenceButtonScript.FlyingSequence\n", 1, out string output);
            Assert.DoesNotContain("Exception", output);
            Assert.Equal(new[] { "MoveAirplane 10 0 20.5" }, lines);
            Assert.Equal("AirplaneControllerScript.IsSmoothing = True", Start.Line(output, "AirplaneControllerScript.IsSmoothing"));
            Assert.Equal("SequenceButtonScript.FlyingSequence = [2, 3]", Start.Line(output, "SequenceButtonScript.FlyingSequence"));
        }

        [Fact]
        public void TriggerCameraButtonSendsTriggerCamera()
        {
            List<string> lines = RunWithServer("frame\nsend \"Trigger Camera Button\" OnClick\n", 1, out string output);
            Assert.DoesNotContain("Exception", output);
            Assert.Equal(new[] { "TriggerCamera" }, lines);
        }

        [Fact]
        public void TapsDeselectTheLineAndCloseOpenMenus()
        {
            string output = Start.Run("frame\nset \"Snap Shot Interaction\" SnapShotInteraction.IsGPSActive true\n"
                + "send \"Run Select Button\" OnClick\nmouse 512 100\nframe\nmouse 512 100 down\nframe\nmouse 512 100 up\nframe\n"
                + "get \"Snap Shot Interaction\" SnapShotInteraction.SelectedStrip.legId\ntap \"Overview Camera\" 0 0 0\n"
                + "get \"Snap Shot Interaction\" SnapShotInteraction.SelectedStrip\nsend \"Run Select Button\" OnClick\n"
                + "tap \"Airplane Collider\" 0 0 -90\nframe\ntap \"Overview Camera\" 0 0 0\nget \"Airplane Close Button\" GameObject.activeSelf\n"
                + "wait 1\ntap \"Overview Camera\" 0 0 0\nget \"Airplane Close Button\" GameObject.activeSelf\n"
                + "send \"Configuration Panel\" ToggleConfigPanel\ntap \"Overview Camera\" 0 0 0\nget \"Configuration List\" GameObject.activeSelf\n"
                + "send \"Trackup Button\" OnClick\nframe\nsend \"Configuration Panel\" ToggleConfigPanel\ntap \"Overview Camera\" 0 0 0\nget \"Configuration List\" GameObject.activeSelf\n");
            Assert.Equal("SnapShotInteraction.SelectedStrip.legId = 1", Start.Line(output, "SnapShotInteraction.SelectedStrip.legId"));
            // The trailing space in the prefix skips the SelectedStrip.legId line, so the plain
            // SelectedStrip line is matched.
            Assert.Equal("SnapShotInteraction.SelectedStrip = null", Start.Line(output, "SnapShotInteraction.SelectedStrip "));
            string[] shown = Start.Lines(output, "GameObject.activeSelf");
            // In order: a tap under a second after opening the airplane settings leaves the close
            // button up, and a tap after wait 1 hides it. A tap then hides the configuration list,
            // both in the default view and after switching to trackup.
            Assert.Equal(new[] { "GameObject.activeSelf = True", "GameObject.activeSelf = False", "GameObject.activeSelf = False", "GameObject.activeSelf = False" }, shown);
        }

        [Fact]
        public void RefusedConnectionIsLoggedAndTheStartGoesOn()
        {
            // Starting and stopping a listener gives a port nothing listens on, so the app's
            // connection is refused.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string output = Start.Run("frame\nset \"Tcp Interaction\" TcpInteraction.ServerPort " + port
                + "\nsend \"Trigger Camera Button\" OnClick\nget \"Tcp Interaction\" TcpInteraction.ServerPort\n");
            Assert.StartsWith("TCP localhost:" + port + " failed", Start.Line(output, "TCP "));
            Assert.Equal("TcpInteraction.ServerPort = " + port, Start.Line(output, "TcpInteraction.ServerPort"));
            Assert.DoesNotContain("Exception", output);
        }
    }
}
