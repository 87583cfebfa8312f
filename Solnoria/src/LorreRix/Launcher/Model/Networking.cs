/*
 * Reports whether the network is reachable by pinging one host. IsNetworking calls IsWorking up to
 * three times and returns true at the first success. IsWorking counts only a Success status;
 * exceptions are printed and reported as false, and the Ping is disposed in every case.
 */
using System;
using System.Net.NetworkInformation;

namespace LorreRix.Launcher.Model
{
    public class Networking
    {
        /// <summary>
        /// The reachability check pings this one host, SOLNORIA_PING_HOST. A working network that blocks
        /// this host or ping reads as offline.
        /// </summary>
        private static string address = Environment.GetEnvironmentVariable("SOLNORIA_PING_HOST") ?? "127.0.0.1";

        public Networking()
        {

        }

        public static bool IsNetworking()
        {
            bool isNetworking = false;
            for (int i = 0; i < 3; i++)
            {
                isNetworking = IsWorking();
                if (isNetworking == true)
                {
                    break;
                }
            }
            return isNetworking;
        }

        private static bool IsWorking()
        {
            Ping pingSender = null;
            try
            {
                pingSender = new Ping();
                PingReply reply = pingSender.Send(address);
                if (reply != null && reply.Status == IPStatus.Success)
                {
                    return true;
                }
            }
            catch (Exception)
            {
                System.Console.WriteLine("Ping Working 失败");
                return false;
            }
            finally
            {
                if (pingSender != null)
                    pingSender.Dispose();
            }
            return false;
        }
    }
}
