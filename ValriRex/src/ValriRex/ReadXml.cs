/*
 * Loads XML files from the application's base directory, at paths held in Constants, and returns
 * them as indented text. The menu and search files are returned whole, while the product file is
 * searched for one product element. Each public method catches load and parse errors, logs them
 * and returns an empty string instead.
 */
using System;
using System.Reflection;
using System.Xml.Linq;
using IxteVia;

namespace ValriRex
{
    public class ReadXml
    {
        public ReadXml() 
        {
        }

        public string ReadMenuXml()
        {
            XDocument xmlMenu = null;
            try
            {
                var currentDir = AppDomain.CurrentDomain.BaseDirectory;
                // The path is the base directory and Constants.menuPath joined as plain strings,
                // with no separator added.
                xmlMenu = XDocument.Load(currentDir + Constants.menuPath);
            }
            catch (Exception exError)
            {

                Logging.WriteToLog(LogType.SEVERE, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exError.Message);
            }
            // A failed load leaves xmlMenu null, which becomes an empty string.
            return xmlMenu == null ? string.Empty : xmlMenu.ToString();
        }

        public string ReadSearchXml()
        {
            XDocument searchResult = null;
            try
            {
                var currentDir = AppDomain.CurrentDomain.BaseDirectory;
                searchResult = XDocument.Load(currentDir + Constants.searchPath);
            }
            catch (Exception exError)
            {
               
                Logging.WriteToLog(LogType.SEVERE, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exError.Message);
            }
            return searchResult == null ? string.Empty : searchResult.ToString();
        }

        public string ReadProductXml(string productId)
        {
            string fromXml = string.Empty;
            try
            {
                var currentDir = AppDomain.CurrentDomain.BaseDirectory;
                var xml = XDocument.Load(currentDir + Constants.productPath);
                fromXml = GetProductDetail(productId, xml);
            }
            catch (Exception exError)
            {
                
                Logging.WriteToLog(LogType.SEVERE, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, exError.Message);
            }
            // Stays empty when loading fails or when no product matches.
            return fromXml;
        }

        private string GetProductDetail(string productId, XDocument xml)
        {
            string value = string.Empty;
            // Only direct children of the root named product are checked; nested product elements
            // are never reached.
            foreach (XElement productElement in xml.Root.Elements("product"))
            {
                // The first element whose productID attribute exactly equals productId (ordinal,
                // case-sensitive) wins, and elements without the attribute are skipped. For
                // example, productID="7" does not match "07", so that search returns an empty
                // string.
                if ((productElement.Attribute("productID") != null) && (productElement.Attribute("productID").Value.Equals(productId)))
                {
                    value = productElement.ToString();
                    break;
                }
            }
            return value;
        }
    }

}
