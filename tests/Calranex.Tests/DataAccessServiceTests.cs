/*
 * Checks DataAccessService against two sandboxed data sources. With local files, menu, product and
 * search XML are read, and an unknown product yields an empty string. With a database that can't
 * be reached, the calls return null instead of throwing.
 */
namespace Calranex.Tests
{
    using System.Configuration;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Xml.Linq;
    using ValriRex;
    using Xunit;

    public class DataAccessServiceTests
    {
        [Fact]
        public void LocalFilesGiveMenuProductAndSearchData()
        {
            // All the calls run in one sandbox pass and come back as strings, so parsing and
            // assertions happen outside the sandbox.
            string[] result = Sandbox.Local.Run(() =>
            {
                var service = new DataAccessService();
                return new[]
                {
                    service.GetMenuHierarchy(),
                    service.GetProductDetials("102"),
                    service.GetProductDetials("999"),
                    service.GetSearchDetails(),
                };
            });

            XElement menu = XElement.Parse(result[0]);
            Assert.Equal("Hierarchy", menu.Name.LocalName);
            Assert.Contains(menu.Descendants(), e => (string)e.Attribute("ID") == "102");

            XElement product = XElement.Parse(result[1]);
            Assert.Equal("102", (string)product.Attribute("productID"));
            Assert.Equal(2, product.Element("Questions").Elements("VP_ITEM").Count());

            // Product 999 is not in the local data, so the call must give an empty string, not
            // null or an exception.
            Assert.Equal(string.Empty, result[2]);
            Assert.Equal(3, XElement.Parse(result[3]).Elements().Count());
        }

        [Fact]
        public void UnreachableDatabaseGivesNoDataInsteadOfAnError()
        {
            string[] result = Sandbox.Database.Run(() =>
            {
                var service = new DataAccessService();
                var connection = new SqlConnection(ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString);
                // SqlUtility is called directly here, with a fresh connection and an empty
                // SqlCommand, so its own failure result is captured next to the service's results.
                string reopened = new IxteVia.SqlUtility(connection).XMLReadOperation(SpName.UspCalranexMenuDetails, new SqlCommand());
                return new[] { service.GetMenuHierarchy(), service.GetProductDetials("101"), service.GetSearchDetails(), reopened };
            });

            // SqlUtility logs the failure and returns null, also when it reopens a connection it
            // was given; search data has no database branch.
            Assert.Equal(new string[] { null, null, string.Empty, null }, result);
        }
    }
}
