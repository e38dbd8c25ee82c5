/*
 * Each call connects and writes on the calling thread, so the caller waits until both are done.
 * Only socket failures are caught, and they are logged.
 */
using UnityEngine;
using System.Globalization;
using System.IO;
using System.Net.Sockets;

namespace EvdaVan.MobileSnapSHOT
{
    /// <summary>
    /// Sends each command to the server as one text line over a connection of its own.
    /// </summary>
    public class TcpInteraction : MonoBehaviour
    {
        public string ServerHost = "localhost";
        public int ServerPort = 5005;

        public void TriggerCameraCommand()
        {
            Send("TriggerCamera");
        }

        public void MoveAirplane(Vector3 p)
        {
            // The invariant culture keeps '.' as the decimal separator: (1.5, 2, -3) sends
            // "MoveAirplane 1.5 2 -3".
            Send(string.Format(CultureInfo.InvariantCulture, "MoveAirplane {0} {1} {2}", p.x, p.y, p.z));
        }

        private void Send(string line)
        {
            try
            {
                // The TcpClient constructor connects at once. The writer is disposed first, which
                // flushes the line before the client closes.
                using (TcpClient client = new TcpClient(ServerHost, ServerPort))
                using (StreamWriter writer = new StreamWriter(client.GetStream()))
                {
                    writer.Write(line + "\n");
                }
            }
            catch (SocketException e)
            {
                Debug.Log("TCP " + ServerHost + ":" + ServerPort + " failed: " + e.Message);
            }
        }
    }
}
