/*
 * One installed program's id, version, assembly name and install time, as sent in
 * ClientProgramUpdateRequest.
 */
namespace Evdevio.Message.Service
{
    public class ClientProgramVersion
    {
        public string progId;
        public string progVersion;
        public string assemblyName;
        public string installTime;
    }
}
