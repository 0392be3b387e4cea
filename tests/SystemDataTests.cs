/*
 * Exercises the generic parts of the manager contract: entity XML, stored assemblies, the list of
 * readable tables, endpoint addresses, baseline script logs and the mail log. GetSystemData takes
 * an XML list of table names and returns a DataSet with a table for each name the database has.
 * Several tests use it to read back rows written by other calls.
 */
using System.Data;
using System.Linq;
using System.Xml.Linq;
using PELTANIX.VUE.DeploymentManager.Service.Contracts;
using Xunit;
using static PELTANIX.VUE.DeploymentManager.Tests.ServiceFixture;

namespace PELTANIX.VUE.DeploymentManager.Tests
{
    /// <summary>
    /// The custom entity, system data, endpoint, baseline and mail-log jobs, through a WCF client
    /// </summary>
    [Collection("Services")]
    public class SystemDataTests
    {
        private readonly ServiceFixture fixture;
        private readonly IDeploymentManagerService manager;

        public SystemDataTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
            manager = fixture.Manager;
        }

        [Fact]
        public void CustomEntitiesAreSavedAndAnAssemblyReplaced()
        {
            manager.SaveEntityClass("<Entity Name=\"Order\" />");
            manager.SaveAssembly("Orders", new byte[] { 1, 2 }, "class A { }");
            // Saving under the same id Orders a second time replaces the first assembly rather
            // than adding another.
            manager.SaveAssembly("Orders", new byte[] { 3, 4, 5 }, "class B { }");
            DataSet entityData = manager.GetEntityData();
            Assert.Contains("<Entity Name=\"Order\" />", Column(entityData.Tables["EntityClass"], "EntityXml"));
            // Exactly one row remains, and it holds the later bytes and code.
            DataRow assembly = Assert.Single(entityData.Tables["CustomAssembly"].Select("AssemblyId = 'Orders'"));
            Assert.Equal(new byte[] { 3, 4, 5 }, assembly["AssemblyBytes"]);
            Assert.Equal("class B { }", assembly["CsCode"]);
        }

        [Fact]
        public void SystemDataComesForTheTablesTheDatabaseHas()
        {
            XElement source = manager.GetSystemDataSource();
            // The source lists tables as Table elements with a Name attribute, and the same shape
            // is sent back to ask for data.
            Assert.Contains(source.Elements("Table"), table => (string)table.Attribute("Name") == "ServerType");
            // NoSuchTable is skipped without error, so the result holds exactly one table.
            source = new XElement("SystemDataSource", new XElement("Table", new XAttribute("Name", "ServerType")), new XElement("Table", new XAttribute("Name", "NoSuchTable")));
            DataSet data = manager.GetSystemData(source);
            DataTable serverTypes = Assert.Single(data.Tables.Cast<DataTable>());
            Assert.Contains("Database server", Column(serverTypes, "ServerTypeName"));
        }

        [Fact]
        public void EndpointAddressesAreStoredAndCounted()
        {
            // The reply counts the endpoints in the XML sent. The second call replaces Agent
            // rather than adding it, so two rows remain, with the new address.
            Assert.Equal("2 endpoint address(es) updated", manager.UpdateEndpointAddressDetails("<Endpoints><Endpoint Name=\"Agent\" Address=\"http://old\"/><Endpoint Name=\"Files\" Address=\"http://files\"/></Endpoints>"));
            Assert.Equal("1 endpoint address(es) updated", manager.UpdateEndpointAddressDetails("<Endpoints><Endpoint Name=\"Agent\" Address=\"http://new\"/></Endpoints>"));
            DataTable endpoints = manager.GetSystemData(new XElement("SystemDataSource", new XElement("Table", new XAttribute("Name", "EndpointAddress")))).Tables["EndpointAddress"];
            Assert.Equal(2, endpoints.Rows.Count);
            Assert.Equal("http://new", endpoints.Select("EndpointName = 'Agent'")[0]["Address"]);
        }

        [Fact]
        public void BaselineChangesComeByImplementationAndVersion()
        {
            // One multi-row INSERT adds two log rows for baseline B1, reusing @p0 for both.
            fixture.Sql("INSERT INTO BaselineScriptLog (BaselineVersionName, ImplName, ObjectName) VALUES (@p0, @p1, @p2), (@p0, @p3, @p4)", "B1", "Acme", "Orders", "Other", "Stock");
            // Filtered by implementation name, only Acme's object comes back; filtered by
            // baseline, both come back, Orders first.
            Assert.Equal(new[] { "Orders" }, Column(manager.GetPSspecificChangesFromBaseline("Acme"), "ObjectName"));
            Assert.Equal(new[] { "Orders", "Stock" }, Column(manager.GetBaselineScriptLogDetails("B1"), "ObjectName"));
        }

        [Fact]
        public void MailMessagesAreLoggedWithNewIds()
        {
            // Each call returns the new row's id, and the second id is larger.
            int first = manager.LogMailMessageInfoDetails("Subject: one", "body one");
            int second = manager.LogMailMessageInfoDetails("Subject: two", "body two");
            Assert.True(second > first);
            DataTable mailLog = manager.GetSystemData(new XElement("SystemDataSource", new XElement("Table", new XAttribute("Name", "MailLog")))).Tables["MailLog"];
            // The returned id is the MailLogId key of the stored row, with the body kept as sent.
            Assert.Equal("body two", mailLog.Select("MailLogId = " + second)[0]["BodyData"]);
        }
    }
}
