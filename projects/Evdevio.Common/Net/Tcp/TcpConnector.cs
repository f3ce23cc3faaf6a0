/*
 * Reads from a TCP socket handle into a packet assembler and releases the handle through the
 * dispose pattern. RecvWithAssembler passes each received chunk to the assembler and sizes the
 * next buffer from what it still needs, until it reports completion or a receive returns nothing.
 */
using Evdevio.Net.Handler;
using System;
using System.Net.Sockets;
using slf4net;

namespace Evdevio.Net.Tcp
{
    public class TcpConnector : AbstractTcpSocket, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(AbstractSocket));

        ~TcpConnector()
        {
            Dispose(false);
        }

        #region IDisposable Support

        /// <summary>
        /// Only an explicit Dispose call releases Handle; the finalizer passes false and touches
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.Handle != null)
                {
                    this.Handle.Close();
                    this.Handle.Dispose();

                    // Clearing Handle makes a second Dispose call skip the close.
                    this.Handle = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        public void RecvWithAssembler(AbstractPacketAssembler packetAssembler)
        {
            try
            {
                int recvCnt;
                int totalRecvCnt = 0;
                int buffSize = DEF_BUFF_SIZE;
                byte[] buff;
                do
                {
                    buff = new byte[buffSize];
                    recvCnt = this.Recv(buff);
                    totalRecvCnt += recvCnt;
                    _logger.Debug("읽은 byte 수: " + recvCnt);

                    // A non-positive count ends the loop even if the message is incomplete.
                    if (recvCnt <= 0)
                    {
                        break;
                    }

                    packetAssembler.AssembleMessage(recvCnt, buff);

                    // The next read asks for no more than the assembler still needs, capped at
                    // DEF_BUFF_SIZE; with a cap of 1024 and 300 bytes remaining, the next buffer
                    // is 300 bytes.
                    buffSize = packetAssembler.RemainingReadByteLength > DEF_BUFF_SIZE ? DEF_BUFF_SIZE : packetAssembler.RemainingReadByteLength;
                } while (!packetAssembler.ReadCompleted);
                _logger.Debug("[Method]RecvWithAssembler: Read Result={0}, Total Read Bytes={1}", packetAssembler.ReadCompleted, totalRecvCnt);
            }
            catch (SocketException se)
            {
                // Connection resets end the read silently; other socket errors are logged.
                if (se.SocketErrorCode != SocketError.ConnectionReset)
                {
                    _logger.Error(se, "[Method]HandleInputAsync-SocketException");
                }
            }
            catch (System.Exception ex)
            {
                if (!(ex is ObjectDisposedException))
                {
                    _logger.Error(ex, "[Method]HandleInputAsync-Exception");
                }
            }
        }
    }
}
