/*
 * Declares the WCF service contract for the Deployment Manager. Each operation has a public method
 * of the same name and signature in DeploymentManagerBusiness, which runs parameterised SQL
 * against the configured database. Catalogue operations read and save projects, environments,
 * servers, releases, deployment settings and email settings. The Windows operations take a
 * WindowsProjectInfo and read only the ids they need from it. The system-data and assembly
 * operations move tables, XML and compiled bytes.
 */
using System.Data;
using System.ServiceModel;
using System.Xml.Linq;
using PELTANIX.VUE.DeploymentManager.Entities;

namespace PELTANIX.VUE.DeploymentManager.Service.Contracts
{
    /// <summary>
    /// Deployment Manager Service contract: the catalogue kept by the manager and what the Windows deployment agent asks
    /// </summary>
    [ServiceContract]
    public interface IDeploymentManagerService
    {
        [OperationContract]
        DataTable GetProjectNames();

        [OperationContract]
        DataTable GetEnvironmentNames();

        [OperationContract]
        DataTable GetServerType(string Category);

        [OperationContract]
        DataTable GetProjectList();

        [OperationContract]
        DataSet GetTreeViewData();

        /// <summary>
        /// Only ProjectId is read from the argument. The row is copied into a new ProjectInfo by
        /// property name, and the result is null when no row has that id.
        /// </summary>
        [OperationContract]
        ProjectInfo GetProjectDetails(ProjectInfo projectDetails);

        /// <summary>
        /// A ProjectId of 0 inserts a row and returns the same object carrying the new id. Any
        /// other id updates that row.
        /// </summary>
        [OperationContract]
        ProjectInfo SaveProjectDetails(ProjectInfo projectDetails);

        /// <summary>
        /// Deletes by ProjectId alone and returns the argument unchanged, even when no row matched.
        /// </summary>
        [OperationContract]
        ProjectInfo DeleteProjectDetails(ProjectInfo projectDetails);

        [OperationContract]
        DataTable GetEnvironmentsList();

        [OperationContract]
        EnvironmentInfo GetEnvironmentDetails(EnvironmentInfo environmentDetails);

        [OperationContract]
        EnvironmentInfo SaveEnvironmentDetails(EnvironmentInfo environmentInfo);

        [OperationContract]
        EnvironmentInfo DeleteEnvironmentDetails(EnvironmentInfo environmentInfo);

        [OperationContract]
        DataSet GetServersAndReleasesList();

        [OperationContract]
        ServerInfo GetServerDetails(ServerInfo serverDetails);

        [OperationContract]
        ServerInfo SaveServerDetails(ServerInfo serverInfo);

        [OperationContract]
        ServerInfo DeleteServerDetails(ServerInfo serverInfo);

        [OperationContract]
        ReleaseInfo GetReleaseDetails(ReleaseInfo releaseDetails);

        /// <summary>
        /// Returns the version of the newest release of the same project with a lower ReleaseId. If
        /// ReleaseId is 0, it returns the newest release of the project. Example: for releases 3, 5
        /// and 8, id 8 gives the version of 5 and id 0 gives the version of 8. The result is empty
        /// when there is none.
        /// </summary>
        [OperationContract]
        string GetPreviousVersionNumber(ReleaseInfo releaseDetails);

        [OperationContract]
        ReleaseInfo SaveReleaseDetails(ReleaseInfo releaseInfo);

        [OperationContract]
        ReleaseInfo DeleteReleaseDetails(ReleaseInfo releaseInfo);

        /// <summary>
        /// Rows must match both the server and the environment.
        /// </summary>
        [OperationContract]
        DataTable GetServDeploymentSettingsList(int ServerID, int EnvironmentID);

        [OperationContract]
        ServerSettingInfo DeleteServDeploymentSettingDetails(ServerSettingInfo servSettingInfo);

        [OperationContract]
        ServerSettingInfo GetDeploymentSettings(ServerSettingInfo servSettingDetails);

        [OperationContract]
        ServerSettingInfo SaveDeploymentSettingDetails(ServerSettingInfo servSettingInfo);

        [OperationContract]
        EmailDetailsInfo GetEmailSettingDetails(EmailDetailsInfo emailSettingDetails);

        [OperationContract]
        EmailDetailsInfo SaveEmailSettingDetails(EmailDetailsInfo emailDetailsInfo);

        [OperationContract]
        DataTable GetServersNotInEnvironmentId(string EnvironmentId);

        [OperationContract]
        DataTable GetReleaseAppliedStatus(ReleaseInfo releaseInfo);

        [OperationContract]
        DataTable GetAppPoolsNotInCurrentServer(ServerSettingInfo ServerSettingresInfo);

        [OperationContract]
        DataTable GetWindowsProjectDetails(WindowsProjectInfo windowsProjectInfo);

        [OperationContract]
        DataSet GetWindowsProjectReleaseDetails(WindowsProjectInfo windowsProjectInfo);

        [OperationContract]
        DataSet GetWindowsSupportRules(WindowsProjectInfo windowsProjectInfo);

        [OperationContract]
        DataTable GetWindowsProjectReleaseAndDeploySettings(WindowsProjectInfo windowsProjectInfo);

        [OperationContract]
        DataSet GetWindowsDeploymentSystemSettings(WindowsProjectInfo windowsProjectInfo);

        /// <summary>
        /// Lists releases with no "Success" log row for that server, in ascending ReleaseId order.
        /// </summary>
        [OperationContract]
        DataTable GetWindowsProjectReleaseToDeployDetails(WindowsProjectInfo windowsProjectInfo);

        /// <summary>
        /// Writes ReleaseId, ServerId, Status and the current local time, then returns the argument
        /// unchanged.
        /// </summary>
        [OperationContract]
        WindowsProjectInfo InsertReleaseAppliedStatusintoLogtable(WindowsProjectInfo windowsProjectInfo);

        [OperationContract]
        DataTable GetWindowsSupportRulesSystemSettings(WindowsProjectInfo windowsProjectInfo);

        [OperationContract]
        DataTable GetWindowsPrechecks(WindowsProjectInfo windowsProjectInfo);

        [OperationContract]
        DataTable GetWindowsRefreshLibraries(WindowsProjectInfo windowsProjectInfo);

        /// <summary>
        /// Returns the id SQLite gave the new MailLog row.
        /// </summary>
        [OperationContract]
        int LogMailMessageInfoDetails(string emailMessageAsString, string bodyData);

        /// <summary>
        /// Matches the server by ServerName within EnvironmentId. The returned info carries the
        /// found or newly inserted ServerId.
        /// </summary>
        [OperationContract]
        WindowsProjectInfo DbSystemTableInsertUpdate(WindowsProjectInfo windowsProjectInfo);

        [OperationContract]
        DataSet GetEntityData();

        [OperationContract]
        XElement GetSystemDataSource();

        /// <summary>
        /// Names absent from the database's table list are skipped without error.
        /// </summary>
        [OperationContract]
        DataSet GetSystemData(XElement xeSystemSource);

        /// <summary>
        /// Uses SQLite INSERT OR REPLACE, so a row clashing on a unique key is replaced rather than
        /// rejected.
        /// </summary>
        [OperationContract]
        void SaveAssembly(string intAssemblyId, byte[] bytesCustomEntity, string strCsCode);

        [OperationContract]
        void SaveEntityClass(string strXml);

        [OperationContract]
        DataTable GetRefreshLibEnvDetails(WindowsProjectInfo windowsProjectInfo);

        /// <summary>
        /// Expects Endpoint elements with Name and Address attributes. Two elements give "2
        /// endpoint address(es) updated".
        /// </summary>
        [OperationContract]
        string UpdateEndpointAddressDetails(string endpointDetails);

        [OperationContract]
        DataTable GetPSspecificChangesFromBaseline(string IMPLName);

        [OperationContract]
        DataTable GetBaselineScriptLogDetails(string baselineVersionName);
    }
}
