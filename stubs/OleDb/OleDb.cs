// Stand-in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0) behind System.Data.OleDb, which
// Mono does not implement. It holds only the members CommandData calls and hands each of them on
// to SQLite through Mono.Data.Sqlite: the connection's "Data Source" is an SQLite file that must
// already exist, Jet's & concatenation becomes ||, and parameters bind by position.
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
    }

    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection Sqlite = new SqliteConnection();

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Only a setter here, unlike System.Data.OleDb, whose ConnectionString can also be read.
        /// </summary>
        public string ConnectionString
        {
            set
            {
                DbConnectionStringBuilder jet = new DbConnectionStringBuilder { ConnectionString = value };
                SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
                sqlite.DataSource = (string)jet["Data Source"];
                sqlite.FailIfMissing = true;
                Sqlite.ConnectionString = sqlite.ConnectionString;
            }
        }

        public ConnectionState State
        {
            get { return Sqlite.State; }
        }

        public void Open()
        {
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite.Close();
        }

        public void Dispose()
        {
            Sqlite.Dispose();
        }
    }

    public class OleDbParameter
    {
        /// <summary>
        /// The name is dropped in this stub, unlike System.Data.OleDb, which keeps it as
        /// ParameterName; only the value and its place in the list reach SQLite.
        /// </summary>
        public OleDbParameter(string name, object value)
        {
            Value = value;
        }

        /// <summary>
        /// Name and type are both ignored here, unlike System.Data.OleDb, which sets ParameterName
        /// and OleDbType from them.
        /// </summary>
        public OleDbParameter(string name, OleDbType type)
        {
        }

        public OleDbParameter(string name, OleDbType type, int size)
        {
        }

        public object Value { get; set; }

        public ParameterDirection Direction { get; set; }
    }

    public class OleDbParameterCollection
    {
        internal List<OleDbParameter> Items = new List<OleDbParameter>();

        public void Clear()
        {
            Items.Clear();
        }

        public OleDbParameter Add(OleDbParameter parameter)
        {
            Items.Add(parameter);
            return parameter;
        }

        public OleDbParameter Add(string name, object value)
        {
            return Add(new OleDbParameter(name, value));
        }
    }

    public class OleDbCommand : IDisposable
    {
        public OleDbCommand()
        {
        }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        /// <summary>
        /// Stored but never read in this stub, so a stored-procedure command still runs its text as
        /// plain SQL, unlike System.Data.OleDb, which calls a procedure of that name.
        /// </summary>
        public CommandType CommandType { get; set; }

        public int CommandTimeout { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        /// <summary>
        /// The SQLite command for this text and these parameters. Outside quoted literals Jet's
        /// & becomes ||; the parameters have no names, so SQLite binds them to the ? marks in order.
        /// </summary>
        internal SqliteCommand ToSqlite()
        {
            StringBuilder sql = new StringBuilder();
            bool quoted = false;
            foreach (char c in CommandText)
            {
                quoted ^= c == '\'';
                sql.Append(c == '&' && !quoted ? "||" : c.ToString());
            }
            SqliteCommand command = new SqliteCommand(sql.ToString(), Connection.Sqlite);
            command.CommandTimeout = CommandTimeout;
            foreach (OleDbParameter parameter in Parameters.Items)
            {
                command.Parameters.Add(new SqliteParameter { Value = parameter.Value });
            }
            return command;
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(ToSqlite().ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            return ToSqlite().ExecuteNonQuery();
        }

        public void Dispose()
        {
        }
    }

    public class OleDbDataReader
    {
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public object this[string name]
        {
            get { return reader[name]; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public DataTable GetSchemaTable()
        {
            return reader.GetSchemaTable();
        }

        public int GetValues(object[] values)
        {
            return reader.GetValues(values);
        }

        public void Close()
        {
            reader.Close();
        }
    }

    public class OleDbDataAdapter
    {
        private readonly OleDbCommand command;

        public OleDbDataAdapter()
        {
        }

        public OleDbDataAdapter(OleDbCommand command)
        {
            this.command = command;
        }

        public OleDbDataAdapter(string commandText, OleDbConnection connection)
            : this(new OleDbCommand(commandText, connection))
        {
        }

        /// <summary>
        /// Opens a closed connection itself and closes it again.
        /// </summary>
        public int Fill(DataSet dataSet, string tableName)
        {
            return new SqliteDataAdapter(command.ToSqlite()).Fill(dataSet, tableName);
        }

        public int Fill(DataSet dataSet)
        {
            return new SqliteDataAdapter(command.ToSqlite()).Fill(dataSet);
        }
    }
}
