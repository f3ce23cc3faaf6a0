/*
 * Generic reply body InternalMessage uses for every non-send UPD and DEL id.
 */
namespace Evdevio.Message.Internal
{
    public class GeneralRspMsg
    {
        public string Result { get; set; }
        public string ResultCode { get; set; }
        public string ResultDesc { get; set; }
    }
}
