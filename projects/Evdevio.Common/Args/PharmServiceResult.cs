/*
 * Carries the outcome of one pharmacy service request: a result string, reason code and text,
 * result type, an image file path and drug-taking guide entries.
 */
using Evdevio.Message.Service;
using System.Collections.Generic;

namespace Evdevio.Args
{
    public class PharmServiceResult
    {
        public string serviceResult { get; set; }
        public int reasonCode { get; set; }
        public string reasonDescription { get; set; }
        public int serviceResultType { get; set; }
        public string imageFilePath { get; set; }
        public List<DrugTakingGuide> drugTakingGuideList { get; set; }
        
        public PharmServiceResult()
        {

        }
    }
}
