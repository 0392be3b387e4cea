using System.Runtime.Serialization;

namespace PELTANIX.VUE.DeploymentManager.Entities
{
    /// <summary>
    /// A project that releases are made for
    /// </summary>
    [DataContract]
    public class ProjectInfo
    {
        [DataMember]
        public int ProjectId { get; set; }

        [DataMember]
        public string ProjectName { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
