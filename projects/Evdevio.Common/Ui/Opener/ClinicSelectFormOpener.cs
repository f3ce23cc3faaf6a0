/*
 * Feeds the hospital, doctor, clinic list and pharmacy group list into ClinicConfirmForm, shows it
 * as a topmost dialog, and copies the chosen clinic and group out after it closes. Set the input
 * properties before calling OpenForm, and read the Selected properties after it returns.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Evdevio.Message.Service;

namespace Evdevio.Ui.Opener
{
    /// <summary>
    /// Shows ClinicConfirmForm modally on the thread that runs OpenForm and keeps the choice.
    /// </summary>
    public class ClinicSelectFormOpener
    {
        public string HospitalName { get; set; }
        public string DoctorName { get; set; }
        public List<ClinicItem> ClinicList { get; set; }
        public List<PharmGroupItem> PharmGroupList { get; set; }

        public string SelectedClinicCode { get; private set; }
        public PharmGroupItem SelectedPharmGroup { get; private set; }

        public void OpenForm()
        {
            using (ClinicConfirmForm form = new ClinicConfirmForm())
            {
                form.setViewValueList(HospitalName, DoctorName, ClinicList, PharmGroupList);
                form.TopMost = true;
                form.ShowDialog();

                // When no clinic is chosen, SelectedClinicCode keeps its previous value, which is
                // null on a fresh opener.
                if (form.SelectedClinicItem != null)
                    SelectedClinicCode = form.SelectedClinicItem.clinicSeq.ToString();
                SelectedPharmGroup = form.SelectedGroupItem;
            }
        }
    }
}
