using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Evdevio.Config;
using Evdevio.Message;
using Evdevio.Message.Service;

namespace Evdevio.Const
{
    public class PharmServiceConst
    {
        // 서비스상품구분 코드
        /// <summary>
        /// 서비스상품구분코드 : 'DTS' - DrugTextSearch 기반서비스(DTS)
        /// </summary>
        public const string PROD_GRP_DTS = "DTS";
        /// <summary>
        /// 서비스상품구분코드 : 'HNS' - PelmeRel 컨텐츠 서비스(HNS)
        /// </summary>
        public const string PROD_GRP_HNS = "HNS";

        /// <summary>
        /// DTS 봉투 서비스 상품코드.
        /// </summary>
        public const string PROD_DTS_ENVL = "DTS_ENVL";

        /// <summary>
        /// DTS 용지 A4 서비스 상품코드.
        /// </summary>
        public const string PROD_DTS_A4 = "DTS_A4";

        /// <summary>
        /// DTS 용지 B5 서비스 상품코드.
        /// </summary>
        public const string PROD_DTS_B5 = "DTS_B5";

        /// <summary>
        /// HNS 용지 A4 서비스 상품코드.
        /// </summary>
        public const string PROD_HNS_A4 = "HNS_A4";

        /// <summary>
        /// HNS 용지 B5 서비스 상품코드.
        /// </summary>
        public const string PROD_HNS_B5 = "HNS_B5";

        /// <summary>
        /// DTS 봉투 서비스의 상품이름.
        /// </summary>
        public const string PROD_DTS_ENVL_NAME = "헬스네비 약봉투복약안내 서비스";

        /// <summary>
        /// DTS 용지 서비스의 상품이름.
        /// </summary>
        public const string PROD_DTS_PAPER_NAME = "헬스네비 용지복약안내 서비스";

        /// <summary>
        /// HNS 용지 서비스의 상품이름
        /// </summary>
        public const string PROD_HNS_PAPER_NAME = "헬스네비 컨텐츠 서비스";



        #region 서비스 메시지 Output 관련 구분값.
        /// <summary>
        /// 복약안내서 서비스 출력방식 = DTS로 작성된 복약안내서 DATA 전송(출력은 ServerGuideViewer)
        /// </summary>
        public const string OUTPUT_DATA = "DATA";

        /// <summary>
        /// 복약안내서 서비스 출력방식 = 출력/인쇄
        /// </summary>
        public const string OUTPUT_PRN = "PRN";

        /// <summary>
        /// 복약안내서 서비스 출력방식 = IE를 통한 IMG
        /// </summary>
        public const string OUTPUT_IMG = "IMG";
        #endregion


        #region 용지유형 (용지 코드값)
        /// <summary>
        /// 용지 크기 : 'A4' 
        /// </summary>
        public const string PAPER_SIZE_A4 = "A4";

        /// <summary>
        /// 용지 크기 : 'B5'
        /// </summary>
        public const string PAPER_SIZE_B5 = "B5";
        #endregion
        
        #region 출력 결과 코드
        /// <summary>
        /// 서비스 처리 결과에 따른 인쇄 결과  : '인쇄'
        /// </summary>
        public const string PRINT_OUTPUT_PAPR = "PAPR";

        /// <summary>
        /// 서비스 처리 결과에 따른 인쇄 결과  : '헬스네비 봉투'
        /// </summary>
        public const string PRINT_OUTPUT_NAVIENVL = "ENVL";
        #endregion

        #region ServicdControlMessage 관련 상수들.
        /// <summary>
        /// The wire value for release is the full word "RELEASE", unlike the four-letter codes used
        /// elsewhere, so the two sides must agree on this spelling.
        /// </summary>
        public const string CONTROL_OP_STOP = "STOP";
        public const string CONTROL_OP_RELS = "RELEASE";
        #endregion

        /// <summary>
        /// DTS 종이 타입 구분: '일반복사용지' 
        /// </summary>
        public const string PAPER_TYPE_NORMAL = "일반복사용지";

        /// <summary>
        /// DTS 종이 타입 구분: '봉투형식(A4,B5)' 
        /// </summary>
        public const string PAPER_TYPE_ENVL = "봉투형식(A4,B5)";

        /// <summary>
        /// DTS 용지 인쇄 방법 중 : "약물만 축약 하여 인쇄"
        /// </summary>
        public const string DTS_PRINT_ONEPAGE = "약물 축약 인쇄 (약물이 7개 까지만 인쇄 될 수 있음)";

        /// <summary>
        /// DTS 용지 인쇄 방법 중 : "약물이 여러페이지가 되더라도, 약물과 컨텐츠를 모두 인쇄"
        /// </summary>
        public const string DTS_PRINT_ALLDRUGS = "모두 인쇄 (여러장 인쇄될 수 있음)";

        /// <summary>
        /// This and the other DTS_PRINT_* strings are user-facing option texts. Code that compares
        /// against them depends on the exact wording.
        /// </summary>
        public const string DTS_PRINT_PRIORDRUGS = "약물 우선 인쇄 (컨텐츠 미출력 될 수 있음)";
        
        #region GUIDE_TYPE
        // 참고: Contents.guide_type
        /// <summary>
        /// 종이봉투서비스 [NaviGuide - Envelop]
        /// </summary>
        public const string GUIDE_TYPE_ENVL = "PGENVL";

        /// <summary>
        /// 종이용지서비스 [PrintGuide - Paper]
        /// </summary>
        public const string GUIDE_TYPE_PAPR = "PBPAPR";

        /// <summary>
        /// 용도없는 복약안내서
        /// </summary>
        public const string GUIDE_TYPE_NONE = "NONE";
        #endregion

        #region HelperFunctions
        /// <summary>
        /// Reads the price plan list from the config manager twice, once for the null check and
        /// once for the lookup. Returns String.Empty when no price plan list is loaded, so callers
        /// cannot tell "no plan" from "code not in plan".
        /// </summary>
        public static string GetProductNameByCode(string prodCode)
        {
            string prodName = String.Empty;
            if (HNConfigManager.Instance.GetPricePlanProductList() != null)
            {
                prodName = GetProductNameByCode(prodCode, HNConfigManager.Instance.GetPricePlanProductList());
            }
            return prodName;
        }


        /// <summary>
        /// 서비스 상품코드에 대한 상품명을 조회한다.
        /// </summary>
        /// <param name="prodCode">상품코드(한개)</param>
        /// <param name="productList">사용가능한 서비스 상품목록</param>
        /// <returns>조회된 상품명. 찾지 못하면 String.Empty를 반환</returns>
        public static string GetProductNameByCode(string prodCode, List<PricePlanProduct> productList)
        {
            string prodName = String.Empty;

            // Matching is exact and case-sensitive through string.Equals. A product whose
            // productCode is null throws here, and a null productList throws before any filtering.
            List<PricePlanProduct> prods = productList.Where(p => p.productCode.Equals(prodCode)).ToList();
            // Where never returns null, so only the Count test matters. When the plan holds
            // duplicate codes, the first entry in list order wins.
            if (prods != null && prods.Count > 0)
            {
                prodName = prods[0].productName;
            }

            return prodName;
        }

        /// <summary>
        /// 서비스 상품코드 목록에 대한 상품명들을 콤마(,)로 이어 조회한다.
        /// </summary>
        /// <param name="prodCodes">상품코드 목록</param>
        /// <returns>조회된 상품명들. 찾지 못한 상품은 상품코드로 표시</returns>
        public static string GetProductNamesByCodes(List<string> prodCodes)
        {
            StringBuilder targetProdNm = new StringBuilder();
            String prodNm;
            foreach (String code in prodCodes)
            {
                // Each code goes through the config-backed overload, so an unloaded price plan
                // makes every entry fall back to its raw code. For example, ["DTS_A4","X"] with
                // only DTS_A4 priced as "용지" gives "용지,X".
                prodNm = GetProductNameByCode(code);
                if ( !String.IsNullOrEmpty(prodNm) )
                {
                    targetProdNm.Append(prodNm);
                }
                else
                {
                    targetProdNm.Append(code);
                }

                // A comma follows every entry, including the last, and is trimmed after the loop.
                // Empty or null names never produce an empty slot because the code itself is
                // appended instead.
                targetProdNm.Append(",");
            }

            // 마지막 콤마(,) 제거처리...
            if (targetProdNm.Length > 0)
            {
                targetProdNm.Remove(targetProdNm.Length - 1, 1);
            }

            return targetProdNm.ToString();
        }
        #endregion
    }
}
