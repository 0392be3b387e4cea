using System;
using System.ServiceModel;
using PELTANIX.VUE.DeploymentManager.Business;

namespace PELTANIX.VUE.DeploymentManager.Service
{
    /// <summary>
    /// Console host of the Deployment Manager and File Transfer services
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Creates the database and serves both services until Enter is pressed
        /// </summary>
        public static void Main()
        {
            ServiceHost[] hosts = StartHosts();
            foreach (ServiceHost host in hosts)
            {
                Console.WriteLine(host.Description.Name + " listens on " + host.BaseAddresses[0]);
            }
            Console.WriteLine("Press Enter to stop.");
            Console.ReadLine();
            foreach (ServiceHost host in hosts)
            {
                host.Close();
            }
        }

        /// <summary>
        /// Runs DeploymentManager.sql on the database and opens one host for each service from the config
        /// </summary>
        public static ServiceHost[] StartHosts()
        {
            new DeploymentManagerBusiness().CreateDatabase();
            ServiceHost[] hosts = { new ServiceHost(typeof(DeploymentManagerService)), new ServiceHost(typeof(FileTransferService)) };
            foreach (ServiceHost host in hosts)
            {
                host.Open();
            }
            return hosts;
        }
    }
}
