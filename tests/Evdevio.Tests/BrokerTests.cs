using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Evdevio.Tests
{
    [Collection("ports")]
    public class BrokerTests
    {
        private static string ReadAscii(Stream stream, int length)
        {
            byte[] buffer = new byte[length];
            int read = 0;
            while (read < length) read += stream.Read(buffer, read, length - read);
            return Encoding.UTF8.GetString(buffer);
        }

        [Fact]
        public void RequestIsFramedToTheProxyAndTheAnswerReturned()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 10554);
            listener.Start();
            string received = null;
            Thread proxy = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    int total = int.Parse(ReadAscii(stream, 8));
                    int presLength = int.Parse(ReadAscii(stream, 8));
                    int drugLength = int.Parse(ReadAscii(stream, 8));
                    received = ReadAscii(stream, presLength) + "|" + ReadAscii(stream, drugLength);
                    byte[] answer = Encoding.UTF8.GetBytes("{\"serviceResult\":\"S\"}");
                    byte[] header = Encoding.ASCII.GetBytes((answer.Length + 8).ToString("D8"));
                    stream.Write(header, 0, 8);
                    stream.Write(answer, 0, answer.Length);
                }
            });
            proxy.Start();
            try
            {
                string result = new EvdevioSvcBroker().RequestEvdevioService("1", "pw", "{\"p\":\"처방\"}", "[1]");
                proxy.Join(5000);
                Assert.Equal("{\"p\":\"처방\"}|[1]", received);
                Assert.Equal("{\"serviceResult\":\"S\"}", result);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void WithoutTheUiProgramTheFixedFailureIsAnswered()
        {
            string result = new EvdevioSvcBroker().RequestEvdevioService("1", "pw", "{}", "[]");
            Assert.Contains("\"reasonCode\":202", result);
            Assert.StartsWith("{\"serviceResult\":\"F\"", result);
        }
    }
}
