using System;
using System.Data;
using System.Data.OleDb;

    /// <summary>
    /// Data access helper for the local OLE DB (Jet) database
    /// </summary>
    public class CommandData
    {
        private OleDbCommand _orcCommand = null;
        private OleDbConnection _oraConnect = null;
        /// <summary>
        /// Static, so every CommandData instance shares one cached connection string.
        /// </summary>
        private static string _CONNSTRING;
        /// <summary>
        /// CommandTimeout is in seconds, so 3600 allows one hour.
        /// </summary>
        private static int _TIMEOUT = 3600;
        private bool _isDisposed = false; 

        /// <summary>
        /// Constructor
        /// </summary>
        public CommandData()
        {
            _orcCommand = new OleDbCommand();
        }

        /// <summary>
        /// Connection string to the local database, built on first use.
        /// </summary>
        private string ConnectionString
        {
            get
            {
                if (_CONNSTRING == null)
                {
                    _CONNSTRING =@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=CBD.mdb"
                    ;
                }

                return _CONNSTRING;
            }
        }

        /// <summary>
        /// Resets the cached connection string
        /// </summary>
        public void ReturnConnection()
        {
            _CONNSTRING = null;
        }

        /// <summary>
        /// Clearing the parameters first keeps values from the previous command out of the new one.
        /// </summary>
        public void SetCommandText(string cmdText)
        {
            _orcCommand.Parameters.Clear();
            _orcCommand.CommandText = cmdText;
            _orcCommand.CommandType = CommandType.Text;
        }

        /// <summary>
        /// The parameter list is cleared here too, so parameters must be added after this call.
        /// </summary>
        public void SetCommandStoredProcedure(string storedProcName)
        {
            _orcCommand.Parameters.Clear();
            _orcCommand.CommandText = storedProcName;
            _orcCommand.CommandType = CommandType.StoredProcedure;
        }

        /// <summary>
        /// Adds an input parameter
        /// </summary>
        /// <param name="paramName">Name of the parameter</param>
        /// <param name="paramValue">Value of the parameter</param>
        public void AddInputParameter(string paramName, object paramValue)
        {
            _orcCommand.Parameters.Add(paramName, paramValue);
        }

        /// <summary>
        /// Addes an input parameter based on the name, type and value.
        /// </summary>
        /// <param name="paramName">Name of the parameter to add</param>
        /// <param name="paramType">Type of parameter being added</param>
        /// <param name="paramValue">Value of the parameter</param>
        public void AddInputParameter(string paramName, OleDbType paramType, object paramValue)
        {
            OleDbParameter objInputParameter = new OleDbParameter(paramName, paramType);

            objInputParameter.Value = paramValue;
            objInputParameter.Direction = ParameterDirection.Input;
            // OLE DB binds parameters by position, not by name, so they must be added in the order
            // of the placeholders in the command text.
            _orcCommand.Parameters.Add(objInputParameter);
        }

        /// <summary>
        /// Add an input parameter with a size
        /// </summary>
        /// <param name="paramName">Name the parameter</param>
        /// <param name="paramType">Type of parameter</param>
        /// <param name="paramSize">The size of the parameter</param>
        /// <param name="paramValue">Value of the parameter</param>
        public void AddInputParameter(string paramName, OleDbType paramType, int paramSize, object paramValue)
        {
            OleDbParameter objInputParameter = new OleDbParameter(paramName, paramType, paramSize);

            objInputParameter.Value = paramValue;
            objInputParameter.Direction = ParameterDirection.Input;
            _orcCommand.Parameters.Add(objInputParameter);
        }

        /// <summary>
        /// Adds an output parameter based on the name, and type of parameter
        /// </summary>
        /// <param name="paramName">Name of the parameter</param>
        /// <param name="paramType">Type of parameter being added</param>
        public OleDbParameter AddOutputParameter(string paramName, OleDbType paramType)
        {
            OleDbParameter objOutputParameter = new OleDbParameter(paramName, paramType);
            objOutputParameter.Direction = ParameterDirection.Output;
            _orcCommand.Parameters.Add(objOutputParameter);

            // The parameter is returned so its Value can be read after the command has run.
            return objOutputParameter;
        }

        public OleDbParameter AddOutputParameter(string paramName, OleDbType paramType, int paramSize)
        {
            OleDbParameter objOutputParameter = new OleDbParameter(paramName, paramType, paramSize);
            objOutputParameter.Direction = ParameterDirection.Output;
            _orcCommand.Parameters.Add(objOutputParameter);

            return objOutputParameter;
        }

        /// <summary>
        /// Opens the connection on the command object.
        /// </summary>
        public void OpenConnection()
        {
            //check to see if the connection is already open
            if (_orcCommand.Connection.State != ConnectionState.Open)
            {
                _orcCommand.Connection.Open();
            }
        }

        /// <summary>
        /// Closes the connection on the command object.
        /// </summary>
        public void CloseConnection()
        {
            //check to make sure we have an open connection
            if (_orcCommand.Connection.State != ConnectionState.Closed)
            {
                _orcCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Creates a connection independent of the command object
        /// </summary>
        public void OpenConnetionManual()
        {
            _oraConnect = new OleDbConnection(ConnectionString);
            _oraConnect.Open();
        }
        /// <summary>
        /// Closes connection to independent connection object
        /// </summary>
        public void CloseConnectionManual()
        {
            _oraConnect.Close();
        }

        /// <summary>
        /// Returns a DataReader object
        /// Manual open and close connections required
        /// </summary>
        /// <param name="sqlQuery">SQL state passed in</param>
        public OleDbDataReader getReader(string sqlQuery)
        {
            // A new command replaces the old one, so text and parameters set earlier are lost.
            // OpenConnetionManual must have run first.
            _orcCommand = new OleDbCommand(sqlQuery,_oraConnect);
            // The reader holds _oraConnect busy until the caller closes it.
            OleDbDataReader rdr = _orcCommand.ExecuteReader();
            
            return rdr;
        }

        /// <summary>
        /// Runs a query on a new connection and returns the result
        /// in a table named "Result". Errors while filling are ignored.
        /// </summary>
        /// <param name="queryStr">Query string to pass into the method</param>
        public DataSet reqDBQuery(string queryStr)
        {
            DataSet ds = new DataSet();
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            ds.Tables.Clear();

            // Each call opens and closes its own connection, independent of _orcCommand.
            OleDbConnection myConnection = new OleDbConnection();
            myConnection.ConnectionString = ConnectionString;
            myConnection.Open();

            try
            {
                adapter = new OleDbDataAdapter(queryStr, myConnection);
                // On a failed fill, the returned DataSet may lack the "Result" table, so callers
                // should check for it before reading.
                adapter.Fill(ds, "Result");
            }
            catch (Exception)
            {

            }

            myConnection.Close();
            
            return ds;
        }

        /// <summary>
        /// Copies the rows of a data reader into a new dataset
        /// and closes the reader.
        /// </summary>
        /// <param name="reader">Reader object</param>
        public DataSet ConvertDataReadertoDataSet(OleDbDataReader reader)
        {
            DataSet dataSet = new DataSet();    // dataset
            DataTable dataTable;                        // datatable
            DataTable schemaTable;              // schema for constructing table
            DataRow schemaRow;
            String columnName;
           
            DataColumn column;
            int n = 0;

            schemaTable = reader.GetSchemaTable();
            // One schema row per result column, so n is also the length of each values array.
            n = schemaTable.Rows.Count;

            // load schema from table into datatable
            dataTable = new DataTable();
            for (int i = 0; i < n; i++)
            {
                schemaRow = schemaTable.Rows[i];
                columnName = (String)schemaRow["ColumnName"];

                Type type = (Type)schemaRow["DataType"];

                column = new DataColumn(columnName,type);

                dataTable.Columns.Add(column);
            }

            dataSet.Tables.Add(dataTable);

            // fill dataset with data from reader
            Object[] objects = new Object[n];
            try
            {
                dataTable.BeginLoadData();
                while (reader.Read())
                {
                    reader.GetValues(objects);
                    // Passing true accepts the changes, so loaded rows are marked Unchanged rather
                    // than Added.
                    dataTable.LoadDataRow(objects, true);
                }
            }
            finally
            {
                dataTable.EndLoadData();
                reader.Close();
            }

            return dataSet;
        } 

        /// <summary>
        /// Executes the command and returns the results as a dataset
        /// </summary>
        public DataSet ExecuteToDataSet()
        {
            DataSet ds = new DataSet();

            using (OleDbConnection oraConnection = new OleDbConnection())
            {
                oraConnection.ConnectionString = ConnectionString;
                // The command is pointed at a fresh connection on every call, replacing any
                // previous one.
                _orcCommand.Connection = oraConnection;
                _orcCommand.CommandTimeout = _TIMEOUT;

                OleDbDataAdapter adapter = new OleDbDataAdapter(_orcCommand);
           
                // Fill opens the closed connection itself and closes it again, and the using block
                // then disposes it.
                adapter.Fill(ds);
            }

            return ds;
        }

        /// <summary>
        /// Executes the command and fills the first table of the given dataset
        /// </summary>
        /// <param name="typedDataSet">Dataset to fill</param>
        public DataSet ExecuteToDataSet(DataSet typedDataSet)
        {
            using (OleDbConnection oraConnection = new OleDbConnection())
            {
                oraConnection.ConnectionString = ConnectionString;
                _orcCommand.Connection = oraConnection;
                _orcCommand.CommandTimeout = _TIMEOUT;

                OleDbDataAdapter adapter = new OleDbDataAdapter(_orcCommand);
                // The dataset must already hold at least one table. Rows are filled into the first
                // one by name.
                adapter.Fill(typedDataSet, typedDataSet.Tables[0].TableName);
            }
            
            return typedDataSet;
        }

        /// <summary>
        /// Executes the command and returns the number of rows affected.
        /// The connection is closed afterwards.
        /// </summary>
        public int ExecuteNonQuery()
        {
            int ret = 0;

                using (OleDbConnection oraConnection = new OleDbConnection())
                {
                    oraConnection.ConnectionString = ConnectionString;
                    _orcCommand.Connection = oraConnection;
                    _orcCommand.CommandTimeout = _TIMEOUT;
                    // Opens through _orcCommand.Connection, which is the connection created just
                    // above.
                    OpenConnection();
                    ret = _orcCommand.ExecuteNonQuery();
                    CloseConnection();
                }

            return ret;
         
        }

        /// <param name="disposing">boolean used inside of a destructor</param>
        public void Dispose(bool disposing)
        {
            // The flag makes repeated calls no-ops.
            if (!_isDisposed)
            {
                if (disposing)
                {
                    if (_orcCommand != null)
                    {
                        if (_orcCommand.Connection != null)
                        {
                            CloseConnection();
                            _orcCommand.Connection.Dispose();
                        }

                        _orcCommand.Dispose();
                    }
                }

                _isDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            if (_orcCommand != null && _orcCommand.Connection != null)
            {
                CloseConnection();
            }
            GC.SuppressFinalize(this);
        }
    }
