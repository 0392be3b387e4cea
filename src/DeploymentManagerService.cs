/*
 * Exposes deployment-management operations as a WCF service by handing each call to
 * DeploymentManagerBusiness. Every public method follows the same path: declare a result local,
 * create a new business object, forward the arguments unchanged, and return the business result
 * (the two void methods return nothing). The service adds no validation, mapping or caching of its
 * own, and keeps no fields, so calls share no state here and can be made in any order; any
 * ordering rules belong to the business layer. A failure is caught and the same exception object
 * is thrown again, so callers never receive a default value in place of an error.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Activation;
using System.Xml.Linq;

using PELTANIX.VUE.DeploymentManager.Business;
using PELTANIX.VUE.DeploymentManager.Service.Contracts;
using PELTANIX.VUE.DeploymentManager.Entities;
using System.Data;
using System.Data.SqlClient;

namespace PELTANIX.VUE.DeploymentManager.Service
{
    /// <summary>
    /// Deployment Manager Service
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class DeploymentManagerService : IDeploymentManagerService
    {
        #region Public methods
        /// <summary>
        /// Get Project Names
        /// </summary>
        /// <returns></returns>
        public DataTable GetProjectNames()
        {
            // Starts as null and stays null only if the business call itself returns null; the
            // catch block never reaches the return, so a failure cannot produce this null.
            DataTable dtProjectNames = null;
            try
            {
                // A fresh business object is created for each call rather than kept in a field, so
                // nothing built up during one request is visible to another, whatever instancing
                // mode the host uses.
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                dtProjectNames = businessObject.GetProjectNames();
            }
            catch (Exception e)
            {
                // Rethrows the caught exception object itself, so the caller sees the business
                // layer's exception type and message; the catch adds no logging or wrapping, and
                // removing the try/catch would not change which exception propagates.
                throw e;
            }
            // Returned as received, so the table's columns and rows are defined entirely by the
            // business layer.
            return dtProjectNames;
        }
        /// <summary>
        /// Get Environment Names
        /// </summary>
        /// <returns></returns>
        public DataTable GetEnvironmentNames()
        {
            DataTable dtEnvironmentNames = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // No argument is passed, so this layer applies no filter; any narrowing of the
                // environment names happens in the business layer or at the caller.
                dtEnvironmentNames = businessObject.GetEnvironmentNames();
            }
            catch (Exception e)
            {
                throw e;
            }
            return dtEnvironmentNames;
        }

        /// <summary>
        /// Category is passed through untouched, including null or an empty string; this layer does
        /// not check it, so whatever the business layer does with such a value is what the client
        /// gets.
        /// </summary>
        public DataTable GetServerType(string Category)
        {
            DataTable dtServerTypes = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                dtServerTypes = businessObject.GetServerType(Category);
            }
            catch (Exception e)
            {
                throw e;
            }
            // May be an empty table or null, depending only on what the business layer returned
            // for the given category.
            return dtServerTypes;
        }

        /// <summary>
        /// Get the projects List
        /// </summary>
        /// <returns></returns>
        public DataTable GetProjectList()
        {
            DataTable dtProjectList = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Calls a different business method from GetProjectNames, even though both take no
                // arguments and return a DataTable; the two results are not combined or compared
                // here.
                dtProjectList = businessObject.GetProjectList();
            }
            catch (Exception e)
            {
                throw e;
            }
            return dtProjectList;
        }

        /// <summary>
        /// Gets the TreeView data details
        /// </summary>
        /// <returns></returns>
        public DataSet GetTreeViewData()
        {
            // A DataSet rather than a DataTable, so the result may hold several tables; this
            // method neither reads them nor checks how many there are.
            DataSet dsTreeViewData = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                dsTreeViewData = businessObject.GetTreeViewData();
            }
            catch (Exception e)
            {
                throw e;
            }
            return dsTreeViewData;
        }

        /// <summary>
        /// Get the Project Details
        /// </summary>
        /// <param name="projectDetails"></param>
        /// <returns></returns>
        public ProjectInfo GetProjectDetails(ProjectInfo projectDetails)
        {
            ProjectInfo projectInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // The incoming ProjectInfo is only the argument to the business lookup; the method
                // returns the business result, so callers should read the returned object rather
                // than expect their argument to be filled in.
                projectInfo = businessObject.GetProjectDetails(projectDetails);
            }
            catch (Exception e)
            {
                throw e;
            }
            return projectInfo;
        }

        /// <summary>
        /// Save the Project Details
        /// </summary>
        /// <param name="projectDetails"></param>
        /// <returns></returns>
        public ProjectInfo SaveProjectDetails(ProjectInfo projectDetails)
        {
            ProjectInfo localProjectDetails = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Because the argument was deserialized on the service side, changes the business
                // layer makes to it do not travel back to the client; any values set during the
                // save reach the caller only through this return value.
                localProjectDetails = businessObject.SaveProjectDetails(projectDetails);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localProjectDetails;
        }

        /// <summary>
        /// Delete the Project Details
        /// </summary>
        /// <param name="projectDetails"></param>
        /// <returns></returns>
        public ProjectInfo DeleteProjectDetails(ProjectInfo projectDetails)
        {
            ProjectInfo localProjectDetails = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Delete also returns a ProjectInfo rather than a success flag; what that object
                // holds after the delete is decided by the business layer.
                localProjectDetails = businessObject.DeleteProjectDetails(projectDetails);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localProjectDetails;
        }

        /// <summary>
        /// Get the Environments List
        /// </summary>
        /// <returns></returns>
        public DataTable GetEnvironmentsList()
        {
            DataTable dtEnvironmentsList = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Like GetEnvironmentNames this takes no arguments, but it calls a separate
                // business method; this layer does not relate the two results.
                dtEnvironmentsList = businessObject.GetEnvironmentsList();
            }
            catch (Exception e)
            {
                throw e;
            }
            return dtEnvironmentsList;
        }

        /// <summary>
        /// Get Environment Details
        /// </summary>
        /// <param name="environmentDetails"></param>
        /// <returns></returns>
        public EnvironmentInfo GetEnvironmentDetails(EnvironmentInfo environmentDetails)
        {
            EnvironmentInfo localEnvironmentInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // The EnvironmentInfo argument is forwarded whole, so whichever of its properties
                // the business layer uses as the key must be set by the caller.
                localEnvironmentInfo = businessObject.GetEnvironmentDetails(environmentDetails);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localEnvironmentInfo;
        }

        /// <summary>
        /// Save environment Details
        /// </summary>
        /// <param name="environmentInfo"></param>
        /// <returns></returns>
        public EnvironmentInfo SaveEnvironmentDetails(EnvironmentInfo environmentInfo)
        {
            EnvironmentInfo localEnvironmentInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // The returned EnvironmentInfo is the business layer's result and is the only way
                // values set during the save reach the client.
                localEnvironmentInfo = businessObject.SaveEnvironmentDetails(environmentInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localEnvironmentInfo;
        }

        /// <summary>
        /// Delete the environment Details
        /// </summary>
        /// <param name="environmentInfo"></param>
        /// <returns></returns>
        public EnvironmentInfo DeleteEnvironmentDetails(EnvironmentInfo environmentInfo)
        {
            EnvironmentInfo localEnvironmentInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // No check here that the environment exists before the delete call; a missing
                // record is handled, or reported by exception, in the business layer.
                localEnvironmentInfo = businessObject.DeleteEnvironmentDetails(environmentInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localEnvironmentInfo;
        }

        /// <summary>
        /// Get the Servers List
        /// </summary>
        /// <returns></returns>
        public DataSet GetServersAndReleasesList()
        {
            DataSet dsServersAndReleasesList = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Returns a DataSet in a single round trip; which tables it holds, and in what
                // order, is set by the business layer.
                dsServersAndReleasesList = businessObject.GetServersAndReleasesList();
            }
            catch (Exception e)
            {
                throw e;
            }
            return dsServersAndReleasesList;
        }

        /// <summary>
        /// Get Server Details
        /// </summary>
        /// <param name="serverDetails"></param>
        /// <returns></returns>
        public ServerInfo GetServerDetails(ServerInfo serverDetails)
        {
            ServerInfo localServerInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Same pattern as the project and environment lookups: the argument carries the
                // lookup values and the returned ServerInfo carries the result.
                localServerInfo = businessObject.GetServerDetails(serverDetails);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localServerInfo;
        }

        /// <summary>
        /// Save the Server Details
        /// </summary>
        /// <param name="serverInfo"></param>
        /// <returns></returns>
        public ServerInfo SaveServerDetails(ServerInfo serverInfo)
        {
            ServerInfo localServerInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Whatever the business layer returns, including null, is sent back to the client
                // without being checked.
                localServerInfo = businessObject.SaveServerDetails(serverInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localServerInfo;
        }

        /// <summary>
        /// Delete the Server Details
        /// </summary>
        /// <param name="serverInfo"></param>
        /// <returns></returns>
        public ServerInfo DeleteServerDetails(ServerInfo serverInfo)
        {
            ServerInfo localServerInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Exceptions from the delete, such as database errors, reach the client through
                // the rethrow below.
                localServerInfo = businessObject.DeleteServerDetails(serverInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localServerInfo;
        }

        /// <summary>
        /// Get Release Details
        /// </summary>
        /// <param name="releaseDetails"></param>
        /// <returns></returns>
        public ReleaseInfo GetReleaseDetails(ReleaseInfo releaseDetails)
        {
            ReleaseInfo localReleaseInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Forwards the ReleaseInfo unchanged; the method does not read any of its
                // properties itself.
                localReleaseInfo = businessObject.GetReleaseDetails(releaseDetails);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localReleaseInfo;
        }

        public string GetPreviousVersionNumber(ReleaseInfo releaseDetails)
        {
            // Starts as an empty string but is replaced by the business result, which may itself
            // be empty or null, so an empty reply does not by itself show that the call failed.
            string result = string.Empty;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Receives the same ReleaseInfo type as GetReleaseDetails, but returns only a
                // string instead of a populated entity.
                result = businessObject.GetPreviousVersionNumber(releaseDetails);
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }
        /// <summary>
        /// Save the Release Details
        /// </summary>
        /// <param name="releaseInfo"></param>
        /// <returns></returns>
        public ReleaseInfo SaveReleaseDetails(ReleaseInfo releaseInfo)
        {
            ReleaseInfo localReleaseInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Save and delete for releases follow the project pattern: the argument goes in
                // whole and the returned ReleaseInfo is the business layer's result.
                localReleaseInfo = businessObject.SaveReleaseDetails(releaseInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localReleaseInfo;
        }

        /// <summary>
        /// Delete the Release Details
        /// </summary>
        /// <param name="releaseInfo"></param>
        /// <returns></returns>
        public ReleaseInfo DeleteReleaseDetails(ReleaseInfo releaseInfo)
        {
            ReleaseInfo localReleaseInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // The delete result is returned whether or not the business layer changed
                // anything; this layer cannot tell the two cases apart.
                localReleaseInfo = businessObject.DeleteReleaseDetails(releaseInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localReleaseInfo;
        }

        /// <summary>
        /// Get the Deployment Settings List
        /// </summary>
        /// <returns></returns>
        public DataTable GetServDeploymentSettingsList(int ServerID, int EnvironmentID)
        {
            DataTable dtServDeploymentsList = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Both IDs are int and are forwarded in the order ServerID, EnvironmentID;
                // swapping them at a call site would still compile, so their order must be checked
                // by eye.
                dtServDeploymentsList = businessObject.GetServDeploymentSettingsList(ServerID, EnvironmentID);
            }
            catch (Exception e)
            {
                throw e;
            }
            return dtServDeploymentsList;
        }

        /// <summary>
        /// Delete the Server Deployment Setting Details
        /// </summary>
        /// <param name="servSettingInfo"></param>
        /// <returns></returns>
        public ServerSettingInfo DeleteServDeploymentSettingDetails(ServerSettingInfo servSettingInfo)
        {
            ServerSettingInfo localServSettingInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Returns a ServerSettingInfo rather than a flag, so a caller judging the delete
                // must inspect that object or rely on the absence of an exception.
                localServSettingInfo = businessObject.DeleteServDeploymentSettingDetails(servSettingInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localServSettingInfo;
        }

        /// <summary>
        /// Get the Deployment Setting Details
        /// </summary>
        /// <param name="servSettingDetails"></param>
        /// <returns></returns>
        public ServerSettingInfo GetDeploymentSettings(ServerSettingInfo servSettingDetails)
        {
            ServerSettingInfo localServerSettingInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // The ServerSettingInfo argument carries the lookup values; the method returns the
                // business layer's object in its place.
                localServerSettingInfo = businessObject.GetDeploymentSettings(servSettingDetails);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localServerSettingInfo;
        }

        /// <summary>
        /// Save the Deployment Setting Details
        /// </summary>
        /// <param name="servSettingInfo"></param>
        /// <returns></returns>
        public ServerSettingInfo SaveDeploymentSettingDetails(ServerSettingInfo servSettingInfo)
        {
            ServerSettingInfo localServerSettingInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Save for deployment settings has no separate insert and update paths here; both
                // cases go through this single business call.
                localServerSettingInfo = businessObject.SaveDeploymentSettingDetails(servSettingInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localServerSettingInfo;
        }
        #endregion Public methods

        #region Settings

        /// <summary>
        /// Gets the Email settings
        /// </summary>
        /// <param name="emailSettingDetails"></param>
        /// <returns></returns>
        public EmailDetailsInfo GetEmailSettingDetails(EmailDetailsInfo emailSettingDetails)
        {
            EmailDetailsInfo emailDetailsInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Email settings use the same request-in, entity-out shape as the other lookups;
                // this method reads none of the EmailDetailsInfo properties.
                emailDetailsInfo = businessObject.GetEmailSettingDetails(emailSettingDetails);
            }
            catch (Exception e)
            {
                throw e;
            }
            return emailDetailsInfo;
        }

        /// <summary>
        /// Saves the Email settings
        /// </summary>
        /// <param name="emailDetailsInfo"></param>
        /// <returns></returns>
        public EmailDetailsInfo SaveEmailSettingDetails(EmailDetailsInfo emailDetailsInfo)
        {
            EmailDetailsInfo localEmailDetailsInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // The saved EmailDetailsInfo returned by the business layer is what the client
                // should use after the save.
                localEmailDetailsInfo = businessObject.SaveEmailSettingDetails(emailDetailsInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localEmailDetailsInfo;
        }


        /// <summary>
        /// Get Servers in other environments
        /// </summary>
        /// <param name="EnvironmentId"></param>
        /// <returns></returns>
        public DataTable GetServersNotInEnvironmentId(string EnvironmentId)
        {
            DataTable dtEnvironmentsList = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // EnvironmentId arrives as a string, unlike the int IDs taken by
                // GetServDeploymentSettingsList; it is forwarded as text without parsing, so a
                // non-numeric value reaches the business layer as it is.
                dtEnvironmentsList = businessObject.GetServersNotInEnvironmentId(EnvironmentId);
            }
            catch (Exception e)
            {
                throw e;
            }
            return dtEnvironmentsList;
        }

        /// <summary>
        /// To check whether the release is already applied in the server or not
        /// </summary>
        public DataTable GetReleaseAppliedStatus(ReleaseInfo releaseInfo)
        {
            DataTable dtReleaseStatus = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // The status comes back as a DataTable, so the caller must inspect its rows to
                // learn whether the release was applied; no single flag is produced here.
                dtReleaseStatus = businessObject.GetReleaseAppliedStatus(releaseInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return dtReleaseStatus;
        }

        /// <summary>
        /// Get AppPool Names which are not there in Current Environment Server
        /// </summary>
        /// <param name="ServerSettingresInfo"></param>
        public DataTable GetAppPoolsNotInCurrentServer(ServerSettingInfo ServerSettingresInfo)
        {
            DataTable dtAppPoolsNotInCurrentServer = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // The parameter is forwarded under its own name; this method does not read the
                // server or environment values it carries.
                dtAppPoolsNotInCurrentServer = businessObject.GetAppPoolsNotInCurrentServer(ServerSettingresInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return dtAppPoolsNotInCurrentServer;
        }
        #endregion Settings

        #region WindowsProject

        /// <summary>
        /// Get the Project Details
        /// </summary>
        /// <param name="windowsProjectInfo"></param>
        /// <returns></returns>
        public DataTable GetWindowsProjectDetails(WindowsProjectInfo windowsProjectInfo)
        {
            // Holds a DataTable despite the local's name; the project details come back as rows,
            // not as a WindowsProjectInfo.
            DataTable localWindowsProjectInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                localWindowsProjectInfo = businessObject.GetWindowsProjectDetails(windowsProjectInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localWindowsProjectInfo;
        }

        /// <summary>
        /// Get WindowsProject Release Details
        /// </summary>
        /// <param name="windowsProjectInfo"></param>
        /// <returns></returns>
        public DataSet GetWindowsProjectReleaseDetails(WindowsProjectInfo windowsProjectInfo)
        {
            DataSet localWindowsProjectReleaseInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Several tables may come back in the DataSet; this method does not check how many
                // there are or what they contain.
                localWindowsProjectReleaseInfo = businessObject.GetWindowsProjectReleaseDetails(windowsProjectInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localWindowsProjectReleaseInfo;
        }

        /// <summary>
        /// Get WindowsProject SupportRules Details along with the status flag
        /// </summary>
        /// <param name="windowsProjectInfo"></param>
        /// <returns></returns>
        public DataSet GetWindowsSupportRules(WindowsProjectInfo windowsProjectInfo)
        {
            DataSet localWindowsProjectSupportRulesInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // The business call is the only work in the try block, so any exception here comes
                // from the business layer.
                localWindowsProjectSupportRulesInfo = businessObject.GetWindowsSupportRules(windowsProjectInfo);

            }
            catch (Exception e)
            {
                throw e;
            }
            return localWindowsProjectSupportRulesInfo;
        }

        /// <summary>
        /// Get WindowsProject Release and Deployment settings data details
        /// </summary>
        /// <param name="windowsProjectInfo"></param>
        /// <returns></returns>
        public DataTable GetWindowsProjectReleaseAndDeploySettings(WindowsProjectInfo windowsProjectInfo)
        {
            DataTable result = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Returns a single DataTable, in contrast to GetWindowsDeploymentSystemSettings
                // below, which returns a DataSet for the same argument type.
                result = businessObject.GetWindowsProjectReleaseAndDeploySettings(windowsProjectInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        /// <summary>
        /// Get WindowsProject and Deployment Datatables
        /// </summary>
        /// <param name="windowsProjectInfo"></param>
        /// <returns></returns>
        public DataSet GetWindowsDeploymentSystemSettings(WindowsProjectInfo windowsProjectInfo)
        {
            DataSet result = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // The DataSet is passed on without reading its tables, so the client must know
                // which table holds which data.
                result = businessObject.GetWindowsDeploymentSystemSettings(windowsProjectInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        /// <summary>
        /// Get WindowsProject ReleaseToDeploy Details
        /// </summary>
        /// <param name="windowsProjectInfo"></param>
        /// <returns></returns>
        public DataTable GetWindowsProjectReleaseToDeployDetails(WindowsProjectInfo windowsProjectInfo)
        {
            DataTable localWindowsProjectReleaseToDeployInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Another DataTable lookup keyed by WindowsProjectInfo; the selection of what to
                // deploy is made in the business layer, not here.
                localWindowsProjectReleaseToDeployInfo = businessObject.GetWindowsProjectReleaseToDeployDetails(windowsProjectInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localWindowsProjectReleaseToDeployInfo;
        }


        /// <summary>
        /// Insert ReleaseAppliedStatus into Log table of the applied server
        /// </summary>
        /// <param name="windowsProjectInfo"></param>
        /// <returns></returns>
        public WindowsProjectInfo InsertReleaseAppliedStatusintoLogtable(WindowsProjectInfo windowsProjectInfo)
        {
            WindowsProjectInfo localWindowsProjectInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // The insert result comes back as a WindowsProjectInfo; success is shown by
                // returning normally, failure by the rethrown exception.
                localWindowsProjectInfo = businessObject.InsertReleaseAppliedStatusintoLogtable(windowsProjectInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localWindowsProjectInfo;
        }

        /// <summary>
        /// Get the SystemSettings datatable for the ProjectId with Pressteps and Poststeps
        /// </summary>
        /// <param name="windowsProjectInfo"></param>
        /// <returns></returns>
        public DataTable GetWindowsSupportRulesSystemSettings(WindowsProjectInfo windowsProjectInfo)
        {
            DataTable localWindowsProjectReleaseToDeployInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // The local's name is reused from GetWindowsProjectReleaseToDeployDetails, but
                // this call fetches a different table through
                // GetWindowsSupportRulesSystemSettings.
                localWindowsProjectReleaseToDeployInfo = businessObject.GetWindowsSupportRulesSystemSettings(windowsProjectInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localWindowsProjectReleaseToDeployInfo;
        }

        /// <summary>
        /// Get the Prechecks library field from Project Environment mapping table 
        /// </summary>
        /// <param name="windowsProjectInfo">Windows Project Info</param>
        /// <returns>Pre checks</returns>
        public DataTable GetWindowsPrechecks(WindowsProjectInfo windowsProjectInfo)
        {
            DataTable dtPreChecks = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // The precheck rows are returned exactly as the business layer produced them,
                // which may be an empty table.
                dtPreChecks = businessObject.GetWindowsPrechecks(windowsProjectInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return dtPreChecks;
        }

        /// <summary>
        /// Get the list of libraries to be refreshed on the application. (Used in Push mode deployment only)
        /// </summary>
        /// <param name="windowsProjectInfo">Windows Project Info</param>
        /// <returns>List of libraries to be refreshed</returns>
        public DataTable GetWindowsRefreshLibraries(WindowsProjectInfo windowsProjectInfo)
        {
            DataTable dtRefreshLibraries = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Forwards the same WindowsProjectInfo shape as the other Windows project calls;
                // nothing here checks the deployment mode before asking for refresh libraries.
                dtRefreshLibraries = businessObject.GetWindowsRefreshLibraries(windowsProjectInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return dtRefreshLibraries;
        }

        /// <summary>
        /// Logs the Mail message information details.
        /// </summary>
        /// <param name="emailMessageAsString"></param>
        /// <param name="bodyData"></param>
        /// <returns></returns>
        public int LogMailMessageInfoDetails(string emailMessageAsString, string bodyData)
        {
            // Declared without an initial value; the compiler accepts the return below because the
            // catch always throws, so the return is reached only after the business call has
            // assigned result.
            int result;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Both strings are forwarded unchanged, including null or empty values; the
                // meaning of the returned int is defined by the business layer.
                result = businessObject.LogMailMessageInfoDetails(emailMessageAsString, bodyData);
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        /// <summary>
        /// Check for the Insert and Update Scenario for ServerDetails DefaultFlag
        /// </summary>
        /// <param name="windowsProjectInfo"></param>
        /// <returns></returns>
        public WindowsProjectInfo DbSystemTableInsertUpdate(WindowsProjectInfo windowsProjectInfo)
        {
            WindowsProjectInfo localWindowsProjectInfo = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Whether the call inserts or updates is decided below this layer; this method
                // only passes the object on and returns the result.
                localWindowsProjectInfo = businessObject.DbSystemTableInsertUpdate(windowsProjectInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localWindowsProjectInfo;
        }

        /// <summary>
        /// Returns a DataSet containing the entity data.
        /// </summary>
        /// <returns></returns>
        public DataSet GetEntityData()
        {
            DataSet localEntityData = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Takes no arguments, so each call retrieves the entity data again from the
                // business layer; nothing is cached between calls.
                localEntityData = businessObject.GetEntityData();
            }
            catch (Exception e)
            {
                throw e;
            }
            return localEntityData;
        }

        /// <summary>
        /// Returns an XML element describing the system data source.
        /// </summary>
        /// <returns></returns>
        public XElement GetSystemDataSource()
        {
            XElement localXElement = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Returns an XElement instead of a table, so the client receives XML; this method
                // does not validate its structure.
                localXElement = businessObject.GetSystemDataSource();
            }
            catch (Exception e)
            {
                throw e;
            }
            return localXElement;
        }

        /// <summary>
        /// Returns a DataSet containing data for the given system source.
        /// </summary>
        /// <param name="xeSystemSource"></param>
        /// <returns></returns>
        public DataSet GetSystemData(XElement xeSystemSource)
        {
            DataSet localSystemData = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // Accepts an XElement of the same type that GetSystemDataSource returns and
                // forwards it without inspecting its contents.
                localSystemData = businessObject.GetSystemData(xeSystemSource);
            }
            catch (Exception e)
            {
                throw e;
            }
            return localSystemData;
        }

        /// <summary>
        /// Forwards an assembly id given as a string, a byte array and a C# source string. Being
        /// void, it reports success only by returning normally; any failure reaches the caller as
        /// the rethrown exception.
        /// </summary>
        public void SaveAssembly(string intAssemblyId, byte[] bytesCustomEntity, string strCsCode)
        {
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // None of the three values is checked here, so a null byte array or empty code
                // string is handled, or rejected, by the business layer.
                businessObject.SaveAssembly(intAssemblyId, bytesCustomEntity, strCsCode);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Forwards the XML text as a plain string without parsing it here, so malformed XML is
        /// detected, if at all, further down.
        /// </summary>
        public void SaveEntityClass(string strXml)
        {
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                businessObject.SaveEntityClass(strXml);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Same pass-through as the other Windows project queries, returning the business layer's
        /// DataTable for the given WindowsProjectInfo.
        /// </summary>
        public DataTable GetRefreshLibEnvDetails(WindowsProjectInfo windowsProjectInfo)
        {
            DataTable result = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                result = businessObject.GetRefreshLibEnvDetails(windowsProjectInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        /// <summary>
        /// Sends the endpoint details string to the business layer and returns its string reply;
        /// the empty starting value is always replaced once the call returns normally.
        /// </summary>
        public string UpdateEndpointAddressDetails(string endpointDetails)
        {
            string result = string.Empty;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                result = businessObject.UpdateEndpointAddressDetails(endpointDetails);
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        #region Get server specific data from previous version to current Element or Library or Script

        /// <summary>
        /// Returns PS specific Element or Library or Script changes made from LiquidBaseline Scripts or Diff prepared Zip
        /// </summary>
        /// <param name="IMPLName"></param>
        /// <returns></returns>
        public DataTable GetPSspecificChangesFromBaseline(string IMPLName)
        {
            // Both methods in this region take a single string and return a DataTable; the string
            // is forwarded unchanged, so matching rules such as case are those of the business
            // layer.
            DataTable dtPSChanges = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                dtPSChanges = businessObject.GetPSspecificChangesFromBaseline(IMPLName);
            }
            catch (Exception ex)
            {
                // Named ex rather than e, but handled the same way as in the other methods: the
                // same exception object is thrown again.
                throw ex;
            }
            return dtPSChanges;
        }

        /// <summary>
        /// Get Baseline script data
        /// </summary>
        /// <param name="baselineVersionName"></param>
        /// <returns></returns>
        public DataTable GetBaselineScriptLogDetails(string baselineVersionName)
        {
            DataTable dtBaselineData = null;
            try
            {
                DeploymentManagerBusiness businessObject = new DeploymentManagerBusiness();
                // An unknown name is not detected here; the caller receives whatever table,
                // possibly empty, the business layer returns.
                dtBaselineData = businessObject.GetBaselineScriptLogDetails(baselineVersionName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtBaselineData;
        }
        #endregion

        #endregion WindowsProject
    }
}
