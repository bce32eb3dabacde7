/*
 * Runs stored procedures against SQL Server and returns their results as text. conOpen builds a
 * connection from Cn (or reuses the one passed to the constructor), opens it, and rebuilds the
 * template command sqlCmd. CallingSqlServer and the three-argument createOperationwithReturnValue
 * copy that template's connection, timeout and command type onto the caller's SqlCommand, run it,
 * join the first column of every row, and then close through conClose. createOperation,
 * XMLReadOperation and the two-argument createOperationwithReturnValue all end in
 * CallingSqlServer. The connection and command live in fields, so calls on one instance must run
 * one at a time.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Xml;


namespace IxteVia
{
    public class SqlUtility
    {
        /// <summary>
        /// Open status kept by conOpen: 1 after Open succeeds and 0 when it throws; conOpen returns
        /// "OK" only when it is 1.
        /// </summary>
        int iStat;
        /// <summary>
        /// Current connection, null until conOpen creates one; conClose sets it back to null after
        /// closing an open connection, so the next conOpen builds a fresh one from Cn.
        /// </summary>
        SqlConnection sqlCon;
        /// <summary>
        /// Template command rebuilt on every conOpen call. It carries the live connection, a
        /// CommandTimeout of 0 (no time limit) and the StoredProcedure type, and the query methods
        /// copy these onto the caller's command.
        /// </summary>
        SqlCommand sqlCmd;
        SqlDataReader sqlReader;
        XmlReader xmlReader;
        string strStoredProc;
        int iNetWorkType;


        /// <summary>
        /// Read from the DefaultConnection entry when the instance is created, under either
        /// constructor, so that entry must exist in the config file. Cnstr can replace the value,
        /// but only connections that conOpen creates afterwards use it.
        /// </summary>
        string Cn = ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
        private string m_ErrorMsg = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlUtility"/> class.
        /// </summary>
        public SqlUtility()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlUtility"/> class.
        /// </summary>
        /// <param name="con">The con.</param>
        public SqlUtility(SqlConnection con)
        {
            // An injected connection is used as is: conOpen reuses it without applying Cn until
            // conClose closes it and drops the reference.
            sqlCon = con;
        }

      
        /// <summary>
        /// Gets or sets the cn.
        /// </summary>
        /// <value>The cn.</value>
        public string Cnstr
        {
            get
            {
                return Cn;
            }

            set
            {
                Cn = value;
            }
        }


        /// <summary>
        /// Conns the close.
        /// </summary>
        public void conClose()
        {
            try
            {
                if (sqlCon != null)
                {
                    // A connection that is already closed stays in the field, so the next conOpen
                    // reopens that same object instead of building a new one from Cn.
                    if (sqlCon.State != ConnectionState.Closed)
                    {
                        sqlCon.Close();
                        sqlCon = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(LogType.SEVERE, "Close Database Connection Failed" + ex.Message.ToString());
            }
            finally
            {
                // Forces a garbage collection after every close attempt, whether or not anything
                // was closed.
                System.GC.Collect();
            }
        }
        /// <summary>
        /// Conns the open.
        /// </summary>
        /// <returns></returns>
        public string conOpen()
        {

            try
            {
                if (sqlCon == null)
                {
                    // With no connection yet, a new one is built from Cn together with a fresh
                    // template command.
                    sqlCon = new SqlConnection();
                    sqlCon.ConnectionString = Cn;
                    sqlCmd = new SqlCommand();
                    sqlCmd.CommandTimeout = 0;
                    sqlCmd.Connection = sqlCon;
                    sqlCmd.CommandType = CommandType.StoredProcedure;

                    try
                    {
                        // An already open connection is closed and opened again, so each call
                        // starts on a freshly opened connection.
                        if (sqlCon.State == ConnectionState.Open)
                        {
                            sqlCon.Close();
                            sqlCon.Open();
                            iStat = 1;
                        }
                        else
                        {
                            sqlCon.Open();
                            iStat = 1;
                        }

                    }
                    catch (Exception ex)
                    {

                        Logging.WriteToLog(LogType.INFO, "LocalData Base Open Failed!");
                        Logging.WriteToLog(LogType.SEVERE, "Open Database Connection Opens " );
                        Logging.WriteToLog(LogType.SEVERE, "Exception :" + ex.Message.ToString());
                        iStat = 0;
                        // The failure is logged and rethrown here; the outer catch logs it again
                        // and rethrows, so callers see the exception and never the "FAIL" result.
                        throw ex;
                    }
                }
                else
                {
                    // When a connection already exists, only the template command is rebuilt, and
                    // the connection keeps the connection string it already has.
                    sqlCmd = new SqlCommand();
                    sqlCmd.CommandTimeout = 0;
                    sqlCmd.Connection = sqlCon;
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        if (sqlCon.State == ConnectionState.Open)
                        {
                            sqlCon.Close();
                            sqlCon.Open();
                            iStat = 1;
                        }
                        else
                        {
                            sqlCon.Open();
                            iStat = 1;
                        }
                    }
                    catch (Exception ex)
                    {
                        iStat = 0;
                        throw ex;
                    }
                }

                if (iStat == 1)
                    return "OK";
                else
                    return "FAIL";
            }
            catch (Exception exError)
            {
                Logging.WriteToLog(LogType.INFO, "LocalData Base Open Failed!");
                Logging.WriteToLog(LogType.SEVERE, "Open Database Connection Opens ");
                Logging.WriteToLog(LogType.SEVERE, "Exception :" + exError.Message.ToString());
                iStat = 0;
                throw exError;
            }
        }

        /// <summary>
        /// Used to perform inser,Update & Delet operations.
        /// </summary>
        /// <param name="commandText">commandText passing to SP</param>
        /// <param name="objCmd">parameters of the querry</param>
        /// <returns>Returns status of the DML query.</returns>
        public string createOperation(string commandText, SqlCommand objCmd)
        {
            // Forwards unchanged, so insert, update and delete calls get the same joined
            // first-column text as reads, or null on failure.
            return XMLReadOperation(commandText, objCmd);
        }


        /// <summary>
        /// Used to perform XML & Normal Read operations.
        /// </summary>
        /// <param name="commandText">commandText passing to SP</param>
        /// <param name="objCmd">parameters of the querry</param>
        /// <returns>Returns Requested data's.</returns>
        public string XMLReadOperation(string commandText, SqlCommand objCmd)
        {
            return CallingSqlServer(commandText, objCmd);
        }

        /// <summary>
        /// Callings the SQL server.
        /// </summary>
        /// <param name="commandText">The command text.</param>
        /// <param name="objCmd">The object CMD.</param>
        /// <returns></returns>
        public string CallingSqlServer(string commandText, SqlCommand objCmd)
        {
            // Starts empty, so a procedure that returns no rows gives an empty string, while a
            // failure gives null.
            string strValue = string.Empty;
            try
            {
                if (conOpen() == "OK")
                {

                    // The caller's command supplies only its parameters. Connection, timeout and
                    // command type come from the template that conOpen just built, and commandText
                    // is used as the procedure name.
                    objCmd.Connection = sqlCmd.Connection;
                    objCmd.CommandTimeout = sqlCmd.CommandTimeout;
                    objCmd.CommandType = sqlCmd.CommandType;
                    objCmd.CommandText = commandText;
                    // CloseConnection closes the connection when the reader closes; the conClose
                    // in finally closes it in any case.
                    SqlDataReader reader = objCmd.ExecuteReader(CommandBehavior.CloseConnection);
                    while (reader.Read())
                    {
                        // First-column values are appended row by row: rows "<a>" and "<b>" give
                        // "<a><b>", which also rejoins XML that the server returns split over
                        // several rows. Other columns are ignored, and a DBNull value adds
                        // nothing.
                        strValue = strValue + reader[0];
                    }
                }
                return strValue;
            }
            catch (Exception exError)
            {
                Logging.WriteToLog(LogType.SEVERE, "TestCasesDao failed to connect " + commandText);
                Logging.WriteToLog(LogType.SEVERE, "Exception : " + exError.Message);

                // Any failure, including an exception rethrown by conOpen, is logged and turned
                // into null.
                return null;
            }
            finally
            {
                conClose();
                // The caller's command is disposed whatever the outcome, so it cannot be used for
                // another call.
                objCmd.Dispose();
            }
        }

        /// <summary>
        /// Used to perform Normal DML operation with output parameters as return parameter 
        /// </summary>
        /// <param name="commandText">commandText passing to SP</param>
        /// <param name="objCmd">parameters of the querry</param>
        /// <returns>Returns Status of the query or method </returns>
        public string createOperationwithReturnValue(string commandText, SqlCommand objCmd)
        {
            // Takes the same path as createOperation: only the row text comes back, and the
            // procedure's return value is not read.
            return XMLReadOperation(commandText, objCmd);
        }

        /// <summary>
        /// Creates the operationwith return value.
        /// </summary>
        /// <param name="commandText">The command text.</param>
        /// <param name="objCmd">The object CMD.</param>
        /// <param name="output">The output.</param>
        /// <returns></returns>
        public string createOperationwithReturnValue(string commandText, SqlCommand objCmd, out string output)
        {
            // output collects the row text, while the method's own result is the procedure's
            // return value as a string.
            output = string.Empty;
            int affectedRows = 0;
            try
            {
                if (conOpen() == "OK")
                {
                    objCmd.Connection = sqlCmd.Connection;
                    objCmd.CommandTimeout = sqlCmd.CommandTimeout;
                    objCmd.CommandType = sqlCmd.CommandType;
                    objCmd.CommandText = commandText;
                    SqlDataReader reader = objCmd.ExecuteReader();
                    while (reader.Read())
                    {
                        output = output + reader[0];
                    }
                    // Return and output parameter values are filled in only once the reader is
                    // closed, so @Return_Value must be read after this line.
                    reader.Close();
                    // The caller must add a "@Return_Value" parameter with direction ReturnValue;
                    // if it is missing, the indexer throws and the catch returns
                    // MessageConstants.LocalDatabase. For example, a procedure that ends in RETURN
                    // 3 makes the method return "3".
                    affectedRows = Convert.ToInt32(objCmd.Parameters["@Return_Value"].Value);
                    objCmd.Dispose();
                    conClose();
                }
            }
            catch (Exception exError)
            {
                Logging.WriteToLog(LogType.SEVERE, "TestCasesDao failed to connect " + commandText);
                Logging.WriteToLog(LogType.SEVERE, "Exception : " + exError.Message);
                conClose();
                // On failure, output keeps any rows appended before the exception, and the result
                // is MessageConstants.LocalDatabase instead of a number.
                return MessageConstants.LocalDatabase;
            }
            // If conOpen did not return "OK", nothing runs and "0" is returned with an empty
            // output.
            return affectedRows.ToString();
        }
    }
}
