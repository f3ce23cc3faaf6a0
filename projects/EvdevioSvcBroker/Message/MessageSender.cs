/*
 * Frames two UTF-8 strings into one length-prefixed packet, sends it over TCP to a proxy on a
 * fixed port, and returns the reply decoded as UTF-8. SendMessage builds the packet, looks up the
 * proxy address through getProxyIpAddress, connects with a bounded wait and sends. It then reads
 * an 8-byte length header and the body that follows through receiveFully. Failures reach the
 * caller as exceptions, and the socket is closed before each exception this class throws itself.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Globalization;

using Evdevio.Logger;

namespace Evdevio.Message
{
    class MessageSender
    {
        //-- IP Address 정의 관련 상수
        private const string APP_DIR_NAME = "pelmerel";
        private const string CONFIG_DIR_NAME = "config";
        private const string PROXY_IP_FILE = "proxy_ipaddr.txt";
        private const string DEF_PROXY_IPADDR = "127.0.0.1";

        //-- Timeout 설정 상수
        private const int CONNECT_TIMEOUT = 1000;
        private const int SEND_TIMEOUT = 1000;
        private const int RECV_TIMEOUT = 15000;
         
        //-- 소켓 서버에 인터페이스하기 위한 정의 상수
        private const int SERVICE_PORT_NUM = 10554;
        private const int LENGTH_FLD_SIZE = 8;
        /// <summary>
        /// The send header is three 8-digit zero-padded ASCII decimals: total packet length
        /// including the header, prescription byte count and drug byte count.
        /// </summary>
        private const int SEND_HEADER_SIZE = LENGTH_FLD_SIZE*3;     // Msg Length + Pres Msg Length + Drug Msg Length = 24
        private const int RECV_HEADER_SIZE = LENGTH_FLD_SIZE;       // Msg Length = 8
        private const int RECV_BUFF_SIZE = 4096;

        /// <summary>
        /// 의약학 정보 검색 서비스를 요청한다.
        /// </summary>
        /// <param name="prescription">처방 전문 데이터</param>
        /// <param name="prescriptionDrugs">복약지도 대상 약품 전문 데이터</param>
        /// <returns>응답받은 결과</returns>
        internal static string SendMessage(string prescription, string prescriptionDrugs)
        {
            // Debug to Check Parameters
            AppLogger.WriteLine(prescription);
            AppLogger.WriteLine(prescriptionDrugs);

            // 연계 서버쪽에 전송할 메세지 생성하는 부분
            string prsMsg = prescription;

            byte[] prsByteChr = Encoding.UTF8.GetBytes(prsMsg);
            byte[] drgByteChr = Encoding.UTF8.GetBytes(prescriptionDrugs);

            // Lengths are UTF-8 byte counts, not character counts, so multibyte text is sized
            // correctly; e.g. a 100-byte prescription and a 50-byte drug list give 150 + 24 = 174.
            int fillByteChr = prsByteChr.Length + drgByteChr.Length + SEND_HEADER_SIZE;

            byte[] sndBytePkt = new byte[fillByteChr];

            // The "D8" format pads to eight digits, e.g. 174 becomes "00000174", so each field
            // fills exactly one LENGTH_FLD_SIZE slot.
            string totMsgLen = fillByteChr.ToString("D" + LENGTH_FLD_SIZE);
            string presMsgLen = prsByteChr.Length.ToString("D" + LENGTH_FLD_SIZE);
            string drugMsgLen = drgByteChr.Length.ToString("D" + LENGTH_FLD_SIZE);

            Buffer.BlockCopy(Encoding.ASCII.GetBytes(totMsgLen), 0, sndBytePkt, 0, LENGTH_FLD_SIZE);
            Buffer.BlockCopy(Encoding.ASCII.GetBytes(presMsgLen), 0, sndBytePkt, LENGTH_FLD_SIZE, LENGTH_FLD_SIZE);
            Buffer.BlockCopy(Encoding.ASCII.GetBytes(drugMsgLen), 0, sndBytePkt, LENGTH_FLD_SIZE*2, LENGTH_FLD_SIZE);

            Buffer.BlockCopy(prsByteChr, 0, sndBytePkt, SEND_HEADER_SIZE, prsByteChr.Length);
            Buffer.BlockCopy(drgByteChr, 0, sndBytePkt, SEND_HEADER_SIZE + prsByteChr.Length, drgByteChr.Length);


            Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            // The proxy address is looked up again on every call, so a change to the config file
            // applies to the next request.
            IAsyncResult result = sock.BeginConnect(getProxyIpAddress(), SERVICE_PORT_NUM, null, null);

            // The wait is limited to CONNECT_TIMEOUT milliseconds, and Connected decides the
            // outcome; RequestEvdevioService catches the resulting SocketException and returns its
            // default failure JSON.
            result.AsyncWaitHandle.WaitOne(CONNECT_TIMEOUT, true);
            if (sock.Connected == true)
            {
                sock.EndConnect(result);
            }
            else
            {
                sock.Close();
                throw new SocketException();
            }

            // Timeout 정보를 설정한다.
            sock.SendTimeout = SEND_TIMEOUT;

            sock.Send(sndBytePkt);

            byte[] recvBytePkt = new byte[RECV_HEADER_SIZE];

            // The whole 8-byte header must arrive before it is parsed, because a partial read
            // would yield a wrong length.
            receiveFully(sock, recvBytePkt);

            int totalLen;
            // NumberStyles.None accepts digits only, with no sign or spaces; the total counts the
            // header itself, so anything below 8 is rejected, and "00000120" means a 112-byte
            // body.
            if (!Int32.TryParse(Encoding.ASCII.GetString(recvBytePkt, 0, LENGTH_FLD_SIZE), NumberStyles.None, CultureInfo.InvariantCulture, out totalLen)
                || totalLen < RECV_HEADER_SIZE)
            {
                sock.Close();
                throw new InvalidDataException("Invalid response length field.");
            }

            int recvMsgLen = totalLen - RECV_HEADER_SIZE;

            recvBytePkt = new byte[recvMsgLen];
            receiveFully(sock, recvBytePkt);

            sock.Close();


            return Encoding.UTF8.GetString(recvBytePkt, 0, recvBytePkt.Length);
        }

        /// <summary>
        /// Loops because Receive may return fewer bytes than requested; a zero return means the
        /// peer closed the connection. An empty buffer returns at once.
        /// </summary>
        static private void receiveFully(Socket sock, byte[] buffer)
        {
            int sumLen = 0;
            while (sumLen < buffer.Length)
            {
                int recvLen = sock.Receive(buffer, sumLen, buffer.Length - sumLen, SocketFlags.None);
                if (recvLen <= 0)
                {
                    sock.Close();
                    throw new SocketException();
                }
                sumLen = sumLen + recvLen;
            }
        }

        static private IPAddress getProxyIpAddress()
        {
            string appHomeDir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), APP_DIR_NAME);
            IPAddress proxy_ip_addr = IPAddress.Parse(DEF_PROXY_IPADDR);
            string configDir = System.IO.Path.Combine(appHomeDir, CONFIG_DIR_NAME);
            if (Directory.Exists(configDir) && File.Exists(Path.Combine(configDir, PROXY_IP_FILE)))
            {
                try
                {
                    proxy_ip_addr = IPAddress.Parse(File.ReadAllText(Path.Combine(configDir, PROXY_IP_FILE)).Trim());
                }catch {}
            }

            AppLogger.WriteLine("[INFO] Proxy Service IP Address is " + proxy_ip_addr.ToString());

            return proxy_ip_addr;
        }

        
    }

}
