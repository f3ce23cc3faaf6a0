/*
 * Holds pharmacy and pharmacist names; the prescription constructor fills only the pharmacist
 * name, leaving PharmacyName unset.
 */
using Evdevio.Args;

namespace Evdevio.Entity {
    public class PharmacistInfo {

        //약국명
        public string PharmacyName { get; set; }

        //약사명
        public string Name { get; set; }

   

        public PharmacistInfo(Prescription prescription) {
           
            this.Name = prescription.pharmacistName;
        }
    }
}
