/*
 * Describes one release of a project as a WCF data contract, linked to its project only through
 * ProjectId.
 */
using System.Runtime.Serialization;

namespace PELTANIX.VUE.DeploymentManager.Entities
{
    /// <summary>
    /// A release of a project
    /// </summary>
    [DataContract]
    public class ReleaseInfo
    {
        [DataMember]
        public int ReleaseId { get; set; }

        [DataMember]
        public int ProjectId { get; set; }

        [DataMember]
        public string VersionNumber { get; set; }

        [DataMember]
        public string ReleaseName { get; set; }

        [DataMember]
        public string ReleasePath { get; set; }

        /// <summary>
        /// A string, and it may be left null: one release in the tests is saved without it.
        /// </summary>
        [DataMember]
        public string ReleaseDate { get; set; }
    }
}
