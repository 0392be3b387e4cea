using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using PELTANIX.VUE.DeploymentManager.Entities;

namespace PELTANIX.VUE.DeploymentManager.Business
{
    /// <summary>
    /// Deployment Manager business layer: reads and writes the database named DeploymentManager in the config
    /// </summary>
    public class DeploymentManagerBusiness
    {
        private readonly ConnectionStringSettings connectionSettings = ConfigurationManager.ConnectionStrings["DeploymentManager"];
        private readonly DbProviderFactory factory;

        /// <summary>
        /// Finds the provider of the database named DeploymentManager in the config
        /// </summary>
        public DeploymentManagerBusiness()
        {
            factory = DbProviderFactories.GetFactory(connectionSettings.ProviderName);
        }

        #region Catalogue

        /// <summary>
        /// Get Project Names
        /// </summary>
        public DataTable GetProjectNames()
        {
            return FillTable("Project", "SELECT ProjectId, ProjectName FROM Project ORDER BY ProjectName");
        }

        /// <summary>
        /// Get Environment Names
        /// </summary>
        public DataTable GetEnvironmentNames()
        {
            return FillTable("Environment", "SELECT EnvironmentId, EnvironmentName FROM Environment ORDER BY EnvironmentName");
        }

        /// <summary>
        /// Get the server types of a category
        /// </summary>
        public DataTable GetServerType(string Category)
        {
            return FillTable("ServerType", "SELECT * FROM ServerType WHERE Category = @p0", Category);
        }

        /// <summary>
        /// Get the projects List
        /// </summary>
        public DataTable GetProjectList()
        {
            return FillTable("Project", "SELECT * FROM Project");
        }

        /// <summary>
        /// Gets the TreeView data: projects, environments and servers
        /// </summary>
        public DataSet GetTreeViewData()
        {
            return new DataSet { Tables = { GetProjectList(), GetEnvironmentsList(), FillTable("Server", "SELECT * FROM Server") } };
        }

        /// <summary>
        /// Get the Project Details
        /// </summary>
        public ProjectInfo GetProjectDetails(ProjectInfo projectDetails)
        {
            return GetEntity<ProjectInfo>("Project", projectDetails.ProjectId);
        }

        /// <summary>
        /// Save the Project Details
        /// </summary>
        public ProjectInfo SaveProjectDetails(ProjectInfo projectDetails)
        {
            return SaveEntity("Project", projectDetails);
        }

        /// <summary>
        /// Delete the Project Details
        /// </summary>
        public ProjectInfo DeleteProjectDetails(ProjectInfo projectDetails)
        {
            return DeleteEntity("Project", projectDetails);
        }

        /// <summary>
        /// Get the Environments List
        /// </summary>
        public DataTable GetEnvironmentsList()
        {
            return FillTable("Environment", "SELECT * FROM Environment");
        }

        /// <summary>
        /// Get Environment Details
        /// </summary>
        public EnvironmentInfo GetEnvironmentDetails(EnvironmentInfo environmentDetails)
        {
            return GetEntity<EnvironmentInfo>("Environment", environmentDetails.EnvironmentId);
        }

        /// <summary>
        /// Save environment Details
        /// </summary>
        public EnvironmentInfo SaveEnvironmentDetails(EnvironmentInfo environmentInfo)
        {
            return SaveEntity("Environment", environmentInfo);
        }

        /// <summary>
        /// Delete the environment Details
        /// </summary>
        public EnvironmentInfo DeleteEnvironmentDetails(EnvironmentInfo environmentInfo)
        {
            return DeleteEntity("Environment", environmentInfo);
        }

        /// <summary>
        /// Get the servers with their type and environment names, and the releases with their project names
        /// </summary>
        public DataSet GetServersAndReleasesList()
        {
            DataTable dtServers = FillTable("Server", "SELECT s.*, t.ServerTypeName, e.EnvironmentName FROM Server s LEFT JOIN ServerType t ON t.ServerTypeId = s.ServerTypeId LEFT JOIN Environment e ON e.EnvironmentId = s.EnvironmentId");
            DataTable dtReleases = FillTable("Release", "SELECT r.*, p.ProjectName FROM Release r LEFT JOIN Project p ON p.ProjectId = r.ProjectId");
            return new DataSet { Tables = { dtServers, dtReleases } };
        }

        /// <summary>
        /// Get Server Details
        /// </summary>
        public ServerInfo GetServerDetails(ServerInfo serverDetails)
        {
            return GetEntity<ServerInfo>("Server", serverDetails.ServerId);
        }

        /// <summary>
        /// Save the Server Details
        /// </summary>
        public ServerInfo SaveServerDetails(ServerInfo serverInfo)
        {
            return SaveEntity("Server", serverInfo);
        }

        /// <summary>
        /// Delete the Server Details
        /// </summary>
        public ServerInfo DeleteServerDetails(ServerInfo serverInfo)
        {
            return DeleteEntity("Server", serverInfo);
        }

        /// <summary>
        /// Get Release Details
        /// </summary>
        public ReleaseInfo GetReleaseDetails(ReleaseInfo releaseDetails)
        {
            return GetEntity<ReleaseInfo>("Release", releaseDetails.ReleaseId);
        }

        /// <summary>
        /// Get the version number of the newest earlier release of the same project; empty where there is none
        /// </summary>
        public string GetPreviousVersionNumber(ReleaseInfo releaseDetails)
        {
            object versionNumber = ExecuteScalar("SELECT VersionNumber FROM Release WHERE ProjectId = @p0 AND (@p1 = 0 OR ReleaseId < @p1) ORDER BY ReleaseId DESC LIMIT 1", releaseDetails.ProjectId, releaseDetails.ReleaseId);
            return versionNumber == null ? string.Empty : versionNumber.ToString();
        }

        /// <summary>
        /// Save the Release Details
        /// </summary>
        public ReleaseInfo SaveReleaseDetails(ReleaseInfo releaseInfo)
        {
            return SaveEntity("Release", releaseInfo);
        }

        /// <summary>
        /// Delete the Release Details
        /// </summary>
        public ReleaseInfo DeleteReleaseDetails(ReleaseInfo releaseInfo)
        {
            return DeleteEntity("Release", releaseInfo);
        }

        /// <summary>
        /// Get the deployment settings of a server in an environment, with their project names
        /// </summary>
        public DataTable GetServDeploymentSettingsList(int ServerID, int EnvironmentID)
        {
            return FillTable("ServerDeploymentSetting", "SELECT d.*, p.ProjectName FROM ServerDeploymentSetting d LEFT JOIN Project p ON p.ProjectId = d.ProjectId WHERE d.ServerId = @p0 AND d.EnvironmentId = @p1", ServerID, EnvironmentID);
        }

        /// <summary>
        /// Delete the Server Deployment Setting Details
        /// </summary>
        public ServerSettingInfo DeleteServDeploymentSettingDetails(ServerSettingInfo servSettingInfo)
        {
            return DeleteEntity("ServerDeploymentSetting", servSettingInfo);
        }

        /// <summary>
        /// Get the Deployment Setting Details
        /// </summary>
        public ServerSettingInfo GetDeploymentSettings(ServerSettingInfo servSettingDetails)
        {
            return GetEntity<ServerSettingInfo>("ServerDeploymentSetting", servSettingDetails.SettingId);
        }

        /// <summary>
        /// Save the Deployment Setting Details
        /// </summary>
        public ServerSettingInfo SaveDeploymentSettingDetails(ServerSettingInfo servSettingInfo)
        {
            return SaveEntity("ServerDeploymentSetting", servSettingInfo);
        }

        #endregion Catalogue

        #region Settings

        /// <summary>
        /// Gets the Email settings
        /// </summary>
        public EmailDetailsInfo GetEmailSettingDetails(EmailDetailsInfo emailSettingDetails)
        {
            return GetEntity<EmailDetailsInfo>("EmailSetting", emailSettingDetails.EmailSettingId);
        }

        /// <summary>
        /// Saves the Email settings
        /// </summary>
        public EmailDetailsInfo SaveEmailSettingDetails(EmailDetailsInfo emailDetailsInfo)
        {
            return SaveEntity("EmailSetting", emailDetailsInfo);
        }

        /// <summary>
        /// Get Servers in other environments
        /// </summary>
        public DataTable GetServersNotInEnvironmentId(string EnvironmentId)
        {
            return FillTable("Server", "SELECT * FROM Server WHERE EnvironmentId <> @p0", EnvironmentId);
        }

        /// <summary>
        /// Get the log of where the release was applied, with the server names
        /// </summary>
        public DataTable GetReleaseAppliedStatus(ReleaseInfo releaseInfo)
        {
            return FillTable("ReleaseLog", "SELECT l.*, s.ServerName FROM ReleaseLog l LEFT JOIN Server s ON s.ServerId = l.ServerId WHERE l.ReleaseId = @p0", releaseInfo.ReleaseId);
        }

        /// <summary>
        /// Get AppPool Names which are used elsewhere but not on the Current Environment Server
        /// </summary>
        public DataTable GetAppPoolsNotInCurrentServer(ServerSettingInfo ServerSettingresInfo)
        {
            return FillTable("ServerDeploymentSetting", "SELECT DISTINCT AppPoolName FROM ServerDeploymentSetting WHERE AppPoolName NOT IN (SELECT AppPoolName FROM ServerDeploymentSetting WHERE ServerId = @p0 AND EnvironmentId = @p1 AND AppPoolName IS NOT NULL)", ServerSettingresInfo.ServerId, ServerSettingresInfo.EnvironmentId);
        }

        #endregion Settings

        #region WindowsProject

        /// <summary>
        /// Get the projects with a deployment setting on the server in the environment
        /// </summary>
        public DataTable GetWindowsProjectDetails(WindowsProjectInfo windowsProjectInfo)
        {
            return FillTable("Project", "SELECT p.ProjectId, p.ProjectName, d.AppPoolName, d.DeploymentPath FROM ServerDeploymentSetting d JOIN Project p ON p.ProjectId = d.ProjectId WHERE d.ServerId = @p0 AND d.EnvironmentId = @p1", windowsProjectInfo.ServerId, windowsProjectInfo.EnvironmentId);
        }

        /// <summary>
        /// Get the releases of the project and the server's log of them
        /// </summary>
        public DataSet GetWindowsProjectReleaseDetails(WindowsProjectInfo windowsProjectInfo)
        {
            DataTable dtReleases = FillTable("Release", "SELECT * FROM Release WHERE ProjectId = @p0", windowsProjectInfo.ProjectId);
            DataTable dtReleaseLog = FillTable("ReleaseLog", "SELECT l.* FROM ReleaseLog l JOIN Release r ON r.ReleaseId = l.ReleaseId WHERE r.ProjectId = @p0 AND l.ServerId = @p1", windowsProjectInfo.ProjectId, windowsProjectInfo.ServerId);
            return new DataSet { Tables = { dtReleases, dtReleaseLog } };
        }

        /// <summary>
        /// Get the support rules of the project
        /// </summary>
        public DataSet GetWindowsSupportRules(WindowsProjectInfo windowsProjectInfo)
        {
            return new DataSet { Tables = { FillTable("SupportRule", "SELECT * FROM SupportRule WHERE ProjectId = @p0", windowsProjectInfo.ProjectId) } };
        }

        /// <summary>
        /// Get the release joined with its project's deployment setting on the server
        /// </summary>
        public DataTable GetWindowsProjectReleaseAndDeploySettings(WindowsProjectInfo windowsProjectInfo)
        {
            return FillTable("Release", "SELECT r.*, d.SettingId, d.AppPoolName, d.DeploymentPath FROM Release r JOIN ServerDeploymentSetting d ON d.ProjectId = r.ProjectId WHERE r.ReleaseId = @p0 AND d.ServerId = @p1 AND d.EnvironmentId = @p2", windowsProjectInfo.ReleaseId, windowsProjectInfo.ServerId, windowsProjectInfo.EnvironmentId);
        }

        /// <summary>
        /// Get the project, its deployment settings and its system settings
        /// </summary>
        public DataSet GetWindowsDeploymentSystemSettings(WindowsProjectInfo windowsProjectInfo)
        {
            DataTable dtProject = FillTable("Project", "SELECT * FROM Project WHERE ProjectId = @p0", windowsProjectInfo.ProjectId);
            DataTable dtSettings = FillTable("ServerDeploymentSetting", "SELECT * FROM ServerDeploymentSetting WHERE ProjectId = @p0", windowsProjectInfo.ProjectId);
            return new DataSet { Tables = { dtProject, dtSettings, GetWindowsSupportRulesSystemSettings(windowsProjectInfo) } };
        }

        /// <summary>
        /// Get the releases of the project not yet applied with success on the server, oldest first
        /// </summary>
        public DataTable GetWindowsProjectReleaseToDeployDetails(WindowsProjectInfo windowsProjectInfo)
        {
            return FillTable("Release", "SELECT * FROM Release r WHERE ProjectId = @p0 AND NOT EXISTS (SELECT 1 FROM ReleaseLog l WHERE l.ReleaseId = r.ReleaseId AND l.ServerId = @p1 AND l.Status = @p2) ORDER BY ReleaseId", windowsProjectInfo.ProjectId, windowsProjectInfo.ServerId, "Success");
        }

        /// <summary>
        /// Insert ReleaseAppliedStatus into Log table of the applied server
        /// </summary>
        public WindowsProjectInfo InsertReleaseAppliedStatusintoLogtable(WindowsProjectInfo windowsProjectInfo)
        {
            ExecuteScalar("INSERT INTO ReleaseLog (ReleaseId, ServerId, Status, AppliedOn) VALUES (@p0, @p1, @p2, @p3)", windowsProjectInfo.ReleaseId, windowsProjectInfo.ServerId, windowsProjectInfo.Status, DateTime.Now.ToString("s"));
            return windowsProjectInfo;
        }

        /// <summary>
        /// Get the SystemSettings of the project
        /// </summary>
        public DataTable GetWindowsSupportRulesSystemSettings(WindowsProjectInfo windowsProjectInfo)
        {
            return FillTable("SystemSetting", "SELECT * FROM SystemSetting WHERE ProjectId = @p0", windowsProjectInfo.ProjectId);
        }

        /// <summary>
        /// Get the Prechecks from the project environment mapping table
        /// </summary>
        public DataTable GetWindowsPrechecks(WindowsProjectInfo windowsProjectInfo)
        {
            return FillTable("ProjectEnvironment", "SELECT Prechecks FROM ProjectEnvironment WHERE ProjectId = @p0 AND EnvironmentId = @p1", windowsProjectInfo.ProjectId, windowsProjectInfo.EnvironmentId);
        }

        /// <summary>
        /// Get the libraries to be refreshed for the project in the environment
        /// </summary>
        public DataTable GetWindowsRefreshLibraries(WindowsProjectInfo windowsProjectInfo)
        {
            return FillTable("RefreshLibrary", "SELECT LibraryName FROM RefreshLibrary WHERE ProjectId = @p0 AND EnvironmentId = @p1", windowsProjectInfo.ProjectId, windowsProjectInfo.EnvironmentId);
        }

        /// <summary>
        /// Logs the Mail message and returns the new log id
        /// </summary>
        public int LogMailMessageInfoDetails(string emailMessageAsString, string bodyData)
        {
            return Convert.ToInt32(ExecuteScalar("INSERT INTO MailLog (EmailMessage, BodyData, LoggedOn) VALUES (@p0, @p1, @p2); SELECT last_insert_rowid()", emailMessageAsString, bodyData, DateTime.Now.ToString("s")));
        }

        /// <summary>
        /// Updates the DefaultFlag of the named server in the environment, or inserts the server
        /// </summary>
        public WindowsProjectInfo DbSystemTableInsertUpdate(WindowsProjectInfo windowsProjectInfo)
        {
            object serverId = ExecuteScalar("SELECT ServerId FROM Server WHERE ServerName = @p0 AND EnvironmentId = @p1", windowsProjectInfo.ServerName, windowsProjectInfo.EnvironmentId);
            if (serverId == null)
            {
                serverId = ExecuteScalar("INSERT INTO Server (ServerName, EnvironmentId, DefaultFlag) VALUES (@p0, @p1, @p2); SELECT last_insert_rowid()", windowsProjectInfo.ServerName, windowsProjectInfo.EnvironmentId, windowsProjectInfo.DefaultFlag);
            }
            else
            {
                ExecuteScalar("UPDATE Server SET DefaultFlag = @p0 WHERE ServerId = @p1", windowsProjectInfo.DefaultFlag, serverId);
            }
            windowsProjectInfo.ServerId = Convert.ToInt32(serverId);
            return windowsProjectInfo;
        }

        /// <summary>
        /// Returns the entity classes and the custom assemblies
        /// </summary>
        public DataSet GetEntityData()
        {
            return new DataSet { Tables = { FillTable("EntityClass", "SELECT * FROM EntityClass"), FillTable("CustomAssembly", "SELECT * FROM CustomAssembly") } };
        }

        /// <summary>
        /// Returns the tables of the database as XML
        /// </summary>
        public XElement GetSystemDataSource()
        {
            DataTable dtTables = FillTable("sqlite_master", "SELECT name FROM sqlite_master WHERE type = @p0 ORDER BY name", "table");
            return new XElement("SystemDataSource", dtTables.Rows.Cast<DataRow>().Select(row => new XElement("Table", new XAttribute("Name", row["name"]))));
        }

        /// <summary>
        /// Returns the rows of each table named in the XML that the database has
        /// </summary>
        public DataSet GetSystemData(XElement xeSystemSource)
        {
            XElement xeTables = GetSystemDataSource();
            DataSet dsSystemData = new DataSet();
            foreach (XElement xeTable in xeSystemSource.Elements("Table"))
            {
                string tableName = (string)xeTable.Attribute("Name");
                if (xeTables.Elements("Table").Any(xeKnown => (string)xeKnown.Attribute("Name") == tableName))
                {
                    dsSystemData.Tables.Add(FillTable(tableName, "SELECT * FROM \"" + tableName + "\""));
                }
            }
            return dsSystemData;
        }

        /// <summary>
        /// Inserts or replaces a custom assembly
        /// </summary>
        public void SaveAssembly(string intAssemblyId, byte[] bytesCustomEntity, string strCsCode)
        {
            ExecuteScalar("INSERT OR REPLACE INTO CustomAssembly (AssemblyId, AssemblyBytes, CsCode) VALUES (@p0, @p1, @p2)", intAssemblyId, bytesCustomEntity, strCsCode);
        }

        /// <summary>
        /// Adds an entity class
        /// </summary>
        public void SaveEntityClass(string strXml)
        {
            ExecuteScalar("INSERT INTO EntityClass (EntityXml, SavedOn) VALUES (@p0, @p1)", strXml, DateTime.Now.ToString("s"));
        }

        /// <summary>
        /// Get the libraries to be refreshed for the project, with their environment names
        /// </summary>
        public DataTable GetRefreshLibEnvDetails(WindowsProjectInfo windowsProjectInfo)
        {
            return FillTable("RefreshLibrary", "SELECT l.*, e.EnvironmentName FROM RefreshLibrary l LEFT JOIN Environment e ON e.EnvironmentId = l.EnvironmentId WHERE l.ProjectId = @p0", windowsProjectInfo.ProjectId);
        }

        /// <summary>
        /// Inserts or replaces each endpoint address of the XML and tells how many
        /// </summary>
        public string UpdateEndpointAddressDetails(string endpointDetails)
        {
            int count = 0;
            foreach (XElement xeEndpoint in XElement.Parse(endpointDetails).Elements("Endpoint"))
            {
                ExecuteScalar("INSERT OR REPLACE INTO EndpointAddress (EndpointName, Address) VALUES (@p0, @p1)", (string)xeEndpoint.Attribute("Name"), (string)xeEndpoint.Attribute("Address"));
                count++;
            }
            return count + " endpoint address(es) updated";
        }

        /// <summary>
        /// Returns the baseline script changes of an implementation
        /// </summary>
        public DataTable GetPSspecificChangesFromBaseline(string IMPLName)
        {
            return FillTable("BaselineScriptLog", "SELECT * FROM BaselineScriptLog WHERE ImplName = @p0", IMPLName);
        }

        /// <summary>
        /// Get Baseline script data of a baseline version
        /// </summary>
        public DataTable GetBaselineScriptLogDetails(string baselineVersionName)
        {
            return FillTable("BaselineScriptLog", "SELECT * FROM BaselineScriptLog WHERE BaselineVersionName = @p0", baselineVersionName);
        }

        #endregion WindowsProject

        #region Database

        /// <summary>
        /// Runs DeploymentManager.sql from the program's folder on the database
        /// </summary>
        public void CreateDatabase()
        {
            ExecuteScalar(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeploymentManager.sql")));
        }

        /// <summary>
        /// Opens a connection to the database
        /// </summary>
        private DbConnection OpenConnection()
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionSettings.ConnectionString;
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Creates a command whose values are the parameters @p0, @p1, …
        /// </summary>
        private DbCommand CreateCommand(DbConnection connection, string sql, object[] values)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int index = 0; index < values.Length; index++)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + index;
                parameter.Value = values[index] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>
        /// Runs the SQL and returns the first column of its first row, or null where there is none
        /// </summary>
        private object ExecuteScalar(string sql, params object[] values)
        {
            using (DbConnection connection = OpenConnection())
            using (DbCommand command = CreateCommand(connection, sql, values))
            {
                object result = command.ExecuteScalar();
                return result == DBNull.Value ? null : result;
            }
        }

        /// <summary>
        /// Fills a table of the given name with the rows of the SQL
        /// </summary>
        private DataTable FillTable(string tableName, string sql, params object[] values)
        {
            using (DbConnection connection = OpenConnection())
            using (DbCommand command = CreateCommand(connection, sql, values))
            using (DbDataAdapter adapter = factory.CreateDataAdapter())
            {
                adapter.SelectCommand = command;
                DataTable table = new DataTable(tableName);
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// Fills an entity from the row of the table whose id (the entity's first property) is given; null where there is none
        /// </summary>
        private T GetEntity<T>(string tableName, int id) where T : new()
        {
            PropertyInfo[] properties = typeof(T).GetProperties();
            DataTable table = FillTable(tableName, "SELECT * FROM " + tableName + " WHERE " + properties[0].Name + " = @p0", id);
            if (table.Rows.Count == 0)
            {
                return default(T);
            }
            T entity = new T();
            foreach (PropertyInfo property in properties)
            {
                object value = table.Rows[0][property.Name];
                if (value != DBNull.Value)
                {
                    property.SetValue(entity, Convert.ChangeType(value, property.PropertyType));
                }
            }
            return entity;
        }

        /// <summary>
        /// Inserts the entity as a row of the table where its id (its first property) is 0, else updates that row; returns it with its id
        /// </summary>
        private T SaveEntity<T>(string tableName, T entity)
        {
            PropertyInfo[] properties = typeof(T).GetProperties();
            object[] values = new object[properties.Length];
            string[] columns = new string[properties.Length - 1];
            string[] parameters = new string[properties.Length - 1];
            string[] assignments = new string[properties.Length - 1];
            for (int index = 1; index < properties.Length; index++)
            {
                values[index - 1] = properties[index].GetValue(entity);
                columns[index - 1] = properties[index].Name;
                parameters[index - 1] = "@p" + (index - 1);
                assignments[index - 1] = properties[index].Name + " = @p" + (index - 1);
            }
            int id = (int)properties[0].GetValue(entity);
            values[properties.Length - 1] = id;
            if (id == 0)
            {
                object newId = ExecuteScalar("INSERT INTO " + tableName + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", parameters) + "); SELECT last_insert_rowid()", values);
                properties[0].SetValue(entity, Convert.ToInt32(newId));
            }
            else
            {
                ExecuteScalar("UPDATE " + tableName + " SET " + string.Join(", ", assignments) + " WHERE " + properties[0].Name + " = @p" + (properties.Length - 1), values);
            }
            return entity;
        }

        /// <summary>
        /// Deletes the row of the table whose id is the entity's first property; returns the entity
        /// </summary>
        private T DeleteEntity<T>(string tableName, T entity)
        {
            PropertyInfo idProperty = typeof(T).GetProperties()[0];
            ExecuteScalar("DELETE FROM " + tableName + " WHERE " + idProperty.Name + " = @p0", idProperty.GetValue(entity));
            return entity;
        }

        #endregion Database
    }
}
