/*
 * Plays the Windows deployment agent against the manager contract. A WindowsProjectInfo names a
 * project, environment and server, and the agent asks which projects, releases, settings, rules,
 * prechecks and libraries apply. Most tests first build a deployed project with DeployedProject,
 * then add rows directly with the fixture's SQL helper. The release status the agent logs decides
 * which releases are still to be deployed.
 */
using System.Data;
using PELTANIX.VUE.DeploymentManager.Entities;
using PELTANIX.VUE.DeploymentManager.Service.Contracts;
using Xunit;
using static PELTANIX.VUE.DeploymentManager.Tests.ServiceFixture;

namespace PELTANIX.VUE.DeploymentManager.Tests
{
    /// <summary>
    /// The jobs of the Windows deployment agent, through a WCF client
    /// </summary>
    [Collection("Services")]
    public class WindowsAgentTests
    {
        private readonly ServiceFixture fixture;
        private readonly IDeploymentManagerService manager;

        public WindowsAgentTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
            manager = fixture.Manager;
        }

        /// <summary>
        /// A project deployed to the pool AgentPool on a new server of environment 300
        /// </summary>
        private WindowsProjectInfo DeployedProject(string projectName)
        {
            // Each test passes its own project name, so the project, its server named after it and
            // its deployment path stay apart from other tests that share environment 300.
            int projectId = manager.SaveProjectDetails(new ProjectInfo { ProjectName = projectName }).ProjectId;
            int serverId = manager.SaveServerDetails(new ServerInfo { ServerName = projectName + "-SRV", EnvironmentId = 300 }).ServerId;
            manager.SaveDeploymentSettingDetails(new ServerSettingInfo { ServerId = serverId, EnvironmentId = 300, ProjectId = projectId, AppPoolName = "AgentPool", DeploymentPath = "/srv/" + projectName });
            // ReleaseId and Status are left unset; tests fill them in when they need them.
            return new WindowsProjectInfo { ProjectId = projectId, ServerId = serverId, EnvironmentId = 300 };
        }

        [Fact]
        public void TheServerKnowsItsProjects()
        {
            WindowsProjectInfo info = DeployedProject("Agent");
            // The project list for this server and environment has only the one project, together
            // with its deployment path.
            DataTable projects = manager.GetWindowsProjectDetails(info);
            Assert.Equal(new[] { "Agent" }, Column(projects, "ProjectName"));
            Assert.Equal("/srv/Agent", projects.Rows[0]["DeploymentPath"]);
        }

        [Fact]
        public void ReleasesAreToDeployUntilASuccessIsLogged()
        {
            WindowsProjectInfo info = DeployedProject("Rollout");
            int first = manager.SaveReleaseDetails(new ReleaseInfo { ProjectId = info.ProjectId, ReleaseName = "Rollout 1" }).ReleaseId;
            manager.SaveReleaseDetails(new ReleaseInfo { ProjectId = info.ProjectId, ReleaseName = "Rollout 2" });
            // While nothing is logged, both releases of the project are pending, the earlier one
            // first.
            Assert.Equal(new[] { "Rollout 1", "Rollout 2" }, Column(manager.GetWindowsProjectReleaseToDeployDetails(info), "ReleaseName"));
            info.ReleaseId = first;
            info.Status = "Failed";
            // A Failed entry keeps the release pending, so both still come back.
            manager.InsertReleaseAppliedStatusintoLogtable(info);
            Assert.Equal(2, manager.GetWindowsProjectReleaseToDeployDetails(info).Rows.Count);
            info.Status = "Success";
            // After a Success for the first release only the second remains, while the earlier
            // Failed row stays in the log.
            manager.InsertReleaseAppliedStatusintoLogtable(info);
            Assert.Equal(new[] { "Rollout 2" }, Column(manager.GetWindowsProjectReleaseToDeployDetails(info), "ReleaseName"));
            // Both log rows of the first release are listed in the order written, each joined to
            // its server's name.
            Assert.Equal(new[] { "Failed", "Success" }, Column(manager.GetReleaseAppliedStatus(new ReleaseInfo { ReleaseId = first }), "Status"));
            Assert.Equal(new[] { "Rollout-SRV", "Rollout-SRV" }, Column(manager.GetReleaseAppliedStatus(new ReleaseInfo { ReleaseId = first }), "ServerName"));
            // The details set holds every release of the project together with their log rows.
            DataSet details = manager.GetWindowsProjectReleaseDetails(info);
            Assert.Equal(2, details.Tables["Release"].Rows.Count);
            Assert.Equal(new[] { "Failed", "Success" }, Column(details.Tables["ReleaseLog"], "Status"));
        }

        [Fact]
        public void ADeploymentGetsItsSettingsRulesAndPrechecks()
        {
            WindowsProjectInfo info = DeployedProject("Setup");
            info.ReleaseId = manager.SaveReleaseDetails(new ReleaseInfo { ProjectId = info.ProjectId, ReleaseName = "Setup 1" }).ReleaseId;
            // Settings, rules and prechecks are added with SQL for this project; the precheck is
            // also tied to environment 300.
            fixture.Sql("INSERT INTO SystemSetting (ProjectId, SettingName, PreSteps) VALUES (@p0, @p1, @p2)", info.ProjectId, "Mode", "stop");
            fixture.Sql("INSERT INTO SupportRule (ProjectId, RuleName, StatusFlag) VALUES (@p0, @p1, @p2)", info.ProjectId, "Backup", 1);
            fixture.Sql("INSERT INTO ProjectEnvironment (ProjectId, EnvironmentId, Prechecks) VALUES (@p0, @p1, @p2)", info.ProjectId, 300, "DiskSpace");
            // Returns the release named in info, together with the app pool from the server's
            // deployment setting.
            DataTable release = manager.GetWindowsProjectReleaseAndDeploySettings(info);
            Assert.Equal(new[] { "Setup 1" }, Column(release, "ReleaseName"));
            Assert.Equal("AgentPool", release.Rows[0]["AppPoolName"]);
            // One DataSet holds the project, the server's deployment setting and the project's
            // system settings as named tables.
            DataSet settings = manager.GetWindowsDeploymentSystemSettings(info);
            Assert.Equal(new[] { "Setup" }, Column(settings.Tables["Project"], "ProjectName"));
            Assert.Equal(new[] { "/srv/Setup" }, Column(settings.Tables["ServerDeploymentSetting"], "DeploymentPath"));
            Assert.Equal(new[] { "Mode" }, Column(settings.Tables["SystemSetting"], "SettingName"));
            Assert.Equal(new[] { "Backup" }, Column(manager.GetWindowsSupportRules(info).Tables["SupportRule"], "RuleName"));
            Assert.Equal(new[] { "stop" }, Column(manager.GetWindowsSupportRulesSystemSettings(info), "PreSteps"));
            Assert.Equal(new[] { "DiskSpace" }, Column(manager.GetWindowsPrechecks(info), "Prechecks"));
        }

        [Fact]
        public void LibrariesToRefreshComePerEnvironment()
        {
            int projectId = manager.SaveProjectDetails(new ProjectInfo { ProjectName = "Library" }).ProjectId;
            int staging = manager.SaveEnvironmentDetails(new EnvironmentInfo { EnvironmentName = "Staging" }).EnvironmentId;
            // Two libraries are added: Core.dll for Staging and Other.dll for the next environment
            // id, which has no environment row.
            fixture.Sql("INSERT INTO RefreshLibrary (ProjectId, EnvironmentId, LibraryName) VALUES (@p0, @p1, @p2), (@p0, @p3, @p4)", projectId, staging, "Core.dll", staging + 1, "Other.dll");
            WindowsProjectInfo info = new WindowsProjectInfo { ProjectId = projectId, EnvironmentId = staging };
            // The agent call filters by environment. The manager list returns every library of the
            // project, Other.dll included, with Staging's name on the first row.
            Assert.Equal(new[] { "Core.dll" }, Column(manager.GetWindowsRefreshLibraries(info), "LibraryName"));
            DataTable libraries = manager.GetRefreshLibEnvDetails(info);
            Assert.Equal(new[] { "Core.dll", "Other.dll" }, Column(libraries, "LibraryName"));
            Assert.Equal("Staging", libraries.Rows[0]["EnvironmentName"]);
        }

        [Fact]
        public void TheServerIsRegisteredOnceAndItsDefaultFlagUpdated()
        {
            WindowsProjectInfo info = new WindowsProjectInfo { ServerName = "AGENT01", EnvironmentId = 400, DefaultFlag = true };
            // The first call registers AGENT01 and returns its new ServerId; the second keeps that
            // id and only takes the new DefaultFlag.
            int serverId = manager.DbSystemTableInsertUpdate(info).ServerId;
            info.DefaultFlag = false;
            Assert.Equal(serverId, manager.DbSystemTableInsertUpdate(info).ServerId);
            Assert.False(manager.GetServerDetails(new ServerInfo { ServerId = serverId }).DefaultFlag);
            // Assert.Single with a value checks that AGENT01 appears exactly once among all server
            // names, so no second row was made.
            Assert.Single(Column(manager.GetTreeViewData().Tables["Server"], "ServerName"), "AGENT01");
        }
    }
}
