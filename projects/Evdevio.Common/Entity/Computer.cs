/*
 * Describes a networked PC by name, IPv4 address and optional hash key, and shows it as
 * "name|address".
 */
using System;

namespace Evdevio.Entity
{
    public class Computer
    {
        private String displayName;

        public String PcName { get; set; }

        public String PcIpAddress { get; set; }

        public String PcHashKey { get; set; }

        public String RegisterTime { get; set; }

        /// <summary>
        /// Built on first read when empty and then kept, so later changes to PcName or PcIpAddress
        /// do not update it; PcName "PC01" with a null address reads "PC01|".
        /// </summary>
        public String DisplayName
        {
            get
            {
                if (String.IsNullOrEmpty(displayName))
                {
                    this.displayName = this.PcName + "|" + this.PcIpAddress;
                }
                return displayName;
            }

            private set
            {
                this.displayName = value;
            }
        }

        public Computer() { }

        public Computer(String pcName, String pcIpAddress, String pcHashKey = null)
        {
            this.PcName = pcName;
            this.PcIpAddress = pcIpAddress;
            this.DisplayName = this.PcName + "|" + this.PcIpAddress;
            this.PcHashKey = pcHashKey;
        }

        public override String ToString()
        {
            return this.DisplayName;
        }
    }
}
