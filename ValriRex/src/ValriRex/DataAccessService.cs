/*
 * Chooses where menu, product and search data come from by comparing WinBoxCommon.ServerMode and
 * WinBoxCommon.DataSource with WinBoxConstants values. When both equal DataTypeLocal, the data is
 * read from XML files through ReadXml. In local server mode with a different data source, menu and
 * product data come from stored procedures through ReadFromDatabase. When ServerMode is
 * DataTypeInternet and DataSource is DataTypeLocal, the matching method on WcfProxyClient.Proxy is
 * called. Any other combination leaves the result empty, and each method logs any exception and
 * returns its string as it stands.
 */
using System;
using System.Linq;
using System.Reflection;
using IxteVia;

namespace ValriRex
{
    public class DataAccessService
    {
        public DataAccessService()
        { 
        }
        
        public string GetMenuHierarchy()
        {

            string menuXml = string.Empty;
            ReadXml reader = new ReadXml();
            try
            {
                // The decision table is: local server with local data reads files, local server
                // with other data reads the database, internet server with local data calls the
                // service, and anything else returns an empty string.
                if (WinBoxCommon.ServerMode.Equals(WinBoxConstants.DataTypeLocal))
                {
                    if (WinBoxCommon.DataSource.Equals(WinBoxConstants.DataTypeLocal))
                    {
                        Logging.WriteToLog(LogType.DEBUG, "Getting Menu Details from Xml folder");
                        Logging.WriteToLog(LogType.DEBUG, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "Calling ReadXml.ReadMenuXml()");
                        menuXml = reader.ReadMenuXml();
                        Logging.WriteToLog(LogType.DEBUG, "Menu Details is Recived....");
                        Logging.WriteToLog(LogType.DEBUG, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, menuXml);
                    }
                    else
                    {
                        // The database path can return null, because SqlUtility turns a failed
                        // call into null, so callers of this method may receive null as well as an
                        // empty string.
                        ReadFromDatabase objDatabase = new ReadFromDatabase();
                        menuXml = objDatabase.GetMenuDetails();
                    }

                }
                else if (WinBoxCommon.ServerMode.Equals(WinBoxConstants.DataTypeInternet) && WinBoxCommon.DataSource.Equals(WinBoxConstants.DataTypeLocal))
                {
                    // Exceptions from the remote call land in the catch below, and the method then
                    // returns an empty string.
                    menuXml = WcfProxyClient.Proxy.GetMenuHierarchy();
                }

            }

            catch (Exception exError)
            {

                // Errors are only logged: the caller gets whatever menuXml held when the exception
                // was thrown, normally the empty string.
                Logging.WriteToLog(LogType.SEVERE, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exError.Message);
            }
            return menuXml;
        }


        public string GetProductDetials(string productId)
        {
            string productDetials = string.Empty;
            ReadXml reader = new ReadXml();
            try
            {
                if (WinBoxCommon.ServerMode.Equals(WinBoxConstants.DataTypeLocal))
                {
                    if (WinBoxCommon.DataSource.Equals(WinBoxConstants.DataTypeLocal))
                    {
                        Logging.WriteToLog(LogType.DEBUG, "Getting Menu Details from Xml folder");
                        Logging.WriteToLog(LogType.DEBUG, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "Calling ReadXml.ReadProductXml(productId)");
                        productDetials = reader.ReadProductXml(productId);
                        Logging.WriteToLog(LogType.DEBUG, "Menu Details is Recived....");
                        Logging.WriteToLog(LogType.DEBUG, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, productDetials);
                        // Returns early with the file result, which is the same value the final
                        // return would give.
                        return productDetials;
                    }
                    else
                    {
                        ReadFromDatabase objDatabase = new ReadFromDatabase();
                        // productId is wrapped in an XML document by ReadFromDatabase, and a
                        // failed database call gives null here.
                        productDetials = objDatabase.GetProductDetails(productId);
                    }
                }
                else if (WinBoxCommon.ServerMode.Equals(WinBoxConstants.DataTypeInternet) && WinBoxCommon.DataSource.Equals(WinBoxConstants.DataTypeLocal))
                {
                    productDetials = WcfProxyClient.Proxy.GetProductDetials(productId);
                }
            }
            catch (Exception exError)
            {

                Logging.WriteToLog(LogType.SEVERE, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exError.Message);
            }
            return productDetials;
        }

        public string GetSearchDetails()
        {
            string searchXml = string.Empty;
            ReadXml reader = new ReadXml();
            try
            {
                if (WinBoxCommon.ServerMode.Equals(WinBoxConstants.DataTypeLocal))
                {
                    // Unlike the other two methods, local server mode with a non-local data source
                    // has no branch here, so that case returns an empty string.
                    if (WinBoxCommon.DataSource.Equals(WinBoxConstants.DataTypeLocal))
                    {
                        Logging.WriteToLog(LogType.DEBUG, "Getting Menu Details from Xml folder");
                        Logging.WriteToLog(LogType.DEBUG, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "Calling ReadXml.ReadSearchXml()");
                        searchXml = reader.ReadSearchXml();
                        Logging.WriteToLog(LogType.DEBUG, "Menu Details is Recived....");
                        Logging.WriteToLog(LogType.DEBUG, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, searchXml);
                    }
                }
                else if (WinBoxCommon.ServerMode.Equals(WinBoxConstants.DataTypeInternet) && WinBoxCommon.DataSource.Equals(WinBoxConstants.DataTypeLocal))
                {
                    searchXml = WcfProxyClient.Proxy.GetSearchDetails();
                }

            }

            catch (Exception exError)
            {
              
                Logging.WriteToLog(LogType.SEVERE, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exError.Message);
            }
            return searchXml;
        }
    }
}
