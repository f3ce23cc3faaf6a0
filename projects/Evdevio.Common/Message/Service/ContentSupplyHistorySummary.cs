/*
 * Sequence, category and providing-time triple for content already supplied, sent in auth, reissue
 * and detail requests. A summary can be built from a CustomerContents record. EqualsWithoutTime
 * matches two summaries on sequence, category and calendar day only.
 */
using Evdevio.Data.Model;
using System;

namespace Evdevio.Message.Service
{
    public class ContentSupplyHistorySummary
    {
        public int contentMngtSeq;
        public string contentCategoryCode;
        public string contentProvidingTime;

        public ContentSupplyHistorySummary()
        {
        }

        public ContentSupplyHistorySummary(CustomerContents customerContents)
        {
            this.contentMngtSeq = (int)customerContents.ContentSeq;
            this.contentCategoryCode = customerContents.ContentCategory;

            string issueDate = customerContents.IssueDate;
            // IssueDate needs at least eight characters in YYYYMMDD order, which gives "YYYY-MM-DD
            // 00:00:00"; shorter input throws ArgumentOutOfRangeException.
            this.contentProvidingTime = issueDate.Substring(0, 4) + "-" + issueDate.Substring(4, 2) + "-" + issueDate.Substring(6, 2) + " 00:00:00";
        }

        //시간을 제외한 일자까지만 비교
        public bool EqualsWithoutTime(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            ContentSupplyHistorySummary other = (ContentSupplyHistorySummary)obj;
            string thisDay = ToDayString(this.contentProvidingTime);
            string otherDay = ToDayString(other.contentProvidingTime);

            // Throws if this instance's contentCategoryCode is null, while a null on the other
            // side only gives false.
            return this.contentMngtSeq == other.contentMngtSeq
                && this.contentCategoryCode.Equals(other.contentCategoryCode)
                && thisDay.Equals(otherDay);
        }

        /// <summary>
        /// Drops dashes and spaces, then keeps eight characters, so "YYYY-MM-DD hh:mm:ss" becomes
        /// "YYYYMMDD". Null or shorter text throws.
        /// </summary>
        private static string ToDayString(string providingTime)
        {
            return providingTime.Replace("-", string.Empty).Replace(" ", string.Empty).Substring(0, 8);
        }
    }
}
