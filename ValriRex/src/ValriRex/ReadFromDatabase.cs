/*
 * Fetches menu and product data by running stored procedures through a new SqlUtility for each
 * call, and reads the search XML file from the application directory. GetSqlCommand attaches
 * @inputXML and @OperationName only when there is input.
 */
using System;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Data;
using IxteVia;


namespace ValriRex
{
    public class ReadFromDatabase
    {

        public ReadFromDatabase() 
        {
        }

        public string GetMenuDetails()
        {
            SqlUtility Sql = new SqlUtility();
            // The input is empty, so no parameters are attached and the "1" operation name is
            // never sent.
            return Sql.XMLReadOperation(SpName.UspCalranexMenuDetails, GetSqlCommand(new SqlCommand(), "", "1"));
        }

        public string GetProductDetails(string productId)
        {
            SqlUtility Sql = new SqlUtility();
            return Sql.XMLReadOperation(SpName.UspCalranexProductDetails, GetSqlCommand(new SqlCommand(), GetCommonXmlString(productId),"2"));
        }

        private string GetCommonXmlString(string value)
        {
            // Wraps the id as <root><productId>42</productId></root> (indented by ToString), with
            // characters such as & escaped.
            XElement xElem = new XElement("root");
            xElem.Add(new XElement("productId", value));
            return xElem.ToString();
        }
        private SqlCommand GetSqlCommand(SqlCommand objCmd, string input,string operationName)
        {
            if (!string.IsNullOrEmpty(input))
            {
                // Parsing again makes malformed input throw here, before any database call, and
                // nothing in this class catches it.
                XDocument xDocInput = XDocument.Parse(input);
                objCmd.Parameters.Add("@inputXML", SqlDbType.Xml);
                objCmd.Parameters["@inputXML"].Value = xDocInput.ToString();
                objCmd.Parameters.Add("@OperationName", SqlDbType.NVarChar);
                objCmd.Parameters["@OperationName"].Value = operationName;

            }

            return objCmd;

        }


        public string GetSearchDetails()
        {
            var currentDir = AppDomain.CurrentDomain.BaseDirectory;
            // Load failures are not caught here and pass to the caller.
            var xml = XDocument.Load(currentDir + Constants.searchPath);
            return xml.ToString();
        }
    }
}
