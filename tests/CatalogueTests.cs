/*
 * Drives the catalogue operations of the manager contract through the shared WCF client. Every
 * test writes to the one database the fixture creates, so assertions look for the test's own names
 * rather than exact table contents. Save calls return the entity with its assigned id, and later
 * reads and deletes use that id as the key. A read of a deleted row returns null. The Column
 * helper turns a returned DataTable into strings, so lists can be compared with plain arrays.
 */
using System.Data;
using System.ServiceModel;
using PELTANIX.VUE.DeploymentManager.Entities;
using PELTANIX.VUE.DeploymentManager.Service.Contracts;
using Xunit;
using static PELTANIX.VUE.DeploymentManager.Tests.ServiceFixture;

namespace PELTANIX.VUE.DeploymentManager.Tests
{
    /// <summary>
    /// The catalogue jobs of the desk-top manager, through a WCF client
    /// </summary>
    [Collection("Services")]
    public class CatalogueTests
    {
        private readonly ServiceFixture fixture;
        private readonly IDeploymentManagerService manager;

        public CatalogueTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
            manager = fixture.Manager;
        }

        [Fact]
        public void ProjectsAreSavedListedChangedAndDeleted()
        {
            // Saving without an id inserts a row, and the returned copy carries the new ProjectId;
            // saving that copy again later updates the same row.
            ProjectInfo zeta = manager.SaveProjectDetails(new ProjectInfo { ProjectName = "Zeta", Description = "first" });
            ProjectInfo alpha = manager.SaveProjectDetails(new ProjectInfo { ProjectName = "Alpha" });
            Assert.NotEqual(0, zeta.ProjectId);
            string[] names = Column(manager.GetProjectNames(), "ProjectName");
            // Only the relative order is checked, because other tests' projects may sit in
            // between: Alpha was saved second, yet it must come before Zeta.
            Assert.True(System.Array.IndexOf(names, "Alpha") < System.Array.IndexOf(names, "Zeta"));
            zeta.Description = "changed";
            manager.SaveProjectDetails(zeta);
            Assert.Equal("changed", manager.GetProjectDetails(new ProjectInfo { ProjectId = zeta.ProjectId }).Description);
            Assert.Contains("changed", Column(manager.GetProjectList(), "Description"));
            manager.DeleteProjectDetails(alpha);
            // alpha still holds its old id, so this checks that the delete used the key.
            Assert.Null(manager.GetProjectDetails(alpha));
            // A second project named Zeta is rejected, and the failure reaches the client as a
            // fault with exception detail.
            Assert.Throws<FaultException<ExceptionDetail>>(() => manager.SaveProjectDetails(new ProjectInfo { ProjectName = "Zeta" }));
        }

        [Fact]
        public void EnvironmentsAreSavedListedAndDeleted()
        {
            EnvironmentInfo test = manager.SaveEnvironmentDetails(new EnvironmentInfo { EnvironmentName = "Test", Description = "QA" });
            Assert.Contains("Test", Column(manager.GetEnvironmentNames(), "EnvironmentName"));
            Assert.Contains("QA", Column(manager.GetEnvironmentsList(), "Description"));
            Assert.Equal("Test", manager.GetEnvironmentDetails(test).EnvironmentName);
            manager.DeleteEnvironmentDetails(test);
            Assert.Null(manager.GetEnvironmentDetails(test));
        }

        [Fact]
        public void ServersAreSavedFoundByEnvironmentAndDeleted()
        {
            // Only the returned type name is pinned for the string Web.
            Assert.Equal(new[] { "IIS web server" }, Column(manager.GetServerType("Web"), "ServerTypeName"));
            // Environments 71 and 72 are never saved, so server rows are accepted with ids that no
            // environment row has.
            ServerInfo web = manager.SaveServerDetails(new ServerInfo { ServerName = "WEB01", ServerTypeId = 1, EnvironmentId = 71, DefaultFlag = true });
            ServerInfo other = manager.SaveServerDetails(new ServerInfo { ServerName = "WEB02", ServerTypeId = 1, EnvironmentId = 72 });
            ServerInfo found = manager.GetServerDetails(web);
            Assert.True(found.DefaultFlag);
            Assert.Equal(71, found.EnvironmentId);
            // The environment id is passed as a string. WEB02 in 72 must be listed, and WEB01 in
            // 71 must be left out.
            string[] elsewhere = Column(manager.GetServersNotInEnvironmentId("71"), "ServerName");
            Assert.Contains("WEB02", elsewhere);
            Assert.DoesNotContain("WEB01", elsewhere);
            manager.DeleteServerDetails(other);
            Assert.Null(manager.GetServerDetails(other));
        }

        [Fact]
        public void ReleasesKnowTheirPreviousVersionAndWhereTheyWereApplied()
        {
            // Both releases belong to project 81, which is never saved as a project; version
            // lookups work within that project id.
            ReleaseInfo first = manager.SaveReleaseDetails(new ReleaseInfo { ProjectId = 81, VersionNumber = "1.0", ReleaseName = "R1", ReleaseDate = "2026-01-01" });
            ReleaseInfo second = manager.SaveReleaseDetails(new ReleaseInfo { ProjectId = 81, VersionNumber = "1.1", ReleaseName = "R2" });
            Assert.Equal("1.0", manager.GetReleaseDetails(first).VersionNumber);
            // The previous version of the second release is that of the release saved before it,
            // 1.0.
            Assert.Equal("1.0", manager.GetPreviousVersionNumber(second));
            // With ReleaseId left at 0, the lookup returns the newest version of project 81, 1.1.
            Assert.Equal("1.1", manager.GetPreviousVersionNumber(new ReleaseInfo { ProjectId = 81 }));
            // The first release has no predecessor, and the result is an empty string rather than
            // null.
            Assert.Equal(string.Empty, manager.GetPreviousVersionNumber(first));
            ServerInfo server = manager.SaveServerDetails(new ServerInfo { ServerName = "APP01" });
            // The log row is inserted directly with SQL, and the applied-status query then returns
            // the server's name for it.
            fixture.Sql("INSERT INTO ReleaseLog (ReleaseId, ServerId, Status) VALUES (@p0, @p1, @p2)", first.ReleaseId, server.ServerId, "Success");
            Assert.Equal(new[] { "APP01" }, Column(manager.GetReleaseAppliedStatus(first), "ServerName"));
            manager.DeleteReleaseDetails(second);
            Assert.Null(manager.GetReleaseDetails(second));
        }

        [Fact]
        public void OverviewsJoinServersReleasesAndTheTree()
        {
            EnvironmentInfo live = manager.SaveEnvironmentDetails(new EnvironmentInfo { EnvironmentName = "Live" });
            manager.SaveServerDetails(new ServerInfo { ServerName = "DB01", ServerTypeId = 3, EnvironmentId = live.EnvironmentId });
            ProjectInfo shop = manager.SaveProjectDetails(new ProjectInfo { ProjectName = "Shop" });
            manager.SaveReleaseDetails(new ReleaseInfo { ProjectId = shop.ProjectId, ReleaseName = "Shop 1" });
            // The overview comes back as one DataSet with named tables, so DataTable.Select picks
            // rows by name.
            DataSet list = manager.GetServersAndReleasesList();
            DataRow server = list.Tables["Server"].Select("ServerName = 'DB01'")[0];
            // The Server table carries names joined in for the type id and the environment id, not
            // just the ids.
            Assert.Equal("Database server", server["ServerTypeName"]);
            Assert.Equal("Live", server["EnvironmentName"]);
            Assert.Equal("Shop", list.Tables["Release"].Select("ReleaseName = 'Shop 1'")[0]["ProjectName"]);
            // The tree data gives projects, environments and servers as separate named tables.
            DataSet tree = manager.GetTreeViewData();
            Assert.Contains("Shop", Column(tree.Tables["Project"], "ProjectName"));
            Assert.Contains("Live", Column(tree.Tables["Environment"], "EnvironmentName"));
            Assert.Contains("DB01", Column(tree.Tables["Server"], "ServerName"));
        }

        [Fact]
        public void DeploymentSettingsAreListedPerServerWithTheAppPoolsOfOthers()
        {
            ProjectInfo portal = manager.SaveProjectDetails(new ProjectInfo { ProjectName = "Portal" });
            // here is on server 91. The two rows for server 93 share environment 92 and project
            // Portal but use different app pools.
            ServerSettingInfo here = manager.SaveDeploymentSettingDetails(new ServerSettingInfo { ServerId = 91, EnvironmentId = 92, ProjectId = portal.ProjectId, AppPoolName = "PortalPool", DeploymentPath = "/srv/portal" });
            manager.SaveDeploymentSettingDetails(new ServerSettingInfo { ServerId = 93, EnvironmentId = 92, ProjectId = portal.ProjectId, AppPoolName = "PortalPool" });
            manager.SaveDeploymentSettingDetails(new ServerSettingInfo { ServerId = 93, EnvironmentId = 92, ProjectId = portal.ProjectId, AppPoolName = "OtherPool" });
            // Listing by server 91 and environment 92 returns only here's row, with the project
            // name joined in.
            Assert.Equal(new[] { "Portal" }, Column(manager.GetServDeploymentSettingsList(91, 92), "ProjectName"));
            Assert.Equal("/srv/portal", manager.GetDeploymentSettings(here).DeploymentPath);
            // Other servers' pools are listed, except any pool matching here's own: PortalPool is
            // also on server 93 but is dropped.
            string[] pools = Column(manager.GetAppPoolsNotInCurrentServer(here), "AppPoolName");
            Assert.Contains("OtherPool", pools);
            Assert.DoesNotContain("PortalPool", pools);
            manager.DeleteServDeploymentSettingDetails(here);
            Assert.Null(manager.GetDeploymentSettings(here));
        }

        [Fact]
        public void EmailSettingsAreSavedAndRead()
        {
            // The first save inserts and returns the id. Changing the port and saving the same
            // object updates that row.
            EmailDetailsInfo email = manager.SaveEmailSettingDetails(new EmailDetailsInfo { SmtpServer = "localhost", SmtpPort = "25", FromAddress = "a@example.org", ToAddress = "b@example.org" });
            email.SmtpPort = "587";
            manager.SaveEmailSettingDetails(email);
            // The read uses a fresh object holding only the id, so the values must come from the
            // database.
            EmailDetailsInfo found = manager.GetEmailSettingDetails(new EmailDetailsInfo { EmailSettingId = email.EmailSettingId });
            Assert.Equal("587", found.SmtpPort);
            Assert.Equal("b@example.org", found.ToAddress);
        }
    }
}
