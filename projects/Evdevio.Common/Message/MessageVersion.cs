/*
 * Version strings that message objects stamp into their version field, mostly from their
 * parameterless constructors. Because these are const, their values are compiled into any
 * referencing assembly, so a change here needs those assemblies rebuilt.
 */
namespace Evdevio.Message
{
    public class MessageVersion
    {
        public const string MSG_VER_SUBS_AUTH_REQ = "2.0";
        public const string MSG_VER_SUBS_AUTH_RSP = "2.0";
        /// <summary>
        /// The auth and reauth requests are "2.1" while the auth response is "2.0", so request and
        /// response versions are set independently.
        /// </summary>
        public const string MSG_VER_SVC_AUTH_REQ = "2.1";
        public const string MSG_VER_SVC_AUTH_RSP = "2.0";
        public const string MSG_VER_SVC_REAUTH_REQ = "2.1";
        public const string MSG_VER_SVC_REQ = "2.1";
        /// <summary>
        /// There are two content-history request versions; ContentProvidingHistoryRequest uses this
        /// "2.0" one.
        /// </summary>
        public const string MSG_VER_CONTENT_HISTORY_REQ = "2.0";
        public const string MSG_VER_CONTENT_HISTORY_REQ2 = "2.1";
        public const string MSG_VER_CONTENT_HISTORY_RSP = "2.0";
        public const string MSG_VER_SVC_CONTROL_REQ = "2.0";
        public const string MSG_VER_SVC_CONTROL_RSP = "2.0";
        public const string MSG_VER_SVC_CONTROL_STATUS_REQ = "2.0";
        public const string MSG_VER_SVC_CONTROL_STATUS_RSP = "2.0";
        public const string MSG_VER_SVC_SUPL_RESULT_RPT = "2.1";
        public const string MSG_VER_PROG_STATUS_RPT = "2.0";
        /// <summary>
        /// Both error-report constants are "2.0"; ServiceErrorReport uses MSG_VER_PROG_ERROR_RPT.
        /// </summary>
        public const string MSG_VER_SVC_ERROR_RPT = "2.0";
        public const string MSG_VER_PROG_ERROR_RPT = "2.0";
        public const string MSG_VER_FIND_CONTENT_REQ = "2.0";
        public const string MSG_VER_FIND_CONTENT_RSP = "2.0";
        public const string MSG_VER_UPLOAD_SETTING_REQ = "2.0";
        public const string MSG_VER_UPLOAD_SETTING_RSP = "2.0";
        public const string MSG_VER_DOWNLOAD_SETTING_REQ = "2.0";
        public const string MSG_VER_DOWNLOAD_SETTING_RSP = "2.0";
        public const string MSG_VER_UPDATE_CLIENT_REQ = "2.0";
        public const string MSG_VER_ID_UNIQ_CHECK_REQ = "2.0";
        public const string MSG_VER_SVC_SUBC_CHECK_REQ = "2.1";
        public const string MSG_VER_GUIDE_ENVL_LIST_REQ = "2.1";
        public const string MSG_VER_UPD_GUIDE_ENVL_REQ = "2.1";
        public const string MSG_VER_CNTN_DETAIL_INFO_REQ = "2.1";
        public const string MSG_VER_PWD_CHNG_REQ = "2.1";
        /// <summary>
        /// DATA_PC and PHARMACIST_NAME_PRINT start their own numbering at "1.0".
        /// </summary>
        public const string MSG_VER_DATA_PC_REQ = "1.0";
        public const string MSG_VER_PHARMACIST_NAME_PRINT_REQ = "1.0";
        /// <summary>
        /// Three-part form, unlike the two-part versions above.
        /// </summary>
        public const string MSG_VER_INTERNAL = "1.0.0";
   }
}
