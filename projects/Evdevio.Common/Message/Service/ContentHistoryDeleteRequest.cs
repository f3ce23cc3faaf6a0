/*
 * Deletes a customer's history entries, identified by providing times. Its version is the literal
 * "2.0", not a MessageVersion constant, so editing the constants does not reach it.
 */
using System.Collections.Generic;

namespace Evdevio.Message.Service
{
    public class ContentHistoryDeleteRequest
    {
        public string version;
        public int serviceId;
        public string servicePassword;
        public string customerKey;
        public List<string> contentProvidingTimeList;

        public ContentHistoryDeleteRequest()
        {
            this.version = "2.0";
        }
    }
}
