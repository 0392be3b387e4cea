using System.Runtime.Serialization;

namespace PELTANIX.VUE.DeploymentManager.Entities
{
    /// <summary>
    /// What the Windows deployment agent asks about: a project on a server of an environment
    /// </summary>
    [DataContract]
    public class WindowsProjectInfo
    {
        [DataMember]
        public int ProjectId { get; set; }

        [DataMember]
        public int EnvironmentId { get; set; }

        [DataMember]
        public int ServerId { get; set; }

        [DataMember]
        public string ServerName { get; set; }

        [DataMember]
        public int ReleaseId { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public bool DefaultFlag { get; set; }
    }
}
