using System;
using System.Runtime.InteropServices;

using Evdevio.Message;
using Evdevio.Logger;

namespace Evdevio
{
    /// <summary>
    /// COM clients bind to these DispIds and GUIDs, so changing them breaks callers that are
    /// already registered.
    /// </summary>
    [Guid("A2A7C4CD-877F-4F2E-B56B-358CA0B52CAA")]
    public interface EvdevioService_Interface
    {
        [DispId(1)]
        string RequestEvdevioService(string serviceId, string password, string prescription, string drugItems);

        [DispId(2)]
        void SetA4Printer(string printerName);

        [DispId(3)]
        string GetA4Printer();
    }

    /// <summary>
    /// The COM event interface of the broker; it raises no events.
    /// </summary>
    [Guid("7D3C1F52-2B4E-4F0A-9C61-5E8A4B2D9F10")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface EvdevioService_Events
    {
    }

    /// <summary>
    /// Only the interface members are exposed to COM, because ClassInterfaceType.None generates no
    /// class interface.
    /// </summary>
    [ComSourceInterfaces(typeof(EvdevioService_Events))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("251BC6CE-684E-47D1-844E-4774A2BCD3A4")]
    public class EvdevioSvcBroker : EvdevioService_Interface
    {
        /// <summary>
        /// A4 출력 연동을 위해 호출되며 아무런 기능도 수행하지 않는 메소드 
        /// </summary>
        /// <returns></returns>
        public string GetA4Printer()
        {
            // Always returns an empty string, whatever SetA4Printer was given.
            return "";
        }


        /// <summary>
        /// A4 출력 연동을 위해 호출되며 아무런 기능도 수행하지 않는 메소드 
        /// </summary>
        /// <param name="printerName">A4출력 대상 프린터명</param>
        public void SetA4Printer(string printerName)
        {
            Console.WriteLine(printerName);
        }

        /// <summary>
        /// 요청해온 서비스 Id에 해당하는 의약학 정보 검색 서비스를 요청한다.
        /// </summary>
        /// <param name="serviceId">서비스 아이디</param>
        /// <param name="password">인증 패스워드</param>
        /// <param name="prescription">처방 전문 데이터</param>
        /// <param name="drugItems">복약지도 대상 약품 전문 데이터</param>
        /// <returns>응답받은 결과</returns>
        public string RequestEvdevioService(string serviceId, string password, string prescription, string drugItems)
        {
            // 응답 결과를 초기화한다.
            string serviceResult = "{\"serviceResult\":\"F\",\"reasonCode\":202,\"reasonDescription\":\"헬스네비 UI 프로그램을 실행하여 주십시오. 실행되어있다면, 재시작 요청드립니다.\"" +
                                     ",\"serviceResultType\":0,\"imageFilePath\":null,\"drugTakingGuideList\":null}";

            // Any failure, such as a refused connection, a timeout or a bad length field, leaves
            // the preset JSON with reasonCode 202 in place, so callers always get a JSON answer
            // and never an exception.
            try
            {
                // 서버로 서비스 요청을 한다.
                serviceResult = MessageSender.SendMessage(prescription, drugItems);

                // 응답 결과를 로깅한다.
                AppLogger.WriteLine(serviceResult);
            }
            catch (Exception e)
            {
                AppLogger.WriteLine("Error Occured on requesting service as belows\r\n" + e.StackTrace);
            }

            // This is either the proxy's raw UTF-8 body or the preset failure JSON.
            return serviceResult;
        }
    }
}
