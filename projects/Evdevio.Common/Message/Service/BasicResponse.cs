/*
 * Shared response header with version, result and result code and description;
 * PharmacistNamePrintResponse extends it.
 */
namespace Evdevio.Message.Service
{
    public class BasicResponse
    {
        public string version; //"version": "2.0"
        public string result; //"result": "00"/'02'
        public string resultCode;
        public string resultDesc;
    }
}
