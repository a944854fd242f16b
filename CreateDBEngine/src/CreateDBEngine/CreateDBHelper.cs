/*
 * Gives the database engine a helper, one per connection string, for server-level work on SQL
 * Server. It lists databases and logins, checks case sensitivity, permissions and the instance
 * name, creates logins, changes owners and drops databases. The factory keeps one helper per
 * connection string in a static dictionary guarded by a lock, so every CreateDatabase for the same
 * server shares one helper and its cached lists. A helper loads its database list, its login list
 * and its string comparer when constructed. Most lookups then use those cached lists, while
 * DatabaseExists, CreateLoginForWindowsUser and ChangeDBOwner reload them first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Collections;
using System.Threading;

namespace CreateDBEngine
{
    public static class CreateDBHelperFactory
    {
        /// <summary>
        /// Returns the cached helper for the connection string, building the string from server,
        /// user and password when connStr is empty. Two calls that resolve to the same string get
        /// the same instance, and a cached helper keeps the log it was built with. Construction,
        /// including its three server queries, runs while the lock is held.
        /// </summary>
        public static CreateDBHelper GetHelperInstance(string server, string user, string password, string connStr, LogWriterInterface log)
        {
            bool lockWasTaken = false;
            try
            {
                Monitor.Enter(_connStringToDBHelperMapping, ref lockWasTaken);
                // Static log used by BuildConnectionString; each call replaces it.
                _log = log;
                // In case a new connection string is passed in, this helper method will return the new OR an existing instance of CreateDBHelper
                // If an existing instance is found it will NOT check if the server name/username/password combination is same as the instance helper.
                string cString = connStr;
                if (string.IsNullOrEmpty(cString))
                {
                    cString = BuildConnectionString(server, user, password);
                }

                if (_connStringToDBHelperMapping.ContainsKey(cString))
                {
                    return _connStringToDBHelperMapping[cString];
                }
                else
                {
                    // The helper gets the original connStr and builds the same string itself when
                    // it is empty, so the dictionary key and the helper's string agree.
                    var helper = new CreateDBHelper(server, user, password, connStr, log);

                    if (helper != null && !_connStringToDBHelperMapping.ContainsKey(cString))
                        _connStringToDBHelperMapping.Add(cString, helper);

                    return helper;
                }
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(_connStringToDBHelperMapping);
            }
        }

        /// <summary>
        /// Uses SQL Server authentication only when both user and password differ from the empty
        /// string; otherwise it uses integrated security. Example: server s, user u, password p
        /// gives "Data Source=s;User id=u;Password=p;". With an empty password it gives "Data
        /// Source=s;Integrated Security=true;". Values are appended as given, and logging goes
        /// through the static _log.
        /// </summary>
        internal static string BuildConnectionString(string serverName, string userid, string pass)
        {
            StringBuilder sbCon = new StringBuilder();
            if ((userid != string.Empty) && (pass != string.Empty))
            {
                _log.LogMessage("Using SQL Server Authentication...\r\n");
                sbCon.Append("Data Source=");
                sbCon.Append(serverName);
                sbCon.Append(";User id=");
                sbCon.Append(userid);
                sbCon.Append(";Password=");
                sbCon.Append(pass);
                sbCon.Append(";");
            }
            else
            {
                _log.LogMessage("Using Windows Authentication...\r\n");
                sbCon.Append("Data Source=");
                sbCon.Append(serverName);
                sbCon.Append(";Integrated Security=true;");
            }

            return sbCon.ToString();
        }
        /// <summary>
        /// Keyed by the given or built connection string. This code adds entries and never removes
        /// them.
        /// </summary>
        private static Dictionary<string, CreateDBHelper> _connStringToDBHelperMapping = new Dictionary<string, CreateDBHelper>();
        private static LogWriterInterface _log;
    }

    public class CreateDBHelper
    {
        private const int Error_Code_Already_DB_Owner = 15110;
        private const int Error_Code_Already_DB_Owner_Aliased = 15111;
        private const int Error_Code_Already_Login_Exist_For_User = 15025;

        /// <summary>
        /// Adds a name without querying the server, so lookups see a database created after the
        /// list was loaded. The duplicate check here is ordinal, not the server comparer. The next
        /// InitializeDatabaseList replaces the whole list.
        /// </summary>
        public void AddDatabaseToCache(string dbName)
        {
            if (!_databasesOnServer.Contains(dbName))
                _databasesOnServer.Add(dbName);
        }
        // Use the CreateDBHelperFactory to construct an instance of this class. Don't use it directly.
        public CreateDBHelper(string server, string user,
                                string password, string connStr, LogWriterInterface log)
        {
            this._server = server;
            this._user = user;
            this._password = password;
            this._serverConnectionString = connStr;
            this._log = log;

            _databasesOnServer = new List<string>();
            _loginsOnServer = new List<string>();
            _stringComparer = null;
            // An empty connStr is replaced by one built from server, user and password, matching
            // the factory's dictionary key.
            if (string.IsNullOrEmpty(_serverConnectionString))
            {
                _serverConnectionString = CreateDBHelperFactory.BuildConnectionString(server, user, password);
            }

            // Queries the server three times. A connection failure throws out of this constructor
            // and, through the factory, out of the CreateDatabase constructor.
            Initialize();
        }
        /// <summary>
        /// Reloads both name lists and rereads the server's case sensitivity.
        /// </summary>
        public void Initialize()
        {
            this.InitializeDatabaseList();
            this.InitializeLoginsList();
            this.InitializeStringComparer();
        }
        public string ServerConnectionString { get { return _serverConnectionString; } }
        /// <summary>
        /// Reloads the list from the server before checking, so it sees databases created by other
        /// processes.
        /// </summary>
        public bool DatabaseExists(string dbName)
        {
            InitializeDatabaseList();
            return _databasesOnServer.Contains(dbName, _stringComparer);
        }
        /// <summary>
        /// True only for a database in the cached list whose "Tables" schema collection has no
        /// rows; the check opens a separate connection to that database. A name absent from the
        /// cached list gives false without connecting.
        /// </summary>
        public bool DatabaseIsEmpty(string dbName)
        {
            bool dbIsEmpty = false;
            if (_databasesOnServer.Contains(dbName, _stringComparer))
            {
                using (SqlConnection conn = new SqlConnection(GetDbConnectionString(dbName)))
                {
                    if (conn.State != System.Data.ConnectionState.Open)
                    {
                        conn.Open();
                    }
                    DataTable dt = conn.GetSchema("Tables");
                    if (dt != null && dt.Rows != null && dt.Rows.Count == 0)
                    {
                        dbIsEmpty = true;
                    }
                }

                return dbIsEmpty;
            }

            return false;
        }
        /// <summary>
        /// Reads is_read_only from sys.databases. A missing row makes ExecuteScalar return null,
        /// which counts as not read-only, and so does a name absent from the cached list.
        /// </summary>
        public bool DatabaseIsReadOnly(string dbName)
        {
            bool isReadOnly = false;
            if (_databasesOnServer.Contains(dbName, _stringComparer))
            {
                using (SqlConnection conn = new SqlConnection(GetDbConnectionString(dbName)))
                {
                    SqlCommand cmd = new SqlCommand();

                    cmd.CommandText = "SELECT is_read_only FROM sys.databases WHERE name = @name";
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.AddWithValue("@name", (object)dbName ?? DBNull.Value);
                    cmd.Connection = conn;

                    conn.Open();
                    Boolean? retval = (Boolean?)cmd.ExecuteScalar();
                    if (!retval.HasValue)
                    {
                        isReadOnly = false;
                    }
                    else if (retval.Value)
                    {
                        isReadOnly = true;
                    }
                    conn.Close();
                }
                return isReadOnly;
            }
            return false;
        }
        /// <summary>
        /// Returns true when the name is absent from the cached list or when the drop returns -1,
        /// and false otherwise. A successful drop also removes the name from the cache.
        /// </summary>
        public bool DeleteDatabase(string dbName)
        {
            if (_databasesOnServer.Contains(dbName, _stringComparer))
            {
                int retval = DeleteDb(dbName);
                if (retval == -1)
                {
                    // Removed by the server's comparer, as it was found.
                    _databasesOnServer.RemoveAll(name => _stringComparer.Equals(name, dbName));
                    return true;
                }
                return false;
            }
            return true;
        }


        //Field is added to enable deployment/development process - owner might not have sysadmin rights for all the servers
        public bool CurrentUserHasSysAdminRights { get { return DoesUserHaveSysAdminRights(); } }

        //See explanation in http://msdn.microsoft.com/en-us/library/ms189828.aspx
        public bool CreateLoginForWindowsUser(string databaseName, string userName)
        {
            // Creates a Windows login only when the freshly loaded list lacks the name, then
            // records it. Returns true when the login existed or was created, and false when the
            // statement's result is not -1. The error number in
            // Error_Code_Already_Login_Exist_For_User counts as success; any other SqlException is
            // logged and rethrown.
            InitializeLoginsList();
            if (!_loginsOnServer.Contains(userName, _stringComparer))
            {
                try
                {
                    // Both names are bracket-escaped, so any character in them stays part of the name.
                    string query = string.Format("USE [{0}]; CREATE LOGIN [{1}] FROM WINDOWS", (databaseName ?? string.Empty).Replace("]", "]]"), (userName ?? string.Empty).Replace("]", "]]"));
                    int retval = ExecuteTSQLScript(query);
                    if (retval == -1)
                    {
                        _loginsOnServer.Add(userName);
                        return true;
                    }
                }
                catch (SqlException exc)
                {
                    if (exc.Number == Error_Code_Already_Login_Exist_For_User)
                    {
                        _log.LogMessage(string.Format("Login for user {0} already exist.", userName));
                        return true;
                    }
                    else
                    {
                        _log.LogMessage("Exception Occured while adding user into Database:" + databaseName);
                        _log.LogMessage("Exception Details for CreateLoginForWindowsUser:" + exc.ToString());
                        throw exc;
                    }
                }
                return false;
            }
            return true;
        }
        //See explanation in http://msdn.microsoft.com/en-us/library/ms146883.aspx
        public bool ChangeDBOwner(string databaseName, string userName)
        {
            //Before calling stored procedure: sp_changedbowner, user login needs to be already created on the server.
            InitializeLoginsList();
            // The login must be in the freshly loaded list, otherwise ApplicationException is
            // thrown. The two error numbers for an existing owner count as success; any other
            // SqlException is logged with the script and rethrown. Returns false when the
            // statement's result is not -1.
            if (_loginsOnServer.Contains(userName, _stringComparer))
            {
                string script = string.Format("USE [{0}]; EXEC sp_changedbowner [{1}] ", (databaseName ?? string.Empty).Replace("]", "]]"), (userName ?? string.Empty).Replace("]", "]]"));
                try
                {
                    int retval = ExecuteTSQLScript(script);
                    if (retval == -1)
                        return true;
                }
                catch (SqlException exc)
                {
                    if (exc.Number == Error_Code_Already_DB_Owner || exc.Number == Error_Code_Already_DB_Owner_Aliased)
                    {
                        _log.LogMessage(string.Format("The propsed user: {0} already owns database {1}: ", userName, databaseName));
                        return true;
                    }
                    else
                    {
                        _log.LogMessage(string.Format("An error occured while executing script: {0}. {1}", script, exc.Message + exc.StackTrace));
                        throw exc;
                    }
                }
                return false;
            }
            else
            {
                throw new ApplicationException(string.Format("Specified user login: {0} does not exists on the server: {1}", userName, _server));
            }
        }
        /// <summary>
        /// True when SERVERPROPERTY('InstanceName') equals instanceName, ignoring case. A default
        /// instance reports NULL, which never matches, so on it any name gives false.
        /// </summary>
        public bool CheckInstanceName(string instanceName)
        {
            string instanceQuery = "SELECT SERVERPROPERTY('InstanceName') as InstanceName";

            using (SqlConnection conn = new SqlConnection(_serverConnectionString))
            {
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }

                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = conn;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = instanceQuery;
                    SqlDataReader reader;
                    try
                    {
                        reader = cmd.ExecuteReader();
                        if ((null != reader) && (reader.HasRows))
                        {
                            while (reader.Read())
                            {
                                if ((DBNull.Value != reader["InstanceName"]) && (0 == string.Compare((reader["InstanceName"]).ToString(), instanceName, true)))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        _log.LogMessage(string.Format("An error occured while executing script: {0}. {1}", instanceQuery, exc.Message + exc.StackTrace));
                        conn.Close();
                        throw;
                    }
                }
                conn.Close();
            }
            return false;
        }
        /// <summary>
        /// Clears every SqlClient connection pool in the process, not only this helper's. Failures
        /// are logged and swallowed.
        /// </summary>
        public void DeleteConnectionPool() 
        {
            try
            {
                _log.LogMessage("Clean connection pool");
                SqlConnection.ClearAllPools();
            }
            catch (Exception )
            {
                _log.LogMessage("Error in DeleteConnectionPool");
            }            
        }

        #region private or internal methods
        /// <summary>
        /// Replaces the cached list with the names in master..sysdatabases, so a name added only
        /// through AddDatabaseToCache drops out if the server lacks it. NULL names are left out,
        /// and duplicates are skipped with an ordinal check.
        /// </summary>
        internal void InitializeDatabaseList()
        {
            _databasesOnServer = new List<string>();
            string query = "SELECT * FROM master..sysdatabases";
            string databaseName;
            using (SqlConnection conn = new SqlConnection(_serverConnectionString))
            {
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }

                using (SqlCommand cmd = new SqlCommand(query, conn))
                {
                    cmd.CommandType = CommandType.Text;
                    SqlDataReader reader = cmd.ExecuteReader();
                    using (reader)
                    {
                        if ((null != reader) && (reader.HasRows))
                        {
                            while (reader.Read())
                            {
                                databaseName = string.Empty;
                                if (reader["name"] != DBNull.Value)
                                {
                                    databaseName = reader["name"].ToString();
                                    if (!_databasesOnServer.Contains(databaseName))
                                        _databasesOnServer.Add(databaseName);
                                }
                            }
                        }
                        reader.Close();
                    }
                }

                conn.Close();
            }
        }
        /// <summary>
        /// Replaces the cached login list with the names in master..syslogins, skipping NULL names
        /// and exact duplicates.
        /// </summary>
        internal void InitializeLoginsList()
        {
            _loginsOnServer = new List<string>();
            string query = "SELECT * FROM master..syslogins";
            using (SqlConnection conn = new SqlConnection(_serverConnectionString))
            {
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }

                using (SqlCommand cmd = new SqlCommand(query, conn))
                {
                    cmd.CommandType = CommandType.Text;
                    SqlDataReader reader = cmd.ExecuteReader();
                    using (reader)
                    {
                        if ((null != reader) && (reader.HasRows))
                        {
                            while (reader.Read())
                            {
                                if ((reader["name"] != DBNull.Value) && (!_loginsOnServer.Contains(reader["name"].ToString())))
                                    _loginsOnServer.Add(reader["name"].ToString());
                            }
                        }
                    }
                }

                conn.Close();
            }
        }
        /// <summary>
        /// Picks the comparer used for database and login lookups from the server's comparison
        /// style. It runs once per Initialize call.
        /// </summary>
        internal void InitializeStringComparer()
        {
            if (IsServerCaseSensitive)
            {
                _stringComparer = new CaseSensitiveStringComparer();
            }
            else
            {
                _stringComparer = new CaseInsensitiveStringComparer();
            }
        }
        /// <summary>
        /// Drops the database while connected to master, with the name bracket-escaped. SINGLE_USER
        /// WITH ROLLBACK IMMEDIATE first rolls back and disconnects other sessions, which would
        /// otherwise block the drop. Pools are cleared first so that this process's idle pooled
        /// connections are closed. Returns the ExecuteNonQuery result, -1 for these statements.
        /// </summary>
        internal int DeleteDb(string dbName)
        {
            int retval = -99;
            string 
                dropQuery = string.Format("USE master; ALTER DATABASE [{0}] SET SINGLE_USER WITH ROLLBACK IMMEDIATE; DROP DATABASE [{0}]", dbName.Replace("]", "]]"));
            using (SqlConnection conn = new SqlConnection(_serverConnectionString))
            {
                SqlConnection.ClearAllPools();
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = conn;
                    cmd.CommandText = dropQuery;
                    cmd.CommandType = CommandType.Text;
                    retval = cmd.ExecuteNonQuery();
                }
                conn.Close();
            }
            return retval;
        }
        /// <summary>
        /// Appends Initial Catalog to the server connection string, adding a semicolon when it
        /// lacks a trailing one. Example: "Data Source=s;Integrated Security=true;" with Db gives
        /// "Data Source=s;Integrated Security=true;Initial Catalog=Db;". The name is appended as
        /// given.
        /// </summary>
        internal string GetDbConnectionString(string dbName)
        {
            string targetDbConStr = _serverConnectionString;

            StringBuilder sbCon = new StringBuilder();
            sbCon.Append(_serverConnectionString);
            if (!(targetDbConStr.EndsWith(";")))
            {
                sbCon.Append(";");
            }

            sbCon.Append("Initial Catalog=");
            sbCon.Append(dbName);
            sbCon.Append(";");

            targetDbConStr = sbCon.ToString();

            return targetDbConStr;
        }
        /// <summary>
        /// Runs the whole script as one batch on a new server connection, with no GO splitting and
        /// no transaction. Errors are logged with the script and rethrown. Returns the
        /// ExecuteNonQuery result, which callers compare with -1.
        /// </summary>
        internal int ExecuteTSQLScript(string script)
        {
            int retval = -99;
            using (SqlConnection conn = new SqlConnection(_serverConnectionString))
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();

                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = conn;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = script;
                    try
                    {
                        retval = cmd.ExecuteNonQuery();
                    }
                    catch (Exception exc)
                    {
                        _log.LogMessage(string.Format("An error occured while executing script: {0}. {1}", script, exc.Message + exc.StackTrace));
                        throw;
                    }
                }
            }
            return retval;
        }
        /// <summary>
        /// ISNULL turns a NULL result from IS_SRVROLEMEMBER into 0, so only a 1 counts as sysadmin.
        /// </summary>
        internal bool DoesUserHaveSysAdminRights()
        {
            string query = "SELECT HasRights = ISNULL(IS_SRVROLEMEMBER(N'sysadmin'),0)";
            bool retval = false;
            using (SqlConnection conn = new SqlConnection(_serverConnectionString))
            {
                if (conn.State != System.Data.ConnectionState.Open)
                    conn.Open();
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = conn;
                    cmd.CommandText = query;
                    cmd.CommandType = CommandType.Text;
                    SqlDataReader reader = cmd.ExecuteReader();
                    if ((null != reader) && (reader.HasRows))
                    {
                        while (reader.Read())
                        {
                            int hasRights = Convert.ToInt32(reader["HasRights"].ToString());
                            //if 1, then yes . if 0, then no.
                            if (hasRights == 1)
                            {
                                retval = true;
                            }
                        }
                    }
                }
                conn.Close();
            }
            return retval;

        }

        /// <summary>
        /// Runs on a connection to databaseName, so IS_MEMBER checks roles in that database. True
        /// for sysadmin, for db_owner, or for holding db_ddladmin, db_datawriter and db_datareader
        /// together; lacking any one of the three gives false.
        /// </summary>
        public bool CanUserCreateSchemaPlusPopulateDatabase(string databaseName)
        {
            string query = "SELECT HasRights = CASE WHEN ((1 = ISNULL(IS_SRVROLEMEMBER(N'sysadmin'),0)) OR (1 = ISNULL(IS_MEMBER(N'db_owner'),0)) OR ((1 = ISNULL(IS_MEMBER(N'db_ddladmin'),0)) AND (1 = ISNULL(IS_MEMBER(N'db_datawriter'),0)) AND (1 = ISNULL(IS_MEMBER(N'db_datareader'),0)))) THEN  1 ELSE 0 END";
            bool retval = false;
            using (SqlConnection conn = new SqlConnection(GetDbConnectionString(databaseName)))
            {
                if (conn.State != System.Data.ConnectionState.Open)
                    conn.Open();
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = conn;
                    cmd.CommandText = query;
                    cmd.CommandType = CommandType.Text;
                    SqlDataReader reader = cmd.ExecuteReader();
                    if ((null != reader) && (reader.HasRows))
                    {
                        while (reader.Read())
                        {
                            int hasRights = Convert.ToInt32(reader["HasRights"].ToString());
                            //if 1, then yes . if 0, then no.
                            if (hasRights == 1)
                            {
                                retval = true;
                            }
                        }
                    }
                }
                conn.Close();
            }

            _log.LogMessage("User IsDBOwner: " + retval);
            return retval;
        }
        /// <summary>
        /// Queries the server on every read and tests the lowest bit of ComparisonStyle. Example: a
        /// style of 1 gives 1 &amp; 1 = 1, so the server counts as case-insensitive; a style of 0
        /// gives 0, so it counts as case-sensitive. No row gives false.
        /// </summary>
        internal bool IsServerCaseSensitive
        {
            get
            {
                string query = "SELECT SERVERPROPERTY('ComparisonStyle') AS ComparisonStyle";
                bool retval = false;
                using (SqlConnection conn = new SqlConnection(_serverConnectionString))
                {
                    if (conn.State != System.Data.ConnectionState.Open)
                    {
                        conn.Open();
                    }

                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = query;
                        cmd.CommandType = System.Data.CommandType.Text;
                        SqlDataReader reader = cmd.ExecuteReader();
                        if ((null != reader) && (reader.HasRows))
                        {
                            while (reader.Read())
                            {
                                int value = Convert.ToInt32(reader["ComparisonStyle"].ToString()) & 1;
                                if (0 == value)
                                    retval = true;
                            }
                        }
                    }
                    conn.Close();
                }
                return retval;
            }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Used only in the message when ChangeDBOwner finds no login.
        /// </summary>
        string _server;
        string _user;
        string _password;
        /// <summary>
        /// Set by the constructor, either given or built. Every server-level connection in this
        /// class starts from it.
        /// </summary>
        string _serverConnectionString;
        /// <summary>
        /// Cached database names, replaced by InitializeDatabaseList and extended by
        /// AddDatabaseToCache.
        /// </summary>
        List<string> _databasesOnServer;
        List<string> _loginsOnServer;

        /// <summary>
        /// Set by InitializeStringComparer and used for name lookups in both cached lists.
        /// </summary>
        IEqualityComparer<string> _stringComparer;

        LogWriterInterface _log;

        #endregion
    }
}
