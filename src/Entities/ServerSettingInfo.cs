using System.Runtime.Serialization;

namespace PELTANIX.VUE.DeploymentManager.Entities
{
    /// <summary>
    /// Where and under which app pool a project is deployed on a server
    /// </summary>
    [DataContract]
    public class ServerSettingInfo
    {
        [DataMember]
        public int SettingId { get; set; }

        [DataMember]
        public int ServerId { get; set; }

        [DataMember]
        public int EnvironmentId { get; set; }

        [DataMember]
        public int ProjectId { get; set; }

        [DataMember]
        public string AppPoolName { get; set; }

        [DataMember]
        public string DeploymentPath { get; set; }
    }
}
