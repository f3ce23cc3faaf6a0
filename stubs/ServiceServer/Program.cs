// Stand-in for the remote service server (HNProperties.GetServiceDomainUrl()), which can't be had.
// HttpListener on 127.0.0.1:<port, default 18080>. It answers the paths PharmHttpAgent/HttpAgent call, using the
// Message/Service classes of Evdevio.Common as JSON (JavaScriptSerializer) exactly as the client sends and reads them.
// Every answer is computed from the request and the state file (args[1], default data/service_state.json beside
// the exe), which is written back after every POST. Update files and envelope images: GET /files/<name>,
// served from the "files" folder beside the state file. Usage: mono ServiceServer.exe [port] [state.json]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;
using Evdevio.Message.Service;
using Evdevio.Types;
using Code = Evdevio.Message.Service.ServiceMessageCodes.ResponseCode;

namespace Evdevio.Stubs.ServiceServer
{
    /// <summary>
    /// Answers the client's service calls from one in-memory State that Main loads from the data
    /// file and Serve writes back after each POST, including one that ends in 404, but not when
    /// deserializing or a handler throws. Serve routes GET /files/ to ServeFile, POST
    /// /content/&lt;type&gt; to Content, and every other POST path to the Handle switch, turning a
    /// null result into 404, a string into HTML and any other object into JSON. Replies are built
    /// by R, which fills version, result, resultCode and resultDesc by reflection, and most cases
    /// first check the pharmacy with Check or Partner. A usage auth (UsageAuth) makes the Session,
    /// found by serviceId, serviceDay and serviceSequence, that later content, supplyContent,
    /// reissue and supply result calls need.
    /// </summary>
    public static class Program
    {
        static readonly JavaScriptSerializer Js = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
        static readonly Encoding Utf8 = new UTF8Encoding(false);   // no BOM: the client decodes the bytes as UTF-8 as they are
        static State S;
        static string DataFile, FilesDir;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18080;
            DataFile = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "service_state.json"));
            FilesDir = Path.Combine(Path.GetDirectoryName(DataFile), "files");
            S = State.Load(DataFile);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("service server stand-in on http://127.0.0.1:{0}/, state {1}", port, DataFile);
            while (true) Serve(listener.GetContext());   // one request at a time: no locking needed
        }

        static void Serve(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            string path = req.Url.AbsolutePath;
            try
            {
                if (req.HttpMethod == "GET" && path.StartsWith("/files/")) ServeFile(req, ctx.Response, Uri.UnescapeDataString(path.Substring(7)));
                else if (req.HttpMethod != "POST") Reply(ctx.Response, 405, "text/plain", "POST only");
                else
                {
                    string body;
                    using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                    object answer = path.StartsWith("/content/")
                        ? Content(path.Substring(9), Js.Deserialize<ServiceRequestMessage>(body))
                        : Handle(path, body, req.Url.GetLeftPart(UriPartial.Authority) + "/");
                    S.Save(DataFile);
                    if (answer == null) Reply(ctx.Response, 404, "text/plain", "no such path or service: " + path);
                    else if (answer is string) Reply(ctx.Response, 200, "text/html; charset=utf-8", (string)answer);
                    else Reply(ctx.Response, 200, "application/json; charset=utf-8", Js.Serialize(answer));
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine("{0} {1} failed: {2}", req.HttpMethod, path, e);
                try { Reply(ctx.Response, 500, "text/plain", e.Message); } catch { }
            }
            Console.WriteLine("{0} {1} -> {2}", req.HttpMethod, path, ctx.Response.StatusCode);
        }

        // HttpAgent reads a body only when Content-Length > 0 or the reply is chunked, so the length is always set.
        static void Reply(HttpListenerResponse res, int status, string type, string text)
        {
            byte[] b = Utf8.GetBytes(text);
            res.StatusCode = status;
            res.ContentType = type;
            res.ContentLength64 = b.Length;
            res.OutputStream.Write(b, 0, b.Length);
            res.Close();
        }

        // HttpAgent.GetResource sends If-Modified-Since; 304 makes it return null (it catches the WebException).
        static void ServeFile(HttpListenerRequest req, HttpListenerResponse res, string name)
        {
            string file = Path.Combine(FilesDir, name);
            if (name.Contains("..") || name.IndexOfAny(new[] { '/', '\\' }) >= 0 || !File.Exists(file)) { Reply(res, 404, "text/plain", "no file " + name); return; }
            DateTime modified = File.GetLastWriteTimeUtc(file);
            modified = modified.AddTicks(-(modified.Ticks % TimeSpan.TicksPerSecond));
            res.AddHeader("Last-Modified", modified.ToString("R"));
            DateTime since;
            if (DateTime.TryParse(req.Headers["If-Modified-Since"], CultureInfo.InvariantCulture,
                    DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out since) && modified <= since)
            {
                res.StatusCode = 304;
                res.Close();
                return;
            }
            byte[] b = File.ReadAllBytes(file);
            res.ContentType = name.EndsWith(".png") ? "image/png" : "application/octet-stream";
            res.ContentLength64 = b.Length;
            res.OutputStream.Write(b, 0, b.Length);
            res.Close();
        }

        static object Handle(string path, string body, string baseUrl)
        {
            Pharmacy p = null;
            Code c;
            switch (path)
            {
                // ---- subscription / partner (evreza) ----
                case "/service2/join":
                {
                    var q = D<SubscriptionAuthRequest>(body);
                    p = S.pharmacies.Find(x => !Blank(x.loginId) && x.loginId == q.loginId);
                    return Subscription(p == null ? Code.ID_NOT_FOUND : p.loginPassword != q.loginPassword ? Code.INCORRECT_PASSWORD : Code.OK, p);
                }
                case "/evreza/checksubs":
                {
                    var q = D<NorladorSubscriptionRequest>(body);
                    c = Partner(q.businessRegisterNo, q.serviceTempNo, out p);
                    var r = R<NorladorSubscriptionResponse>(c);
                    if (c != Code.OK) return r;
                    r.businessRegisterNo = p.businessRegisterNo; r.pharmName = p.pharmName; r.pharmOwnerName = p.pharmOwnerName;
                    r.serviceApplyDate = p.serviceApplyDate; r.ownerId = p.loginId; r.businessCompanyName = p.businessCompanyName;
                    r.pharmTelNo = p.pharmTelNo; r.pharmZipCode = p.pharmZipCode; r.pharmAddr = p.pharmAddr; r.pharmProgramName = p.pharmProgramName;
                    r.joinedYn = YN(!Blank(p.loginId));          // account made (createaccount) already
                    r.usedsubsYn = YN(p.setting != null);        // has been set up before
                    r.serviceId = p.serviceId; r.pricePlanCode = p.pricePlanCode; r.pricePlanName = p.pricePlanName;
                    r.pricePlanDesc = p.pricePlanDesc; r.pricePlanApplyDate = p.pricePlanApplyDate;
                    r.pricePlanProductList = p.products; r.evdevioProductList = p.products; r.dtsEnvlServiceWay = p.dtsEnvlServiceWay;
                    return r;
                }
                case "/evreza/createaccount":
                {
                    var q = D<NorladorPhamacyInfoJoinRequest>(body);
                    c = Partner(q.businessRegisterNo, q.serviceTempNo, out p);
                    if (c == Code.OK)
                        c = Blank(q.loginId) || Blank(q.loginPassword) ? Code.NOTNULL_FIELD_VALUE_BLANK
                          : S.pharmacies.Any(x => x != p && x.loginId == q.loginId) || !Blank(p.loginId) && p.loginId != q.loginId ? Code.ALREADY_EXISTING_ID
                          : Code.OK;
                    if (c == Code.OK)
                    {
                        p.loginId = q.loginId; p.loginPassword = q.loginPassword;
                        p.requiredAgreementFlag = q.requiredAgreementFlag; p.adAgreementFlag = q.adAgreementFlag;
                    }
                    return Subscription(c, p);
                }
                case "/evreza/checkidunique":
                {
                    var q = D<PbLoginIdUniqCheckRequest>(body);
                    return R<SimpleResponse>(Blank(q.ownerId) ? Code.NOTNULL_FIELD_VALUE_BLANK
                        : S.pharmacies.Any(x => x.loginId == q.ownerId) ? Code.ALREADY_EXISTING_ID : Code.OK);
                }
                case "/evreza/changepwd":
                {
                    var q = D<NorladorPharmacyInfoPwdChangeRequest>(body);
                    c = Partner(q.businessRegisterNo, q.serviceTempNo, out p);
                    if (c == Code.OK && Blank(q.loginPassword)) c = Code.NOTNULL_FIELD_VALUE_BLANK;
                    if (c == Code.OK) p.loginPassword = q.loginPassword;
                    return R<SimpleResponse>(c);
                }
                case "/evreza/envelopelist":
                {
                    var q = D<EnvelopeInfoListRequest>(body);            // serviceId only, no password
                    p = Ph(q.serviceId);
                    var r = R<EnvelopeInfoListResponse>(p == null ? Code.NOT_FOUND_PHARMACY_INFO : Code.OK);
                    if (p == null) return r;
                    r.pharmProgramName = p.pharmProgramName;
                    r.envelopeInfoList = S.envelopeForms.Select(x => new EnvelopeInfo
                    {
                        envelopeId = x.envelopeId, envelopeName = x.envelopeName,
                        thumbnailImageUrl = Abs(baseUrl, x.thumbnailImageUrl), sampleImageUrl = Abs(baseUrl, x.sampleImageUrl)
                    }).ToArray();
                    return r;
                }
                case "/evreza/phenvlupd":
                {
                    var q = D<PharmEnvelopeUpdateRequest>(body);         // serviceId only, no password
                    p = Ph(q.serviceId);
                    c = p == null ? Code.NOT_FOUND_PHARMACY_INFO
                      : !S.envelopeForms.Any(x => x.envelopeId == q.envelopeId) ? Code.NOT_FOUND_ENVELOPE_INFO : Code.OK;
                    if (c == Code.OK) p.envelopeId = q.envelopeId;
                    return R<SimpleResponse>(c);
                }

                // ---- usage auth (the content itself: Content below) ----
                case "/service2/privacyauth":
                {
                    var q = D<ServiceUsageAuthRequest>(body);
                    return UsageAuth(q.serviceAuthInfo, q.customerInfo, q.prescriptionInfo, q.contentSupplyHistorySummaryList, q.uniqueKey, null);
                }
                case "/service2/privacyreauth":
                {
                    var q = D<ServiceReissueAuthRequest>(body);
                    return UsageAuth(q.serviceAuthInfo, q.customerInfo, null, q.ContentSupplyHistorySummaryList, null, q);
                }
                case "/service2/supplyContent":
                {
                    var q = D<FindSupplyContentRequest>(body);
                    c = Check(q.serviceId, q.servicePassword, out p);
                    Session s = c != Code.OK ? null : S.sessions.Find(x => x.serviceId == q.serviceId && x.serviceDay == q.serviceDay && x.serviceSequence == q.serviceSequence);
                    if (c == Code.OK && (s == null || s.content == null)) c = Code.NOT_DEFINE_ERROR;
                    var r = R<FindSupplyContentResponse>(c, c == Code.NOT_DEFINE_ERROR ? "no content supplied for this service" : null);
                    if (c == Code.OK) r.supplyContent = s.content;
                    return r;
                }

                // ---- reports ----
                case "/report/serviceSupplyResult":
                {
                    var q = D<ServiceSupplyResultReport>(body);          // no password: the usage auth hash key stands for it
                    Session s = S.sessions.Find(x => x.serviceId == q.serviceId && x.serviceDay == q.serviceDay
                                                     && x.serviceSequence == q.serviceSequence && x.hashKey == q.serviceUsageAuthHashKey);
                    var r = R<ServiceSupplyResultResponse>(s == null ? Code.NOT_DEFINE_ERROR : Code.OK, s == null ? "no such usage auth" : null);
                    if (s == null) return r;
                    S.supplyReports.Add(q);
                    s.reported = true;
                    bool hnsSupplied = (q.serviceSupplyResult ?? new List<ServiceSupplyResult>())
                        .Any(x => x.result == "S" && x.serviceType != null && x.serviceType.StartsWith("HNS"));
                    if (hnsSupplied && s.content != null)
                    {
                        r.contentMngtSeq = s.content.contentMngtSeq;
                        r.contentCategoryCode = s.content.contentCategoryCode;
                        r.contentProvidingTime = s.content.contentProvidingTime;
                        if (!Blank(s.customerKey) && !S.contentHistory.Any(h => h.serviceId == s.serviceId && h.customerKey == s.customerKey
                                && h.contentMngtSeq == s.content.contentMngtSeq && h.contentProvidingTime == s.content.contentProvidingTime))
                        {
                            S.contentHistory.Add(Fill(new HistoryEntry { serviceId = s.serviceId, customerKey = s.customerKey },
                                s.content, s.content.contentProvidingTime));
                        }
                    }
                    r.contentSupplyHistorySummaryList = Hist(s.serviceId, s.customerKey, null, null).Select(h => new ContentSupplyHistorySummary
                    {
                        contentMngtSeq = h.contentMngtSeq, contentCategoryCode = h.contentCategoryCode, contentProvidingTime = h.contentProvidingTime
                    }).ToList();
                    return r;
                }
                case "/report/serviceError":
                case "/report/programStatus":
                {
                    // Kept as raw objects: ServiceErrorReport has no parameterless constructor. Neither sends a password.
                    var q = Js.Deserialize<Dictionary<string, object>>(body);
                    q["receivedTime"] = Now();
                    (path == "/report/serviceError" ? S.errorReports : S.statusReports).Add(q);
                    object id;
                    return R<SimpleResponse>(q.TryGetValue("serviceId", out id) && Ph(Convert.ToInt32(id)) != null ? Code.OK : Code.NOT_FOUND_PHARMACY_INFO);
                }

                // ---- content history ----
                case "/select/contentHistory":
                {
                    var q = D<ContentProvidingHistoryRequest>(body);
                    c = Check(q.serviceId, q.servicePassword, out p);
                    var r = R<ContentProvidingHistoryResponse>(c);
                    if (c == Code.OK) r.contentPrividingHistoryList = Hist(p.serviceId, q.customerKey, q.searchStartDate, q.searchEndDate);
                    return r;
                }
                case "/delete/contentHistory":
                {
                    var q = D<ContentHistoryDeleteRequest>(body);
                    c = Check(q.serviceId, q.servicePassword, out p);
                    var r = R<ContentHistoryDeleteResponse>(c);
                    if (c != Code.OK) return r;
                    var times = (q.contentProvidingTimeList ?? new List<string>()).Select(Digits).Where(t => t.Length > 0).ToList();
                    int id = p.serviceId;
                    r.deleteCount = S.contentHistory.RemoveAll(h => h.serviceId == id && h.customerKey == q.customerKey
                                                                   && times.Any(t => Digits(h.contentProvidingTime).StartsWith(t)));
                    return r;
                }
                case "/select/batchcontenthist":
                {
                    var q = D<ContentProvidingHistoryBatchRequest>(body);
                    c = Check(q.serviceId, q.servicePassword, out p);
                    var r = R<ContentProvidingHistoryBatchResponse>(c);
                    if (c != Code.OK) return r;
                    int id = p.serviceId, seq;
                    r.customerHistoryItemList = (q.customerList ?? new List<CustomerItem>()).Select(x => new CustomerHistoryItem
                    {
                        customerSeq = int.TryParse(x.customerSeq, out seq) ? seq : 0,
                        contentPrividingHistoryList = Hist(id, x.customerKey, q.searchStartDate, q.searchEndDate)
                    }).ToList();
                    r.customerCount = r.customerHistoryItemList.Count;
                    return r;
                }
                case "/select/contentdetail":
                {
                    var q = D<ContentDetailInfoRequest>(body);
                    c = Check(q.serviceId, q.servicePassword, out p);
                    var r = R<ContentProvidingHistoryResponse>(c);
                    if (c == Code.OK)
                        r.contentPrividingHistoryList = (q.contentSupplyHistorySummaryList ?? new List<ContentSupplyHistorySummary>())
                            .Select(x => new { x, d = S.contents.Find(k => k.contentMngtSeq == x.contentMngtSeq) })
                            .Where(v => v.d != null).Select(v => Fill(new ContentPrividingHistory(), v.d, v.x.contentProvidingTime)).ToList();
                    return r;
                }

                // ---- service control ----
                case "/control/serviceStatus":
                {
                    var q = D<ServiceControlStatusRequest>(body);
                    c = Check(q.serviceId, q.servicePassword, out p);
                    var r = R<ServiceControlStatusResponse>(c);
                    if (c == Code.OK)
                        r.serviceControlItemList = p.products.Select(x => p.serviceControl.Find(k => k.serviceType == x.productCode)
                            ?? new ServiceControlItem { serviceType = x.productCode, operation = "RELEASE" }).ToList();
                    return r;
                }
                case "/control/service":
                {
                    var q = D<ServiceControlRequest>(body);
                    c = Check(q.serviceId, q.servicePassword, out p);
                    var r = R<ServiceControlResponse>(c);
                    if (c == Code.OK)
                        r.serviceControlItemList = (q.serviceControlItemList ?? new List<ServiceControlItem>()).Select(x => Control(p, x)).ToList();
                    return r;
                }

                // ---- settings, data PCs, pharmacist name print option ----
                case "/setting/upload":
                {
                    var q = D<PharmServiceSettingUploadRequest>(body);
                    c = Check(q.serviceId, q.servicePassword, out p);
                    if (c == Code.OK && q.serviceSetting == null) c = Code.NOTNULL_FIELD_VALUE_BLANK;
                    if (c == Code.OK)
                    {
                        p.setting = q.serviceSetting;
                        p.setting.lastUpdatePcName = p.setting.lastUpdatePcName ?? q.requestPcName;
                        p.setting.lastUpdateTime = p.setting.lastUpdateTime ?? Now();
                    }
                    return R<PharmServiceSettingUploadResponse>(c);
                }
                case "/setting/download":
                {
                    var q = D<PharmServiceSettingDownloadRequest>(body);
                    c = Check(q.serviceId, q.servicePassword, out p);
                    if (c == Code.OK && p.setting == null) c = Code.NOT_EXIST_ADDITIONAL_INO;
                    var r = R<PharmServiceSettingDownloadResponse>(c, c == Code.NOT_EXIST_ADDITIONAL_INO ? "no setting uploaded yet" : null);
                    if (c != Code.OK) return r;
                    r.serviceSetting = p.setting;
                    r.serviceSetting.mainDataPc = p.dataPcs.Find(x => x.dataPcType == DataPcTypes.MAIN) ?? p.setting.mainDataPc;
                    r.serviceSetting.showPharmacistNameFlag = p.showPharmacistNameFlag;
                    return r;
                }
                case "/setting/get-datapc":
                case "/setting/set-datapc":
                case "/setting/del-datapc":
                {
                    var q = D<PharmDataPcRequest>(body);
                    c = Check(q.serviceId, q.servicePassword, out p);
                    bool get = path == "/setting/get-datapc";
                    if (c == Code.OK && !get && (q.dataPcInfo == null || q.dataPcInfo.dataPcType == null)) c = Code.NOTNULL_FIELD_VALUE_BLANK;
                    if (c == Code.OK && !get)
                    {
                        p.dataPcs.RemoveAll(x => x.dataPcType == q.dataPcInfo.dataPcType);   // one PC per type (MAIN, SUB)
                        if (path == "/setting/set-datapc")
                        {
                            q.dataPcInfo.updateTime = Now();      // the client keeps this as the main PC's RegisterTime
                            p.dataPcs.Add(q.dataPcInfo);
                        }
                    }
                    var r = R<PharmDataPcResponse>(c);
                    if (c == Code.OK) r.dataPcInfos = p.dataPcs;
                    return r;
                }
                case "/setting/set-print-pharmacist":
                case "/setting/get-print-pharmacist":
                {
                    var q = D<PharmacistNamePrintRequest>(body);         // the get sends a BasicRequest: same fields minus two
                    c = Check(q.serviceId, q.servicePassword, out p);
                    if (c == Code.OK && path == "/setting/set-print-pharmacist")
                    {
                        p.showPharmacistNameFlag = q.showPharmacistNameFlag;
                        if (p.setting != null) p.setting.showPharmacistNameFlag = q.showPharmacistNameFlag;
                    }
                    var r = R<PharmacistNamePrintResponse>(c);
                    r.showPharmacistNameFlag = c == Code.OK && p.showPharmacistNameFlag;
                    return r;
                }

                // ---- client program update (no password is sent) ----
                case "/client/update":
                {
                    var q = D<ClientProgramUpdateRequest>(body);
                    p = Ph(q.serviceId);
                    var r = R<ClientProgramUpdateResponse>(p == null ? Code.NOT_FOUND_PHARMACY_INFO : Code.OK);
                    if (p == null) return r;
                    var ups = new List<ClientProgramUpdate>();
                    foreach (var v in q.programVersion ?? new ClientProgramVersion[0])
                    {
                        var n = S.clientPrograms.Find(x => x.progId == v.progId);   // only posted ids: the client indexes its table by progId
                        if (n == null || Ver(n.progVersion) <= Ver(v.progVersion)) continue;
                        string file = Path.Combine(FilesDir, n.progFileName);
                        ups.Add(new ClientProgramUpdate
                        {
                            progId = n.progId, progVersion = n.progVersion, progFileName = n.progFileName,
                            updateMethod = n.updateMethod, installArgs = n.installArgs,
                            downloadUrl = baseUrl + "files/" + Uri.EscapeDataString(n.progFileName),   // absolute: GetResource runs with no BaseUri
                            md5 = File.Exists(file) ? Md5(file) : null
                        });
                    }
                    r.updateCount = ups.Count;
                    r.updateInfos = ups.ToArray();
                    r.updateType = ups.Any(x => x.progId == "STUP") ? "WHOLE" : "PART";
                    r.updateDetails = string.Join(", ", ups.Select(x => x.progId + " " + x.progVersion));
                    return r;
                }
            }
            return null;
        }

        // Auth and service choice for /service2/privacyauth (rx given) and /service2/privacyreauth (re given).
        static ServiceUsageAuthResponse UsageAuth(ServiceAuthInfo a, CustomerInfo cust, PrescriptionInfo rx,
            List<ContentSupplyHistorySummary> seen, string uniqueKey, ServiceReissueAuthRequest re)
        {
            Pharmacy p = null;
            Code c = a == null ? Code.NOTNULL_FIELD_VALUE_BLANK : Check(a.serviceId, a.servicePassword, out p);
            var r = new ServiceUsageAuthResponse
            {
                version = "2.0", serviceId = a == null ? 0 : a.serviceId, authResult = "F",
                clinicConfirmFlag = "N", contentSelectionFlag = "N", duplRequestFlag = "N",   // the client calls Equals on all three
                clinicInfoList = new List<ClinicItem>(), pharmGroupItemList = new List<PharmGroupItem>(),
                contentItemList = new List<ContentItem>(), serviceSupplyInfoList = new List<ServiceSupplyInfo>()
            };
            Session old = null;
            if (c == Code.OK && re != null)
            {
                old = S.sessions.Find(x => x.serviceId == p.serviceId && x.serviceDay == re.serviceDay && x.serviceSequence == re.serviceSequence);
                if (old == null) c = Code.NOT_DEFINE_ERROR;
            }
            List<string> wanted = c != Code.OK ? null : (a.requestServiceTypeList ?? new List<string>()).Distinct()
                .Where(t => p.products.Any(x => x.productCode == t)).ToList();
            if (c == Code.OK && wanted.Count == 0) c = Code.NOT_FOUND_PRICE_PLAN;
            if (c != Code.OK)
            {
                r.authFailReasonCode = (int)c;
                r.authFailReasonDesc = c == Code.NOT_DEFINE_ERROR ? "no such service to reissue"
                    : c == Code.NOT_FOUND_PRICE_PLAN ? "none of the requested services is in the price plan" : c.ToString();
                return r;
            }
            r.authResult = "S";
            List<string> active = wanted.Where(t => !p.serviceControl.Any(k => k.serviceType == t && k.operation == "STOP")).ToList();
            if (active.Count == 0)
            {
                // 105 comes with authResult "S": ServiceAuthResultHandlingWorker checks it and stops without a supply.
                r.authFailReasonCode = (int)Code.ALL_SERVICE_LIMITED;
                r.authFailReasonDesc = "all requested services are stopped: " + string.Join(",", wanted);
                return r;
            }
            int day = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
            Session s = old;
            if (s == null)
            {
                int id = p.serviceId;
                s = new Session
                {
                    serviceId = id, serviceDay = day, uniqueKey = uniqueKey, prescription = rx,
                    serviceSequence = S.sessions.Count(x => x.serviceId == id && x.serviceDay == day) + 1
                };
                r.duplRequestFlag = YN(!Blank(uniqueKey) && S.sessions.Any(x => x.serviceId == id && x.uniqueKey == uniqueKey));
                S.sessions.Add(s);
            }
            if (cust != null && !Blank(cust.customerKey)) s.customerKey = cust.customerKey;
            s.hashKey = Guid.NewGuid().ToString("N");
            s.authTime = Now();
            s.reported = false;
            s.supplies = active.Select(t => new ServiceSupplyInfo
            {
                serviceType = t,
                serviceUrl = "content/" + t,      // relative, no leading '/': the client posts to ServiceContextName + "/" + serviceUrl
                outputMethod = t != "DTS_ENVL" ? "PRN"
                    : p.dtsEnvlServiceWay == "PRN" && a.dtsDirectPrintFlag == "Y" ? "PRN"
                    : p.dtsEnvlServiceWay == "IMG" ? "IMG" : "DATA",
                serviceSupplyOptions = new List<ServiceSupplyOption>()
            }).ToList();
            s.content = active.Any(t => t.StartsWith("HNS")) ? PickContent(p, s, seen) : null;
            if (re == null) AskChoices(p, s, r);
            r.serviceDay = s.serviceDay;
            r.serviceSequence = s.serviceSequence;
            r.serviceUsageAuthHashKey = s.hashKey;
            r.serviceSupplyInfoList = s.supplies;
            r.supplyContent = s.content;
            return r;
        }

        // The questions a new request may get: the clinic, when the data file holds more than one clinic of the
        // prescription's hospital; the content, when more than one content of the catalogue fits its disease code
        // (the one handed out is then the one chosen with the content request).
        static void AskChoices(Pharmacy p, Session s, ServiceUsageAuthResponse r)
        {
            string hospital = s.prescription == null ? null : s.prescription.hospitalOrgCode;
            List<ClinicDef> clinics = S.clinics.Where(x => !Blank(hospital) && x.hospitalOrgCode == hospital).OrderBy(x => x.clinicOrder).ToList();
            if (clinics.Count > 1)
            {
                r.clinicConfirmFlag = "Y";
                r.clinicInfoList = clinics.Select(x => new ClinicItem { clinicSeq = x.clinicSeq, clinicName = x.clinicName, clinicOrder = x.clinicOrder }).ToList();
                r.pharmGroupItemList = p.pharmGroups.Where(g => clinics.Any(x => x.clinicSeq == g.clinicSeq)).ToList();
            }
            string dz = s.prescription == null ? "" : s.prescription.diseaseCode ?? "";
            List<ContentDef> fitting = S.contents.Where(x => !Blank(x.diseaseCodePrefix) && dz.StartsWith(x.diseaseCodePrefix)).ToList();
            if (s.content != null && fitting.Count > 1)
            {
                r.contentSelectionFlag = "Y";
                r.contentItemList = fitting.Select(x => new ContentItem
                {
                    contentMngtSeq = x.contentMngtSeq, contentIssueNo = x.contentIssueNo, diseaseName = x.diseaseName,
                    contentTitle = x.contentTitle, contentDesc = x.contentDesc
                }).ToList();
                s.content = null;
            }
        }

        // First content not yet given to this customer, preferring one whose disease code prefix fits the prescription.
        static ContentPrividingHistory PickContent(Pharmacy p, Session s, List<ContentSupplyHistorySummary> seen)
        {
            var used = new HashSet<int>((seen ?? new List<ContentSupplyHistorySummary>()).Select(x => x.contentMngtSeq));
            if (!Blank(s.customerKey)) used.UnionWith(Hist(p.serviceId, s.customerKey, null, null).Select(h => h.contentMngtSeq));
            string dz = s.prescription == null ? "" : s.prescription.diseaseCode ?? "";
            ContentDef pick = S.contents.Where(x => !used.Contains(x.contentMngtSeq))
                .OrderByDescending(x => !Blank(x.diseaseCodePrefix) && dz.StartsWith(x.diseaseCodePrefix)).FirstOrDefault()
                ?? S.contents.FirstOrDefault();
            return pick == null ? null : Fill(new ContentPrividingHistory(), pick, Now());
        }

        // The content posted to a serviceUrl: List<DrugTakingGuide> for DATA, HTML for PRN/IMG.
        static object Content(string type, ServiceRequestMessage q)
        {
            Session s = S.sessions.Find(x => x.serviceId == q.serviceId && x.serviceDay == q.serviceDay
                                             && x.serviceSequence == q.serviceSequence && x.hashKey == q.serviceUsageAuthHashKey);
            ServiceSupplyInfo sup = s == null ? null : s.supplies.Find(x => x.serviceType == type);
            if (sup == null) return null;
            if (!Blank(q.confirmedClinicCode) || q.confirmedGroupSeq > 0)
            {
                s.confirmedClinicCode = q.confirmedClinicCode;
                s.confirmedGroupSeq = q.confirmedGroupSeq;
            }
            if (q.includingContentFlag == "N") s.content = null;
            else if (q.selectedContentMngtSeq > 0)
            {
                ContentDef d = S.contents.Find(x => x.contentMngtSeq == q.selectedContentMngtSeq);
                if (d != null) s.content = Fill(new ContentPrividingHistory(), d, Now());
            }
            return sup.outputMethod == "DATA" ? (object)Guides(s) : Html(Ph(s.serviceId), s, type);
        }

        static List<DrugTakingGuide> Guides(Session s)
        {
            var list = new List<DrugTakingGuide>();
            foreach (DrugUsageInfo d in s.prescription == null || s.prescription.prescriptionDrugList == null
                         ? new List<DrugUsageInfo>() : s.prescription.prescriptionDrugList)
            {
                DrugTakingGuide k = S.drugs.Find(x => x.drugCode == d.drugCode) ?? S.drugs.Find(x => x.drugCode == d.alterDrugCode) ?? new DrugTakingGuide();
                list.Add(new DrugTakingGuide
                {
                    drugCode = d.drugCode, drugName = d.drugName ?? k.drugName,
                    drugTakingDays = d.drugTakingDays, drugTakingCountAday = d.drugTakingCountAday, drugTakingAmount = d.drugTakingAmount,
                    drugImageUrl = k.drugImageUrl, drugShapeDesc = k.drugShapeDesc, ingredientNames = k.ingredientNames,
                    drugMakerName = k.drugMakerName, drugUnit = k.drugUnit, effectGroup = k.effectGroup, effect = k.effect,
                    drugKeepManner = k.drugKeepManner, sideEffectEnvelope = k.sideEffectEnvelope, sideEffectA4 = k.sideEffectA4,
                    shortDiseasCareImageUrl = k.shortDiseasCareImageUrl, pictogramImageUrl1 = k.pictogramImageUrl1,
                    pictogramImageUrl2 = k.pictogramImageUrl2, pictogramImageUrl3 = k.pictogramImageUrl3,
                    specificDrugTakingDesc = string.Format(CultureInfo.InvariantCulture, "1일 {0}회, 1회 {1}, {2}일분",
                        d.drugTakingCountAday, d.drugTakingAmount, d.drugTakingDays)
                });
            }
            return list;
        }

        // $token$ placeholders are filled in by the client (TokenValueTranslator) after download.
        static string Html(Pharmacy p, Session s, string type)
        {
            var h = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>").Append(E(type)).Append("</title></head><body>");
            h.AppendFormat("<h2>{0}</h2><p>$customerName$ 님 $patientBdayNo$ / 처방의 $doctorName$ ({1}) / $pharmacistName$</p>",
                E(p.pharmName), E(s.prescription == null ? null : s.prescription.hospitalName));
            ClinicDef clinic = S.clinics.Find(x => x.clinicSeq.ToString() == s.confirmedClinicCode);
            if (clinic != null) h.AppendFormat("<p>진료과: {0}</p>", E(clinic.clinicName));
            if (type.StartsWith("DTS"))
            {
                if (type == "DTS_ENVL")
                    h.AppendFormat("<p>약봉투 양식: {0}</p>", E((S.envelopeForms.Find(x => x.envelopeId == p.envelopeId) ?? new EnvelopeInfo { envelopeName = "기본" }).envelopeName));
                h.Append("<table border=\"1\"><tr><th>약품명</th><th>효능</th><th>복용법</th><th>주의</th><th>보관</th></tr>");
                foreach (DrugTakingGuide g in Guides(s))
                    h.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>", E(g.drugName), E(g.effect),
                        E(g.specificDrugTakingDesc), E(type == "DTS_ENVL" ? g.sideEffectEnvelope : g.sideEffectA4), E(g.drugKeepManner));
                h.Append("</table><p>약제비 $totalDrugCharge$원 / 본인부담 $patientBearingCharge$원 / 수납 $totalCharge$원 / 현금영수증 $cashReceiptNo$</p>");
            }
            if (s.content != null && (type.StartsWith("HNS") || type == "DTS_A4" || type == "DTS_B5"))
                h.AppendFormat("<h3>{0}</h3><p>{1}</p><p>{2}</p>", E(s.content.contentTitle), E(s.content.contentDesc), E(s.content.contentUrl));
            return h.Append("</body></html>").ToString();
        }

        static ServiceControlItem Control(Pharmacy p, ServiceControlItem x)
        {
            var o = new ServiceControlItem { serviceType = x.serviceType, operation = x.operation, stopDate = x.stopDate, releaseDate = x.releaseDate };
            Code c = !p.products.Any(k => k.productCode == x.serviceType) ? Code.NOT_FOUND_PRICE_PLAN
                   : x.operation != "STOP" && x.operation != "RELEASE" ? Code.NOTNULL_FIELD_VALUE_BLANK : Code.OK;
            if (c == Code.OK)
            {
                ServiceControlItem prev = p.serviceControl.Find(k => k.serviceType == x.serviceType);
                if (x.operation == "STOP") o.stopDate = o.stopDate ?? DateTime.Now.ToString("yyyy-MM-dd");
                else { o.releaseDate = o.releaseDate ?? DateTime.Now.ToString("yyyy-MM-dd"); o.stopDate = o.stopDate ?? (prev == null ? null : prev.stopDate); }
                p.serviceControl.Remove(prev);
                p.serviceControl.Add(new ServiceControlItem { serviceType = o.serviceType, operation = o.operation, stopDate = o.stopDate, releaseDate = o.releaseDate });
            }
            o.handleResultCode = ((int)c).ToString("00");
            o.handleResultDesc = c.ToString();
            return o;
        }

        static SubscriptionAuthResponse Subscription(Code c, Pharmacy p)
        {
            var r = R<SubscriptionAuthResponse>(c);
            if (c != Code.OK) return r;
            r.serviceId = p.serviceId; r.pharmacyName = p.pharmName;
            r.pricePlanCode = p.pricePlanCode; r.pricePlanName = p.pricePlanName; r.pricePlanDesc = p.pricePlanDesc;
            r.pricePlanApplyDate = p.pricePlanApplyDate;
            r.pricePlanProductList = p.products; r.evdevioProductList = p.products; r.dtsEnvlServiceWay = p.dtsEnvlServiceWay;
            return r;
        }

        // ---- helpers ----
        // Every reply type has version/result/resultCode/resultDesc fields; the client tests result == "S".
        static T R<T>(Code code, string desc = null) where T : new()
        {
            var o = new T();
            typeof(T).GetField("version").SetValue(o, "2.0");
            typeof(T).GetField("result").SetValue(o, code == Code.OK ? "S" : "F");
            typeof(T).GetField("resultCode").SetValue(o, ((int)code).ToString("00"));
            typeof(T).GetField("resultDesc").SetValue(o, desc ?? code.ToString());
            return o;
        }

        static Code Check(int serviceId, string password, out Pharmacy p)
        {
            p = Ph(serviceId);
            return p == null ? Code.ID_NOT_FOUND : p.loginPassword != password ? Code.INCORRECT_PASSWORD : Code.OK;
        }

        static Code Partner(string businessNo, string tempNo, out Pharmacy p)
        {
            string b = Digits(businessNo);
            p = b.Length == 0 ? null : S.pharmacies.Find(x => Digits(x.businessRegisterNo) == b);
            return b.Length == 0 ? Code.NOTNULL_FIELD_VALUE_BLANK : p == null ? Code.NOT_FOUND_BUSINESS_REGISTER_NO
                 : Digits(p.serviceTempNo) != Digits(tempNo) ? Code.NOT_MATCH_SVC_SUBS_AUTH : Code.OK;
        }

        static List<ContentPrividingHistory> Hist(int serviceId, string customerKey, string from, string to)
        {
            string f = Digits(from), t = Digits(to);
            return S.contentHistory.Where(h => h.serviceId == serviceId && h.customerKey == customerKey
                    && (f.Length < 8 || string.CompareOrdinal(Digits(h.contentProvidingTime), 0, f, 0, 8) >= 0)
                    && (t.Length < 8 || string.CompareOrdinal(Digits(h.contentProvidingTime), 0, t, 0, 8) <= 0))
                .Select(h => Fill(new ContentPrividingHistory(), h, h.contentProvidingTime)).ToList();
        }

        static T Fill<T>(T o, ContentPrividingHistory x, string time) where T : ContentPrividingHistory
        {
            o.contentMngtSeq = x.contentMngtSeq; o.contentCategoryCode = x.contentCategoryCode; o.contentTitle = x.contentTitle;
            o.contentDesc = x.contentDesc; o.contentCategory = x.contentCategory; o.contentUrl = x.contentUrl; o.contentProvidingTime = time;
            return o;
        }

        static Pharmacy Ph(int serviceId) { return S.pharmacies.Find(x => x.serviceId == serviceId); }
        static T D<T>(string body) { return Js.Deserialize<T>(body); }
        static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
        static bool Blank(string s) { return string.IsNullOrEmpty(s); }
        static string YN(bool b) { return b ? "Y" : "N"; }
        static string Digits(string s) { return new string((s ?? "").Where(char.IsDigit).ToArray()); }
        static string E(string s)   // only the markup characters: Mono's HtmlEncode turns every Hangul letter into &#NNNNN;
        {
            return s == null ? "" : s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }
        static string Abs(string baseUrl, string url) { return Blank(url) || url.Contains("://") ? url : baseUrl + "files/" + url; }
        static Version Ver(string v) { Version r; return Version.TryParse(v, out r) ? r : new Version(0, 0); }
        static string Md5(string file)
        {
            using (var m = MD5.Create()) return BitConverter.ToString(m.ComputeHash(File.ReadAllBytes(file))).Replace("-", "");
        }
    }
}
