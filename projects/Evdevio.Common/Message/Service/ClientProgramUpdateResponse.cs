/*
 * Update reply whose updateInfos holds ClientProgramUpdate entries. updateCount is a separate
 * field and is not computed from the array.
 */
namespace Evdevio.Message.Service
{
    public class ClientProgramUpdateResponse
    {
        public string version;
        public string result;
        public string resultCode;
        public string resultDesc;
        public int updateCount;
        public string updateType;
        public string updateDetails;
        public ClientProgramUpdate[] updateInfos;
    }
}
