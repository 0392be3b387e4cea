/*
 * Describes one server as a WCF data contract, linked by id to a server type and an environment.
 */
using System.Runtime.Serialization;

namespace PELTANIX.VUE.DeploymentManager.Entities
{
    /// <summary>
    /// A server of an environment
    /// </summary>
    [DataContract]
    public class ServerInfo
    {
        [DataMember]
        public int ServerId { get; set; }

        [DataMember]
        public string ServerName { get; set; }

        [DataMember]
        public int ServerTypeId { get; set; }

        [DataMember]
        public int EnvironmentId { get; set; }

        /// <summary>
        /// Survives save and read, and the agent's registration call can change it later.
        /// </summary>
        [DataMember]
        public bool DefaultFlag { get; set; }
    }
}
