using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Transactions;
using PELTANIX.VUE.DeploymentManager.Service;
using PELTANIX.VUE.DeploymentManager.Service.Contracts;
using Xunit;

namespace PELTANIX.VUE.DeploymentManager.Tests
{
    /// <summary>
    /// Opens both hosts as Program does, on a fresh database, and hands out WCF clients of them
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        private readonly ServiceHost[] hosts;

        public ServiceFixture()
        {
            File.Delete("DeploymentManager.db");
            hosts = Program.StartHosts();
            // Mono's ServiceHost.Open leaves an ambient transaction on this thread, which would swallow the tests' own SQL
            Transaction.Current = null;
            BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            Manager = new ChannelFactory<IDeploymentManagerService>(binding, "http://localhost:8731/DeploymentManagerService").CreateChannel();
            BasicHttpBinding streamed = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, TransferMode = TransferMode.Streamed };
            Files = new ChannelFactory<IFileTransferService>(streamed, "http://localhost:8731/FileTransferService").CreateChannel();
        }

        public IDeploymentManagerService Manager { get; private set; }

        public IFileTransferService Files { get; private set; }

        /// <summary>
        /// Runs SQL on the service's database, its values as the parameters @p0, @p1, …
        /// </summary>
        public void Sql(string sql, params object[] values)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["DeploymentManager"];
            using (DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection())
            using (DbCommand command = connection.CreateCommand())
            {
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
                command.CommandText = sql;
                for (int index = 0; index < values.Length; index++)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + index;
                    parameter.Value = values[index];
                    command.Parameters.Add(parameter);
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The values of a column, as strings
        /// </summary>
        public static string[] Column(DataTable table, string column)
        {
            return table.Rows.Cast<DataRow>().Select(row => row[column].ToString()).ToArray();
        }

        public void Dispose()
        {
            foreach (ServiceHost host in hosts)
            {
                host.Close();
            }
        }
    }

    [CollectionDefinition("Services")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
