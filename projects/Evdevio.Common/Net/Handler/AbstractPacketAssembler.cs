/*
 * Contract for building a message from received chunks. Callers pass each chunk to
 * AssembleMessage, check ReadCompleted, then call GetMessage.
 */
namespace Evdevio.Net.Handler {
	public abstract class AbstractPacketAssembler {
		public static readonly byte[] MSG_DELIMTER_BYTES = new byte[] {0x0d, 0x0a, 0x0d, 0x0a}; //CR,LF,CR,LF
		public static readonly string MSG_DELIMTER = "\r\n\r\n";
		
		public bool ReadCompleted { get; set; } = false;
		public int RemainingReadByteLength { get; set; }

		public abstract object GetMessage();
		
		public abstract void AssembleMessage(int bytesRead, byte[] packet);
	}
	
}////~ end of namespace
