// Stand-in for SQL Server's client (System.Data.SqlClient), which needs a SQL Server: the members CreateDBEngine
// calls, compiled into that assembly, handing the work to PostgreSQL through Npgsql. The engine's own fixed
// T-SQL is translated to PostgreSQL's equivalent (TSql below); every other script passes through as written.
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;

namespace System.Data.SqlClient
{
    /// <summary>
    /// A connection string of SQL Server's form ("Data Source=host[,port]; Initial Catalog=db; User id=..;
    /// Password=..;" or "Integrated Security=true") opened on PostgreSQL. Integrated Security signs in as the
    /// OS user over the local socket; a server without a database opens PostgreSQL's maintenance database.
    /// </summary>
    public sealed class SqlConnection : IDisposable
    {
        internal const string SocketFolder = "/var/run/postgresql";
        internal readonly NpgsqlConnection Inner;

        public SqlConnection(string connectionString)
        {
            ConnectionString = connectionString;
            Inner = new NpgsqlConnection(ToNpgsql(connectionString));
        }

        public string ConnectionString { get; private set; }

        public ConnectionState State { get { return Inner.State; } }

        public void Open()
        {
            SqlException.Wrap(() => { Inner.Open(); return 0; });
        }

        public void Close()
        {
            Inner.Close();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }

        /// <summary>
        /// The local transaction begun on this connection and not yet ended, which a command must name.
        /// </summary>
        internal SqlTransaction Pending { get; set; }

        public SqlTransaction BeginTransaction()
        {
            return Pending = new SqlTransaction(SqlException.Wrap(() => Inner.BeginTransaction()), this);
        }

        public DataTable GetSchema(string collectionName)
        {
            return SqlException.Wrap(() => Inner.GetSchema(collectionName));
        }

        public static void ClearAllPools()
        {
            NpgsqlConnection.ClearAllPools();
        }

        private static string ToNpgsql(string connectionString)
        {
            var given = new DbConnectionStringBuilder { ConnectionString = connectionString ?? string.Empty };
            var result = new NpgsqlConnectionStringBuilder { Database = Value(given, "Initial Catalog") ?? "postgres" };
            string[] server = (Value(given, "Data Source") ?? "localhost").Split(',');
            if (server.Length > 1)
            {
                result.Port = int.Parse(server[1]);
            }
            string integrated = Value(given, "Integrated Security");
            if (integrated != null && (integrated.Equals("SSPI", StringComparison.OrdinalIgnoreCase) || bool.Parse(integrated)))
            {
                result.Host = SocketFolder;
                result.Username = Environment.UserName;
            }
            else
            {
                result.Host = server[0];
                result.Username = Value(given, "User id");
                result.Password = Value(given, "Password");
            }
            return result.ConnectionString;
        }

        private static string Value(DbConnectionStringBuilder builder, string key)
        {
            object value;
            return builder.TryGetValue(key, out value) ? value.ToString() : null;
        }
    }

    public sealed class SqlTransaction : IDisposable
    {
        private readonly NpgsqlTransaction _transaction;
        private readonly SqlConnection _connection;

        internal SqlTransaction(NpgsqlTransaction transaction, SqlConnection connection)
        {
            _transaction = transaction;
            _connection = connection;
        }

        public void Commit()
        {
            _connection.Pending = null;
            SqlException.Wrap(() => { _transaction.Commit(); return 0; });
        }

        public void Rollback()
        {
            _connection.Pending = null;
            SqlException.Wrap(() => { _transaction.Rollback(); return 0; });
        }

        public void Dispose()
        {
            _connection.Pending = null;
            _transaction.Dispose();
        }
    }

    /// <summary>
    /// A command run on the connection's PostgreSQL session, inside its open transaction if there is one.
    /// </summary>
    public sealed class SqlCommand : IDisposable
    {
        private readonly NpgsqlCommand _command = new NpgsqlCommand();

        public SqlCommand() : this(null, null)
        {
        }

        public SqlCommand(string cmdText) : this(cmdText, null)
        {
        }

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
            Parameters = new SqlParameterCollection(_command.Parameters);
        }

        public SqlConnection Connection { get; set; }

        /// <summary>
        /// Must be the connection's pending transaction, as SqlClient requires; a PostgreSQL session then
        /// runs the command in it.
        /// </summary>
        public SqlTransaction Transaction { get; set; }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public SqlParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            return SqlException.Wrap(() => Prepared().ExecuteNonQuery());
        }

        public object ExecuteScalar()
        {
            return SqlException.Wrap(() => Prepared().ExecuteScalar());
        }

        public SqlDataReader ExecuteReader()
        {
            return new SqlDataReader(SqlException.Wrap(() => Prepared().ExecuteReader()));
        }

        public void Dispose()
        {
            _command.Dispose();
        }

        internal NpgsqlCommand Prepared()
        {
            if (Connection.Pending != null && Transaction != Connection.Pending)
            {
                throw new InvalidOperationException("ExecuteReader requires the command to have a transaction when the connection assigned to the command is in a pending local transaction.  The Transaction property of the command has not been initialized.");
            }
            _command.Connection = Connection.Inner;
            _command.CommandText = TSql.Translate(CommandText);
            return _command;
        }
    }

    public sealed class SqlParameterCollection
    {
        private readonly NpgsqlParameterCollection _parameters;

        internal SqlParameterCollection(NpgsqlParameterCollection parameters)
        {
            _parameters = parameters;
        }

        public void AddWithValue(string parameterName, object value)
        {
            _parameters.AddWithValue(parameterName, value);
        }
    }

    public sealed class SqlDataReader : IDisposable
    {
        private readonly NpgsqlDataReader _reader;

        internal SqlDataReader(NpgsqlDataReader reader)
        {
            _reader = reader;
        }

        public bool HasRows { get { return _reader.HasRows; } }

        public object this[string name] { get { return _reader[name]; } }

        public bool Read()
        {
            return SqlException.Wrap(() => _reader.Read());
        }

        public void Close()
        {
            _reader.Close();
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }

    public sealed class SqlDataAdapter
    {
        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
        {
            SelectCommand = new SqlCommand(selectCommandText, selectConnection);
        }

        public SqlCommand SelectCommand { get; private set; }

        /// <summary>
        /// Opens a closed connection for the read and closes it again, as a data adapter does.
        /// </summary>
        public int Fill(DataSet dataSet, string srcTable)
        {
            return SqlException.Wrap(() => new NpgsqlDataAdapter(SelectCommand.Prepared()).Fill(dataSet, srcTable));
        }
    }

    /// <summary>
    /// A PostgreSQL or connection error, with SQL Server's number where the engine tests one of the same
    /// meaning. (PostgreSQL gives no error where SQL Server reports 15110/15111: making the owner owner again.)
    /// </summary>
    public sealed class SqlException : Exception
    {
        private static readonly Dictionary<string, int> Numbers = new Dictionary<string, int>
        {
            { PostgresErrorCodes.DuplicateObject, 15025 },
        };

        private SqlException(NpgsqlException inner) : base(inner.Message, inner)
        {
            int number;
            PostgresException postgres = inner as PostgresException;
            Number = postgres != null && Numbers.TryGetValue(postgres.SqlState, out number) ? number : 0;
        }

        public int Number { get; private set; }

        internal static T Wrap<T>(Func<T> work)
        {
            try
            {
                return work();
            }
            catch (NpgsqlException exc)
            {
                throw new SqlException(exc);
            }
        }
    }

    /// <summary>
    /// The T-SQL that CreateDBEngine issues itself, in PostgreSQL's words; any other text passes through.
    /// </summary>
    internal static class TSql
    {
        private static readonly Dictionary<string, string> Fixed = new Dictionary<string, string>
        {
            // CreateDBHelper: lists of databases and logins, the server's case rule and instance name.
            { "SELECT * FROM master..sysdatabases", "SELECT datname AS name FROM pg_database" },
            { "SELECT * FROM master..syslogins", "SELECT rolname AS name FROM pg_roles WHERE rolcanlogin" },
            { "SELECT SERVERPROPERTY('ComparisonStyle') AS ComparisonStyle", "SELECT CASE WHEN 'a' = 'A' THEN 1 ELSE 0 END AS \"ComparisonStyle\"" },
            { "SELECT SERVERPROPERTY('InstanceName') as InstanceName", "SELECT NULLIF(current_setting('cluster_name'), '') AS \"InstanceName\"" },
            // Run on a connection to the database itself.
            { "SELECT is_read_only FROM sys.databases WHERE name = @name", "SELECT current_setting('transaction_read_only')::boolean WHERE current_database() = @name" },
            // sysadmin is a superuser; creating and filling the schema takes CREATE on it (db_owner has it).
            { "SELECT HasRights = ISNULL(IS_SRVROLEMEMBER(N'sysadmin'),0)", "SELECT CASE WHEN rolsuper THEN 1 ELSE 0 END AS \"HasRights\" FROM pg_roles WHERE rolname = current_user" },
            { "SELECT HasRights = CASE WHEN ((1 = ISNULL(IS_SRVROLEMEMBER(N'sysadmin'),0)) OR (1 = ISNULL(IS_MEMBER(N'db_owner'),0)) OR ((1 = ISNULL(IS_MEMBER(N'db_ddladmin'),0)) AND (1 = ISNULL(IS_MEMBER(N'db_datawriter'),0)) AND (1 = ISNULL(IS_MEMBER(N'db_datareader'),0)))) THEN  1 ELSE 0 END",
                "SELECT CASE WHEN has_schema_privilege('public', 'CREATE') THEN 1 ELSE 0 END AS \"HasRights\"" },
        };

        /// <summary>
        /// A database name as the engine writes it, in brackets with each ']' doubled; a name written
        /// otherwise is no rule's, and goes to PostgreSQL as the T-SQL it is.
        /// </summary>
        private const string Db = @"\[(?<db>(?:[^\]]|\]\])*)\]";

        private static readonly KeyValuePair<Regex, Func<Match, string>>[] Formatted =
        {
            // A Windows login is a role that signs in as the OS user of its name.
            Rule(@"^USE " + Db + @"; CREATE LOGIN \[(?<login>.*)\] FROM WINDOWS$", m => "CREATE ROLE " + Name(m, "login") + " LOGIN"),
            Rule(@"^USE " + Db + @"; EXEC sp_changedbowner \[(?<login>.*)\]\s*$", m => "ALTER DATABASE " + Name(m, "db") + " OWNER TO " + Name(m, "login")),
            // FORCE ends the other sessions, as SINGLE_USER WITH ROLLBACK IMMEDIATE does.
            Rule(@"^USE master; ALTER DATABASE " + Db + @" SET SINGLE_USER WITH ROLLBACK IMMEDIATE; DROP DATABASE \[\k<db>\]$", m => "DROP DATABASE " + Name(m, "db") + " WITH (FORCE)"),
            // CreateDBEngine's version writes: the connection is already on the database.
            Rule(@"^use " + Db + @"; (?<statement>(update|insert into) .*)$", m => m.Groups["statement"].Value),
        };

        public static string Translate(string text)
        {
            string translated;
            if (text != null && Fixed.TryGetValue(text, out translated))
            {
                return translated;
            }
            foreach (KeyValuePair<Regex, Func<Match, string>> rule in Formatted)
            {
                Match match = rule.Key.Match(text ?? string.Empty);
                if (match.Success)
                {
                    return rule.Value(match);
                }
            }
            return text;
        }

        private static KeyValuePair<Regex, Func<Match, string>> Rule(string pattern, Func<Match, string> translate)
        {
            return new KeyValuePair<Regex, Func<Match, string>>(new Regex(pattern, RegexOptions.Singleline), translate);
        }

        /// <summary>
        /// A bracket-escaped T-SQL name as a quoted PostgreSQL identifier.
        /// </summary>
        private static string Name(Match match, string group)
        {
            return "\"" + match.Groups[group].Value.Replace("]]", "]").Replace("\"", "\"\"") + "\"";
        }
    }
}
