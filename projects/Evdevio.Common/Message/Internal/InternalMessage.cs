/*
 * Frames a message as a UTF-8 JSON header, the four-byte separator CR LF CR LF, then an optional
 * UTF-8 JSON body, with an optional gzip wrap over the whole frame. Outgoing ids get the "S-"
 * prefix and draw a new persisted sequence number. A reply built from a received header gets "R-"
 * and reuses that header's sequence. SetMessageBodyFromJsonString turns body text into a typed
 * object chosen from the id's suffix and prefix, so MessageHeader must be set before it is called.
 * GetMessageBytes writes BodyLength into the header before serializing it, so the header always
 * states the byte size of the body that follows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Web.Script.Serialization;

namespace Evdevio.Message.Internal
{
    public class InternalMessage
    {
        /// <summary>
        /// Query-condition values; CUS_QRY_CND_INFO and DOC_QRY_CND_INFO are the same string, so
        /// the value alone does not show which kind of query it belongs to.
        /// </summary>
        public const string CUS_QRY_CND_ID = "ID";
        public const string CUS_QRY_CND_INFO = "INFO";

        public const string DOC_QRY_CND_PK = "PK";
        public const string DOC_QRY_CND_INFO = "INFO";
        public const string DOC_QRY_ALL = "ALL";

        /// <summary>
        /// Drops the first two characters, the length of both PREFIX_SEND and PREFIX_RECV, so
        /// "S-QRY-CUS-DAT" becomes "QRY-CUS-DAT". No check is made that a prefix is actually
        /// present. A one-character id throws ArgumentOutOfRangeException, and a null id throws.
        /// </summary>
        public static String RemovePrefixFromMessageId( string messageId )
        {
            return messageId.Substring( 2 );
        }

        #region | field |
        /// <summary>
        /// Null after the parameterless constructor; both GetMessageBytes and
        /// SetMessageBodyFromJsonString dereference it, so it must be assigned before either is
        /// called.
        /// </summary>
        public MessageHeader MessageHeader
        {
            get;
            set;
        }
        /// <summary>
        /// Holds one of the typed request or reply classes. Null means the frame has no body, and
        /// GetMessageBytes then writes BodyLength "0".
        /// </summary>
        public object MessageBody
        {
            get;
            set;
        }

        /// <summary>
        /// Pure ASCII, so its character Length equals its UTF-8 byte count; GetMessageBytes relies
        /// on that when it sizes and offsets the buffer.
        /// </summary>
        public const string END_OF_HEADER = "\r\n\r\n";
        /// <summary>
        /// Prefixes set by the constructors; SetMessageBodyFromJsonString tests only for "S-", so
        /// any other prefix selects the reply type.
        /// </summary>
        public const string PREFIX_SEND = "S-";
        public const string PREFIX_RECV = "R-";

        public const string MSG_TYPE_RPT = "RPT";
        public const string MSG_TYPE_UPD = "UPD";
        public const string MSG_TYPE_QRY = "QRY";
        public const string MSG_TYPE_DEL = "DEL";

        // report
        public const string MSG_ID_RPT_SVC_PRC = "RPT-SVC-PRC";
        /// <summary>
        /// Ids are matched with EndsWith against the full prefixed id, so no id may be a suffix of
        /// another. In the current set none is, which makes the order of the if-chains irrelevant.
        /// </summary>
        public const string MSG_ID_RPT_PHM_NTC = "RPT-PHM-NTC";
        public const string MSG_ID_RPT_CUS_DAT = "RPT-CUS-DAT";
        // query
        public const string MSG_ID_QRY_CUS_DAT = "QRY-CUS-DAT";
        public const string MSG_ID_UPD_CUS_DAT = "UPD-CUS-DAT";
        public const string MSG_ID_QRY_DOC_DAT = "QRY-DOC-DAT";
        public const string MSG_ID_UPD_DOC_DAT = "UPD-DOC-DAT";
        public const string MSG_ID_QRY_CUS_DRG = "QRY-CUS-DRG";
        public const string MSG_ID_UPD_CUS_DRG = "UPD-CUS-DRG";
        public const string MSG_ID_QRY_SYS_PING = "QRY-SYS-PNG";
        public const string MSG_ID_NAVI_SVC_MSG = "NAV-SVC-MSG";
        public const string MSG_ID_QRY_CUS_CONTENTS = "QRY-CUS-CNTN";
        public const string MSG_ID_UPD_CUS_CONTENTS = "UPD-CUS-CNTN";
        public const string MSG_ID_DEL_CUS_CONTENTS = "DEL-CUS-CNTN";
        public const string MSG_ID_RPT_SVC_ERR = "RPT-SVC-ERR";
        public const string MSG_ID_RPT_PMC_DAT = "RPT-PMC-DAT";
        public const string MSG_ID_QRY_PMC_DAT = "QRY-PMC-DAT";
        public const string MSG_ID_UPD_PMC_DAT = "UPD-PMC-DAT";
        public const string MSG_ID_DEL_PMC_DAT = "DEL-PMC-DAT";
        #endregion | field |
        #region | constructor |
        /// <summary>
        /// Leaves MessageHeader and MessageBody null.
        /// </summary>
        public InternalMessage()
        {

        }

        /// <summary>
        /// Builds a header for a new outgoing message. Each call advances the shared sequence file,
        /// so a message that is created and never sent still consumes a number.
        /// </summary>
        public InternalMessage(string messageId)
        {
            MessageHeader = new MessageHeader();
            MessageHeader.Version = "1.0.0";
            MessageHeader.SenderPcName = Environment.MachineName;
            // GetMessageSequence takes a process-wide lock and does file I/O. It returns values
            // from 0 to 999999, stored here as decimal text.
            MessageHeader.MessageSeq = InternalMessageSequenceManager.Instance.GetMessageSequence().ToString();

            // A missing or empty "progname" app setting falls back to "UNKN", so ProgramId is
            // never null on outgoing messages.
            String appProgName = ConfigurationManager.AppSettings["progname"];
            if (String.IsNullOrEmpty(appProgName))
            {
                appProgName = "UNKN";
            }

            MessageHeader.ProgramId = appProgName;
            MessageHeader.MessageId = PREFIX_SEND + messageId;
        }

        /// <summary>
        /// Builds the reply header for a received request by mapping the request id's suffix to
        /// "R-" plus the same constant. Example: "S-QRY-DOC-DAT" becomes "R-QRY-DOC-DAT", and an
        /// "R-" input maps the same way. An id that matches no branch, such as any RPT- id, leaves
        /// MessageId null. ProgramId is never set here. A null MessageId on the request throws at
        /// the first EndsWith.
        /// </summary>
        public InternalMessage(MessageHeader reqMsgHdr)
        {
            this.MessageHeader = new MessageHeader();

            this.MessageHeader.Version = reqMsgHdr.Version;

            if (reqMsgHdr.MessageId.EndsWith(MSG_ID_UPD_CUS_DAT))
            {
                this.MessageHeader.MessageId = PREFIX_RECV + MSG_ID_UPD_CUS_DAT;
            }
            else if (reqMsgHdr.MessageId.EndsWith(MSG_ID_UPD_CUS_DRG))
            {
                this.MessageHeader.MessageId = PREFIX_RECV + MSG_ID_UPD_CUS_DRG;
            }
            else if (reqMsgHdr.MessageId.EndsWith(MSG_ID_QRY_CUS_DAT))
            {
                this.MessageHeader.MessageId = PREFIX_RECV + MSG_ID_QRY_CUS_DAT;
            }
            else if (reqMsgHdr.MessageId.EndsWith(MSG_ID_QRY_CUS_DRG))
            {
                this.MessageHeader.MessageId = PREFIX_RECV + MSG_ID_QRY_CUS_DRG;
            }
            else if (reqMsgHdr.MessageId.EndsWith(MSG_ID_QRY_DOC_DAT))
            {
                this.MessageHeader.MessageId = PREFIX_RECV + MSG_ID_QRY_DOC_DAT;
            }
            else if (reqMsgHdr.MessageId.EndsWith(MSG_ID_UPD_DOC_DAT))
            {
                this.MessageHeader.MessageId = PREFIX_RECV + MSG_ID_UPD_DOC_DAT;
            }
            else if (reqMsgHdr.MessageId.EndsWith(MSG_ID_QRY_SYS_PING))
            {
                this.MessageHeader.MessageId = PREFIX_RECV + MSG_ID_QRY_SYS_PING;
            }
            else if (reqMsgHdr.MessageId.EndsWith(MSG_ID_NAVI_SVC_MSG))
            {
                this.MessageHeader.MessageId = PREFIX_RECV + MSG_ID_NAVI_SVC_MSG;
            }
            else if (reqMsgHdr.MessageId.EndsWith(MSG_ID_QRY_CUS_CONTENTS))
            {
                this.MessageHeader.MessageId = PREFIX_RECV + MSG_ID_QRY_CUS_CONTENTS;
            }
            else if (reqMsgHdr.MessageId.EndsWith(MSG_ID_UPD_CUS_CONTENTS))
            {
                this.MessageHeader.MessageId = PREFIX_RECV + MSG_ID_UPD_CUS_CONTENTS;
            }
            else if (reqMsgHdr.MessageId.EndsWith(MSG_ID_DEL_CUS_CONTENTS))
            {
                this.MessageHeader.MessageId = PREFIX_RECV + MSG_ID_DEL_CUS_CONTENTS;
            }
            else if (reqMsgHdr.MessageId.EndsWith(MSG_ID_QRY_PMC_DAT))
            {
                this.MessageHeader.MessageId = PREFIX_RECV + MSG_ID_QRY_PMC_DAT;
            }
            else if (reqMsgHdr.MessageId.EndsWith(MSG_ID_UPD_PMC_DAT))
            {
                this.MessageHeader.MessageId = PREFIX_RECV + MSG_ID_UPD_PMC_DAT;
            }
            else if (reqMsgHdr.MessageId.EndsWith(MSG_ID_DEL_PMC_DAT))
            {
                this.MessageHeader.MessageId = PREFIX_RECV + MSG_ID_DEL_PMC_DAT;
            }

            // The sender name is this machine, not copied from the request.
            this.MessageHeader.SenderPcName = Environment.MachineName;
            // The request's sequence is copied and no new number is drawn, so a request and its
            // reply carry the same MessageSeq.
            this.MessageHeader.MessageSeq = reqMsgHdr.MessageSeq;
        }
        #endregion | constructor |
        #region | method |

        /// <summary>
        /// Picks the body type from the id suffix, then from the prefix: "S-" selects the request
        /// type and anything else the reply type. Example: "R-QRY-CUS-DRG" yields a
        /// CustomerDrugQryRspMsg. The four RPT ids use one type whatever their prefix. Ids that
        /// match no branch, such as QRY-SYS-PNG, leave MessageBody unchanged.
        /// </summary>
        public void SetMessageBodyFromJsonString(string messageBodyString)
        {
            // decode body by json deserializer
            JavaScriptSerializer deSerizalizer = new JavaScriptSerializer();

            if (this.MessageHeader.MessageId.EndsWith(MSG_ID_RPT_SVC_PRC))
            {
                this.MessageBody = deSerizalizer.Deserialize<ServiceProcessNotyMsg>( messageBodyString );
            }
            else if (this.MessageHeader.MessageId.EndsWith(MSG_ID_RPT_PHM_NTC))
            {
                this.MessageBody = deSerizalizer.Deserialize<PharmInternalNoticeMsg>( messageBodyString );
            }
            else if (this.MessageHeader.MessageId.EndsWith(MSG_ID_RPT_CUS_DAT))
            {
                // RPT-CUS-DAT reports are read as the same CustomerDataUpdReqMsg used by
                // send-prefixed UPD-CUS-DAT.
                this.MessageBody = deSerizalizer.Deserialize<CustomerDataUpdReqMsg>( messageBodyString );
            }
            else if (this.MessageHeader.MessageId.EndsWith(MSG_ID_QRY_CUS_DRG))
            {
                if (this.MessageHeader.MessageId.StartsWith(PREFIX_SEND))
                {
                    this.MessageBody = deSerizalizer.Deserialize<CustomerDrugQryReqMsg>( messageBodyString );
                }
                else
                {
                    this.MessageBody = deSerizalizer.Deserialize<CustomerDrugQryRspMsg>( messageBodyString );
                }
            }
            else if (this.MessageHeader.MessageId.EndsWith(MSG_ID_UPD_CUS_DRG))
            {
                if (this.MessageHeader.MessageId.StartsWith(PREFIX_SEND))
                {
                    this.MessageBody = deSerizalizer.Deserialize<CustomerDrugQryReqMsg>( messageBodyString );
                }
                else
                {
                    this.MessageBody = deSerizalizer.Deserialize<GeneralRspMsg>( messageBodyString );
                }
            }
            else if (this.MessageHeader.MessageId.EndsWith(MSG_ID_UPD_CUS_DAT))
            {
                if (this.MessageHeader.MessageId.StartsWith(PREFIX_SEND))
                {
                    this.MessageBody = deSerizalizer.Deserialize<CustomerDataUpdReqMsg>( messageBodyString );
                }
                else
                {
                    this.MessageBody = deSerizalizer.Deserialize<GeneralRspMsg>( messageBodyString );
                }
            }
            else if (this.MessageHeader.MessageId.EndsWith(MSG_ID_QRY_CUS_DAT))
            {
                if (this.MessageHeader.MessageId.StartsWith(PREFIX_SEND))
                {
                    this.MessageBody = deSerizalizer.Deserialize<CustomerDataQryReqMsg>( messageBodyString );
                }
                else
                {
                    this.MessageBody = deSerizalizer.Deserialize<CustomerDataQryRspMsg>( messageBodyString );
                }
            }
            else if (this.MessageHeader.MessageId.EndsWith(MSG_ID_QRY_DOC_DAT))
            {
                if (this.MessageHeader.MessageId.StartsWith(PREFIX_SEND))
                {
                    this.MessageBody = deSerizalizer.Deserialize<DoctorDataQryReqMsg>( messageBodyString );
                }
                else
                {
                    this.MessageBody = deSerizalizer.Deserialize<DoctorDataQryRspMsg>( messageBodyString );
                }
            }
            else if (this.MessageHeader.MessageId.EndsWith(MSG_ID_UPD_DOC_DAT))
            {
                if (this.MessageHeader.MessageId.StartsWith(PREFIX_SEND))
                {
                    this.MessageBody = deSerizalizer.Deserialize<DoctorDataUpdReqMsg>( messageBodyString );
                }
                else
                {
                    this.MessageBody = deSerizalizer.Deserialize<GeneralRspMsg>( messageBodyString );
                }
            }
            else if (this.MessageHeader.MessageId.EndsWith(MSG_ID_NAVI_SVC_MSG))
            {
                if (this.MessageHeader.MessageId.StartsWith(PREFIX_SEND))
                {
                    this.MessageBody = deSerizalizer.Deserialize<PelmerelServiceRequest>( messageBodyString );
                }
                else
                {
                    this.MessageBody = deSerizalizer.Deserialize<PelmerelServiceResponse>( messageBodyString );
                }
            }
            else if (this.MessageHeader.MessageId.EndsWith(MSG_ID_QRY_CUS_CONTENTS))
            {
                if (this.MessageHeader.MessageId.StartsWith(PREFIX_SEND))
                {
                    this.MessageBody = deSerizalizer.Deserialize<CustomerContentsQryReqMsg>( messageBodyString );
                }
                else
                {
                    this.MessageBody = deSerizalizer.Deserialize<CustomerContentsQryRspMsg>( messageBodyString );
                }
            }
            else if (this.MessageHeader.MessageId.EndsWith(MSG_ID_UPD_CUS_CONTENTS))
            {
                if (this.MessageHeader.MessageId.StartsWith(PREFIX_SEND))
                {
                    this.MessageBody = deSerizalizer.Deserialize<CustomerContentsUpdReqMsg>( messageBodyString );
                }
                else
                {
                    this.MessageBody = deSerizalizer.Deserialize<GeneralRspMsg>( messageBodyString );
                }
            }
            else if (this.MessageHeader.MessageId.EndsWith(MSG_ID_DEL_CUS_CONTENTS))
            {
                if (this.MessageHeader.MessageId.StartsWith(PREFIX_SEND))
                {
                    this.MessageBody = deSerizalizer.Deserialize<CustomerContentsDelReqMsg>( messageBodyString );
                }
                else
                {
                    this.MessageBody = deSerizalizer.Deserialize<GeneralRspMsg>( messageBodyString );
                }
            }
            else if (this.MessageHeader.MessageId.EndsWith(MSG_ID_RPT_SVC_ERR))
            {
                // RPT-SVC-ERR shares the PharmInternalNoticeMsg body with RPT-PHM-NTC.
                this.MessageBody = deSerizalizer.Deserialize<PharmInternalNoticeMsg>( messageBodyString );
            }
            else if (this.MessageHeader.MessageId.EndsWith(MSG_ID_QRY_PMC_DAT))
            {
                if (this.MessageHeader.MessageId.StartsWith(PREFIX_SEND))
                {
                    this.MessageBody = deSerizalizer.Deserialize<PharmacistDataQryReqMsg>( messageBodyString );
                }
                else
                {
                    this.MessageBody = deSerizalizer.Deserialize<PharmacistDataQryRspMsg>( messageBodyString );
                }
            }
            else if (this.MessageHeader.MessageId.EndsWith(MSG_ID_UPD_PMC_DAT))
            {
                if (this.MessageHeader.MessageId.StartsWith(PREFIX_SEND))
                {
                    this.MessageBody = deSerizalizer.Deserialize<PharmacistDataUpdReqMsg>( messageBodyString );
                }
                else
                {
                    this.MessageBody = deSerizalizer.Deserialize<GeneralRspMsg>( messageBodyString );
                }
            }
            else if (this.MessageHeader.MessageId.EndsWith(MSG_ID_DEL_PMC_DAT))
            {
                if (this.MessageHeader.MessageId.StartsWith(PREFIX_SEND))
                {
                    this.MessageBody = deSerizalizer.Deserialize<PharmacistDataDelReqMsg>( messageBodyString );
                }
                else
                {
                    this.MessageBody = deSerizalizer.Deserialize<GeneralRspMsg>( messageBodyString );
                }
            }
        }

        /// <summary>
        /// Serializes the body first so its byte length can go into BodyLength before the header is
        /// serialized. The layout is header, separator, then body. Example: a 120-byte header and a
        /// 50-byte body give a 174-byte array with the body starting at offset 124. With no body
        /// the array is the header plus 4 bytes. Calling this mutates MessageHeader.BodyLength.
        /// </summary>
        public byte[] GetMessageBytes()
        {
            // encode body by json serializer
            JavaScriptSerializer serializer = new JavaScriptSerializer();

            // UTF-8 바이트 인코딩
            UTF8Encoding encoding = new UTF8Encoding();

            // body message bytes
            byte[] bodyMessageBytes = null;

            if (this.MessageBody != null)
            {
                string messageBodyString = serializer.Serialize( this.MessageBody );
                bodyMessageBytes = encoding.GetBytes( messageBodyString );
            }

            // This is a UTF-8 byte count, not a character count; non-ASCII text such as Korean
            // takes more bytes than characters.
            this.MessageHeader.BodyLength = ( bodyMessageBytes != null ) ? bodyMessageBytes.Length.ToString() : "0";

            // encode header by json serializer
            string headerMessageString = serializer.Serialize( this.MessageHeader );

            byte[] headerMessageBytes = encoding.GetBytes( headerMessageString );

            // END_OF_HEADER.Length counts characters, which here equal its bytes because the
            // separator is ASCII.
            int allSize = headerMessageBytes.Length + END_OF_HEADER.Length;
            if (bodyMessageBytes != null)
            {
                allSize = allSize + bodyMessageBytes.Length;
            }

            byte[] _bytes = new byte[allSize];

            Buffer.BlockCopy( headerMessageBytes, 0, _bytes, 0, headerMessageBytes.Length );
            // The separator is copied right after the header bytes, so a reader can split the
            // frame at the first CR LF CR LF.
            Buffer.BlockCopy( encoding.GetBytes( END_OF_HEADER ), 0, _bytes, headerMessageBytes.Length, END_OF_HEADER.Length );

            if (bodyMessageBytes != null)
            {
                // The body starts at the header length plus 4, directly after the separator.
                Buffer.BlockCopy( bodyMessageBytes, 0, _bytes, headerMessageBytes.Length + END_OF_HEADER.Length, bodyMessageBytes.Length );
            }

            return _bytes;
        }

        /// <summary>
        /// Gzips the complete frame produced by GetMessageBytes, header included, so the separator
        /// and header are only visible after decompression.
        /// </summary>
        public byte[] GetMessageBytesWithCompression()
        {
            byte[] resultBytes = null;

            using ( var ms = new MemoryStream( GetMessageBytes() ) )
            using ( var cms = new MemoryStream() )
            {
                // Disposing the GZipStream writes the gzip trailer and also closes cms. ToArray is
                // still allowed on a closed MemoryStream, so the read after this block gets the
                // complete compressed output.
                using ( var gs = new GZipStream( cms, CompressionMode.Compress ) )
                {
                    ms.CopyTo( gs );
                }

                resultBytes = cms.ToArray();
            }

            return resultBytes;
        }

        #endregion | method |

    }
}
