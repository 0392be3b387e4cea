/*
 * Holds one environment as a WCF data contract; saving one without an id returns it with its new
 * EnvironmentId.
 */
using System.Runtime.Serialization;

namespace PELTANIX.VUE.DeploymentManager.Entities
{
    /// <summary>
    /// An environment that servers belong to
    /// </summary>
    [DataContract]
    public class EnvironmentInfo
    {
        [DataMember]
        public int EnvironmentId { get; set; }

        [DataMember]
        public string EnvironmentName { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
