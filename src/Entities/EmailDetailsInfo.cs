/*
 * Carries the SMTP settings as a WCF data contract; the catalogue tests save one, then read it
 * back by EmailSettingId alone.
 */
using System.Runtime.Serialization;

namespace PELTANIX.VUE.DeploymentManager.Entities
{
    /// <summary>
    /// The e-mail settings
    /// </summary>
    [DataContract]
    public class EmailDetailsInfo
    {
        [DataMember]
        public int EmailSettingId { get; set; }

        [DataMember]
        public string SmtpServer { get; set; }

        /// <summary>
        /// The port travels as a string, so callers send and compare it as text.
        /// </summary>
        [DataMember]
        public string SmtpPort { get; set; }

        [DataMember]
        public string FromAddress { get; set; }

        [DataMember]
        public string ToAddress { get; set; }
    }
}
