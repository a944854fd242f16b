/*
 * Creates or upgrades a SQL Server database from an XML specification that lists schema versions
 * in order, each with its table and stored-procedure script files. GenerateDb reads the
 * specification and asks the shared helper whether the database exists. If needed it creates the
 * database from the creation script; otherwise it reads the current version from the version
 * table. It then runs the scripts of each later version inside one transaction and writes the last
 * applied version in that same transaction, before the commit. Scripts marked as non-transactional
 * run after the commit. The private methods share the connection and transaction fields, which
 * GenerateDb sets before calling them.
 */
namespace CreateDBEngine
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Data;
    using System.IO;
    using System.Diagnostics;
    using System.Text.RegularExpressions;
    using System.Xml.Schema;
    using CreateDb;

    /// <summary>
    /// Scripts of one schema version, taken from the specification. Table scripts and then
    /// stored-procedure scripts run inside the transaction; the rest run after the commit.
    /// </summary>
    class DbDefs
    {
        /// <summary>
        /// Version label, compared without regard to case with the database's current version in
        /// RunDataBaseScripts.
        /// </summary>
        public string _version;
        public List<string> _tableFileLocations = new List<string>();
        public List<string> _storedProcFileLocations = new List<string>();
        /// <summary>
        /// Table and procedure scripts whose useTransaction flag is false, in specification order.
        /// RunDataBaseScripts empties this list for each version it skips.
        /// </summary>
        public List<string> _nonTransactionScripts = new List<string>();
    }

    public class CreateDatabase
    {
        /// <summary>
        /// Sentinel for "no version known". With it every schema is applied, and GetDatabaseVersion
        /// returns it when no row matches.
        /// </summary>
        const string NO_DB_VERSION = "0.0.0";
        string _databaseSpecsFile;
        string _scriptsDir;
        string _connectionString;
        string _serverName;
        string _userName;
        string _password;
        string _databasename;
        string _moduleName;
        /// <summary>
        /// Name of the table holding SchemaVersion, IsCurrentVersion and Module. It is put into the
        /// SQL text as given.
        /// </summary>
        string _versionTable;


        LogWriterInterface _log;
        bool _createDB;

        /// <summary>
        /// File name, relative to _scriptsDir, of the script that creates the database. Every
        /// #DBNAME# in it is replaced by the database name.
        /// </summary>
        string _dbCreationScript;
        /// <summary>
        /// One entry per schema in the specification, in file order, which is also the order in
        /// which upgrades are applied.
        /// </summary>
        List<DbDefs> _databaseSchemaDefs = new List<DbDefs>();

        /// <summary>
        /// Starts as the sentinel and is set from the constructor argument or read from the
        /// database. It decides which schemas are skipped.
        /// </summary>
        string _currentDatabaseVersion = NO_DB_VERSION;

        /// <summary>
        /// Shared by all private methods. It points at the server while the creation script runs
        /// and at the target database afterwards.
        /// </summary>
        SqlConnection _connection;
        /// <summary>
        /// Null until GenerateDb begins it. ExecuteTSQLScript and GetDatabaseVersion enlist their
        /// commands in it, and GetDatabaseVersion skips its emptiness check once it is set.
        /// </summary>
        SqlTransaction _transaction;
        CreateDBHelper _helper;
        
        #region DbCreation object constructors
        /// <summary>
        /// With createDB true, GenerateDb runs the creation script even when the database already
        /// exists. Throws if the factory returns no helper; the helper may be a cached one shared
        /// with other instances using the same connection string.
        /// </summary>
        public CreateDatabase(string databaseSpecsFile, 
                                string scriptsDir, 
                                string connectionString, 
                                string serverName, 
                                string userid, 
                                string pass, 
                                string databasename, 
                                string module,
                                string dbVersion,
                                string versionTable,
                                LogWriterInterface log,
                                bool createDB)
        {
            _databaseSpecsFile = databaseSpecsFile;
            _scriptsDir = scriptsDir;

            this._connectionString = connectionString;
            this._serverName = serverName;
            this._userName = userid;
            this._password = pass;
            this._databasename = databasename;
            this._moduleName = module;

            this._versionTable = versionTable;
            this._log = log;

            this._createDB = createDB;

            // An empty version keeps the sentinel, so GenerateDb reads the version from the database.
            if (!string.IsNullOrEmpty(dbVersion)) {
                _currentDatabaseVersion = dbVersion;
            }

            _helper = CreateDBHelperFactory.GetHelperInstance(serverName, userid, pass, connectionString, log);
            if (null == _helper)
            {
                throw new ApplicationException("Could not get instance of CreateDBHelper. Cannot proceed further");
            }
        }
        /// <summary>
        /// Same as the full constructor with createDB false, so an existing database is only
        /// upgraded.
        /// </summary>
        public CreateDatabase(string databaseSpecsFile,
                                string scriptsDir,
                                string connectionString,
                                string serverName,
                                string userid,
                                string pass,
                                string databasename,
                                string module,
                                string dbVersion,
                                string versionTable,
                                LogWriterInterface log)
        {
            _databaseSpecsFile = databaseSpecsFile;
            _scriptsDir = scriptsDir;

            this._connectionString = connectionString;
            this._serverName = serverName;
            this._userName = userid;
            this._password = pass;
            this._databasename = databasename;
            this._moduleName = module;

            this._versionTable = versionTable;
            this._log = log;

            this._createDB = false;

            if (!string.IsNullOrEmpty(dbVersion)) {
                _currentDatabaseVersion = dbVersion;
            }

            _helper = CreateDBHelperFactory.GetHelperInstance(serverName, userid, pass, connectionString, log);
            if (null == _helper)
            {
                throw new ApplicationException("Could not get instance of CreateDBHelper. Cannot proceed further");
            }
        }
        #endregion

        /// <summary>
        /// Returns 0 on success and -1 on a failure that is logged. A SqlException while running
        /// scripts returns -1 from the inner catch. A failed rollback is rethrown and caught by the
        /// outer catch, which also yields -1. The finally block closes the connection in every
        /// case.
        /// </summary>
        public int GenerateDb()
        {
            int retval = 0;
            try
            {
                #region Main Create Database Logic
                ReadSpecifications();

                // Reloads the server's database list, so a database created by another process is
                // seen.
                bool dbExists = _helper.DatabaseExists(_databasename);
                _log.LogMessage(string.Format("Database: {0} exists? - {1}\n", _databasename, dbExists));
                
                if (dbExists)
                {
                    if (_createDB)
                    {
                        _log.LogMessage(string.Format("Creating primary schema for database: {0}\n", _databasename));
                        // With createDB set, the creation script runs again. The version passed to
                        // the constructor, or the sentinel, then decides which schemas are
                        // applied.
                        _connection = new SqlConnection(CreateDbase(_databasename));
                    }
                    else
                    {
                        _connection = new SqlConnection(_helper.GetDbConnectionString(_databasename));
                        _log.LogMessage(string.Format("Successfully obtained connection for database: {0}\n", _databasename));
                        // The version table is read only when the caller gave no version.
                        if (_currentDatabaseVersion.Equals(NO_DB_VERSION, StringComparison.InvariantCultureIgnoreCase))
                        {
                            _currentDatabaseVersion = GetDatabaseVersion();
                        }

                        if (!_currentDatabaseVersion.Equals(NO_DB_VERSION, StringComparison.InvariantCultureIgnoreCase)) {
                            _log.LogMessage(string.Format("Database: {0} - version is : {1}\n", _databasename, _currentDatabaseVersion));
                        }
                    }
                }
                else
                {
                    _log.LogMessage(string.Format("Creating new database and schema: {0}\n", _databasename));
                    _connection = new SqlConnection(CreateDbase(_databasename));
                }

                // Each branch above assigns a new, unopened connection, so this opens it.
                if (_connection.State != System.Data.ConnectionState.Open)
                {
                    _connection.Open();
                }

                // All transactional scripts and the version write share this one transaction, so
                // they commit or fail together.
                _transaction = _connection.BeginTransaction();
                bool commitSucceeded = false;
                // Registers the name so that later DatabaseIsEmpty calls on this shared helper
                // find it. This matters right after creation, because the helper loaded its list
                // before the database existed.
                _helper.AddDatabaseToCache(_databasename);
                _log.LogMessage(string.Format("Added database {0} to the cache.\n", _databasename));
                string newDbVersion = string.Empty;
                try
                {
                    // Disposing the transaction ends it. The commit is the last step inside the
                    // block, so anything that throws earlier leaves the upgrade uncommitted.
                    using (_transaction)
                    {
                        newDbVersion = RunDataBaseScripts();
                        _log.LogMessage(string.Format("Executed all transaction-based scripts successfully.\n"));
                        WriteNewDbVersion(newDbVersion);

                        _transaction.Commit();
                        commitSucceeded = true;
                    }

                    // Runs after the commit, outside any transaction, in schema order. A
                    // SqlException here still returns -1, but the committed upgrade stays in
                    // place.
                    foreach (DbDefs def in _databaseSchemaDefs)
                    {
                        ReadAndExecute(def._nonTransactionScripts);
                    }
                    _log.LogMessage("Executed all non-transaction-based scripts successfully.\n");
                }
                catch (SqlException sqlExc)
                {
                    _log.LogMessage("An error occured while executing T-SQL scripts.");
                    _log.LogMessage(sqlExc.Message + Environment.NewLine + sqlExc.StackTrace);
                    try
                    {
                        // After a successful commit only the non-transactional scripts can have
                        // failed, so there is nothing to roll back.
                        if (!commitSucceeded)
                        {
                            _transaction.Rollback();
                        }
                        _log.LogMessage("An error occured while executing one of the T-SQL scripts. Rolled back the transaction.");
                        return -1;
                    }
                    catch (Exception exc1)
                    {
                        //This catch block will handle any errors that may have occurred 
                        //on the server that would cause the rollback to fail, such as 
                        //a closed connection.
                        _log.LogMessage("Exception occured while rolling back transaction.");
                        _log.LogMessage(exc1.Message + Environment.NewLine + exc1.StackTrace);
                        throw;
                    }
                }
                // dbExists was captured before creation, so a database made by this run is
                // reported as created.
                string message = string.Format("Database {0} {1} successfully!\r\n", _databasename, dbExists ? "updated" : "created");
                _log.LogMessage(message);
                return 0;
                #endregion
            }
            catch (Exception exc)
            {
                _log.LogMessage(string.Format("Inside CreateDBEngine.GenerateDB(). An error occured while creating database: {0} \r\n", _databasename));
                // Walks the inner-exception chain so that every wrapped cause is logged.
                for (; exc != null; exc = exc.InnerException)
                {
                    _log.LogMessage(exc.Message + "\r\n" + exc.StackTrace);
                }                
                retval = -1;
            }
            finally
            {
                if (_connection != null && _connection.State != ConnectionState.Closed)
                {
                    _connection.Close();
                    _connection.Dispose();
                }
            }
            return retval;
        }      

        #region private methods
        /// <summary>
        /// Returns the SchemaVersion of the row flagged current for this module, or the sentinel
        /// when no such row exists. A null module is sent as an empty string.
        /// </summary>
        private string GetDatabaseVersion()
        {
            string retval = NO_DB_VERSION;
            // An empty database has no version table, so the sentinel is returned without
            // querying. Inside the transaction that check, on a connection of its own, would wait
            // for the transaction's new tables, so it is made only before.
            if (_transaction == null && _helper.DatabaseIsEmpty(_databasename))
            {
                return retval;
            }

            string query = string.Format("SELECT SchemaVersion FROM {0} WHERE (IsCurrentVersion = 1) and (Module = @module)", this._versionTable);
            _log.LogOnlyMessage(string.Format("GetDatabaseVersion(): {0}\r\n", query));
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(query, _connection);
                // Null before the transaction starts. Inside it, the command must be enlisted,
                // because SqlClient refuses a command without the transaction on a connection that
                // has a pending local transaction.
                da.SelectCommand.Transaction = _transaction;
                da.SelectCommand.Parameters.AddWithValue("@module", this._moduleName ?? string.Empty);
                DataSet ds = new DataSet();
                da.Fill(ds, "SchemaVersion");
                // Only the first row's first column is read, so extra current rows are ignored.
                if ((ds != null) && (ds.Tables.Count > 0))
                {
                    DataTable table = ds.Tables[0];
                    if((table != null) && (table.Rows.Count > 0))
                    {
                        DataRow aRow = table.Rows[0];
                        retval = aRow.ItemArray[0].ToString();        
                    }
                }
            }
            catch (SqlException exc)
            {
                _log.LogMessage(string.Format("An error occured while getting current version for {0}", _databasename));
                _log.LogMessage(exc.Message + "\n" + exc.StackTrace);
                throw;
            }
            _log.LogMessage(string.Format("The data base version is {0}\r\n", retval));
            return retval;
        }
        /// <summary>
        /// Runs the creation script over a server connection, with no transaction yet. Returns a
        /// connection string for the new database, or null when the script is empty or its last
        /// batch does not return -1.
        /// </summary>
        private string CreateDbase(string dbName)
        {
            string createDBScript = string.Empty;
            bool dbCreated = false;

            using (StreamReader SR = new StreamReader(Path.Combine(_scriptsDir, _dbCreationScript)))
            {
                createDBScript = SR.ReadToEnd();
                // Every #DBNAME# occurrence becomes the name as given.
                createDBScript = createDBScript.Replace("#DBNAME#", dbName);
            }

            if (!string.IsNullOrEmpty(createDBScript))
            {
                string serverConnectionString = _helper.ServerConnectionString;
                _connection = new SqlConnection(serverConnectionString);//This time, since we are creating the database, should not point to any specific database schema (e.g. master)

                _log.LogMessage(string.Format("Executing TSQL script : {0}...\n", _dbCreationScript));
                int retval = ExecuteTSQLScript(createDBScript);
                // The caller opens a connection of its own to the new database.
                _connection.Dispose();
                // ExecuteNonQuery returns -1 for statements such as CREATE DATABASE, so -1 marks
                // success. The value comes only from the last batch run.
                if (-1 == retval)
                {
                    dbCreated = true;
                    _log.LogMessage("Success!\r\n");
                }
            }

            if (dbCreated)
            {
                return _helper.GetDbConnectionString(dbName);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Walks the schemas in order, skipping until one equals the current version, then applies
        /// every later one; returns the last version applied. Example: with schemas 1.0, 1.1, 1.2
        /// and current 1.0, the 1.0 entry sets the flag and is skipped, then 1.1 and 1.2 run and
        /// 1.2 is returned. If no schema matches, none runs and the current version comes back
        /// unchanged.
        /// </summary>
        private string RunDataBaseScripts()
        {
            // True from the start only for the sentinel, and then every schema is applied.
            bool foundCurrentDataBaseVersion = _currentDatabaseVersion == NO_DB_VERSION;
            string newDbVersion = NO_DB_VERSION;//by default, assume that no upgrade is happening

            // if the schemaversion is NoDbVersion, then just apply every schema

            // if the schemaversion != NO_DB_VERSION, then apply each scheme after the schemaversion

            _log.LogOnlyMessage(string.Format("RunDataBaseScripts(): current db version {0}, found current data base version: {1}\r\n", _currentDatabaseVersion, foundCurrentDataBaseVersion));
            foreach (DbDefs def in _databaseSchemaDefs)
            {
                if (foundCurrentDataBaseVersion)
                {
                    _log.LogMessage(string.Format("RunDataBaseScripts(): Applying database schema version {0}\r\n", def._version));
                    newDbVersion = def._version;
                    ReadAndExecute(def._tableFileLocations);

                    ReadAndExecute(def._storedProcFileLocations);
                }
                else
                {
                    _log.LogOnlyMessage(string.Format("RunDataBaseScripts(): Is database version {0} the same as data base schema version {1}\r\n", _currentDatabaseVersion, def._version));
                    // The version that matches is itself skipped, its non-transactional scripts
                    // too; the flag takes effect from the next version on.
                    def._nonTransactionScripts.Clear();
                    foundCurrentDataBaseVersion = def._version.Equals(_currentDatabaseVersion, StringComparison.InvariantCultureIgnoreCase);
                    
                    //if the version that db engine supports is same as that passed in, it must become new
                    newDbVersion = _currentDatabaseVersion;
                }
            }

            return newDbVersion;
        }
        /// <summary>
        /// Reads each file whole and runs it through ExecuteTSQLScript, so it joins the transaction
        /// when one is set. The first failure is logged with the full exception and rethrown, and
        /// later files do not run.
        /// </summary>
        private void ReadAndExecute(List<string> files)
        {
            try
            {
                foreach (string f in files)
                {
                    using (StreamReader SR = new StreamReader(f))
                    {
                        string sqlScript = SR.ReadToEnd();
                        _log.LogMessage(string.Format("Executing T-SQL script: {0} ... ", f));
                        ExecuteTSQLScript(sqlScript);
                        _log.LogMessage("Success!\r\n");
                        SR.Close();
                    }
                }
            }
            catch (Exception exc)
            {
                _log.LogMessage(string.Format("Failed with exception\r\n{0}\r\n", exc.ToString()));
                throw;
            }
        }
        /// <summary>
        /// Runs inside the open transaction before the commit, so a failed write rolls back the
        /// whole upgrade.
        /// </summary>
        private void WriteNewDbVersion(string newDbVersion)
        {
            _log.LogMessage(string.Format("Writing the new version {0} into the {1} database.\r\n", newDbVersion, _databasename));
            // Updates the current row first and inserts only if the read-back still shows no
            // version; the module and version are quote-escaped and the database name
            // bracket-escaped, while the table name goes in as given.
            string setDbVersionQuery = string.Format("use [{3}]; update {2} set SchemaVersion = '{1}' where (IsCurrentVersion = 1) and (Module = '{0}');", EscapeLiteral(this._moduleName), EscapeLiteral(newDbVersion), this._versionTable, this._databasename.Replace("]", "]]"));
            _log.LogOnlyMessage(string.Format("WriteNewDbVersion(): {0}\r\n", setDbVersionQuery));
            ExecuteTSQLScript(setDbVersionQuery);
            // GetDatabaseVersion reads through _connection in the open transaction.
            string actualVersion = GetDatabaseVersion();
            // Example: on the first run against a new database the module has no row, so the
            // update changes nothing, the read-back gives the sentinel, and a new current row is
            // inserted.
            if (actualVersion.Equals(CreateDatabase.NO_DB_VERSION, StringComparison.InvariantCultureIgnoreCase))
            {
                string insertVersionQuery = string.Format("use [{3}]; insert into {2} (SchemaVersion, IsCurrentVersion, Module) values ('{0}', 1, '{1}');", EscapeLiteral(newDbVersion), EscapeLiteral(this._moduleName), this._versionTable, this._databasename.Replace("]", "]]"));
                _log.LogOnlyMessage(string.Format("WriteNewDbVersion(): {0}\r\n", insertVersionQuery));
                ExecuteTSQLScript(insertVersionQuery);
            }
        }
        /// <summary>
        /// Doubles single quotes for use inside a T-SQL string literal, so it's becomes it''s. Null
        /// stays null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Runs each non-empty batch on _connection in _transaction, which is still null while the
        /// creation script runs. Returns the result of the last batch, or -99 when the script holds
        /// no statements.
        /// </summary>
        private int ExecuteTSQLScript(string query)
        {
            // Splits at lines holding only GO, in any case and with surrounding spaces allowed.
            // Example: "CREATE TABLE T (...)\nGO\nCREATE PROC P ..." becomes two batches. GO is a
            // client-side separator, not T-SQL, so it must not reach the server.
            Regex regex = new Regex(@"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
            string[] queries = regex.Split(query);            

            int retval = -99;

            if (_connection.State != ConnectionState.Open)
                _connection.Open();

            using (SqlCommand cmd = new SqlCommand(_connection.ConnectionString))
            {
                cmd.Connection = _connection;
                cmd.Transaction = _transaction;
                foreach (string qry in queries)
                {
                    string trimmedQry = qry.Trim();
                    if (!string.IsNullOrEmpty(trimmedQry))
                    {
                        cmd.CommandText = trimmedQry;
                        cmd.CommandType = CommandType.Text;
                        try
                        {
                            retval = cmd.ExecuteNonQuery();
                        }
                        catch (SqlException exc)
                        {
                            _log.LogMessage("Error occured : " + exc.Message + exc.StackTrace);
                            throw;
                        }
                    }
                }
            }
            return retval;
        }
        /// <summary>
        /// Fills _dbCreationScript and _databaseSchemaDefs from the XML specification. A relative
        /// specification path is resolved against _scriptsDir, and every script name is combined
        /// with _scriptsDir. The schema list is appended to, not cleared.
        /// </summary>
        private void ReadSpecifications()
        {
            _log.LogMessage(string.Format("Reading Database schema control file\r\n{0}.\r\n", _databaseSpecsFile));
            string aDbDefsFile = _databaseSpecsFile;
            if (!Path.IsPathRooted(_databaseSpecsFile))
            {
                aDbDefsFile = Path.Combine(_scriptsDir, _databaseSpecsFile);
            }
            DatabaseSpecifications databaseSpecs = (DatabaseSpecifications) XsdSchemaUtils.ReadFile(aDbDefsFile);
            this._dbCreationScript = databaseSpecs.dbCreationScript;

            foreach(dbSchema schema in databaseSpecs.dbSchema) {
                _log.LogOnlyMessage(string.Format("ReadSpecifications(): Reading Schema Version {0}\r\n", schema.version));
                DbDefs def = new DbDefs();
                def._version = schema.version;
                if (null != schema.TableSpecifications) {
                    foreach(TableFileName t in schema.TableSpecifications) {
                        string scriptPath = Path.Combine(_scriptsDir, t.Value);
                        // Scripts with useTransaction set join the schema's transactional lists;
                        // the rest wait until after the commit.
                        if (t.useTransaction) {
                            def._tableFileLocations.Add(scriptPath);
                        }
                        else {
                            def._nonTransactionScripts.Add(scriptPath);
                        }
                    }
                }

                if (null != schema.StoredProcedureSpecifications) {
                    foreach (StoredProcFileName s in schema.StoredProcedureSpecifications) {
                        string scriptPath = Path.Combine(_scriptsDir, s.Value);
                        if (s.useTransaction) {
                            def._storedProcFileLocations.Add(scriptPath);
                        }
                        else {
                            def._nonTransactionScripts.Add(scriptPath);
                        }
                    }
                }

                _databaseSchemaDefs.Add(def);
            }

            _log.LogOnlyMessage(string.Format("ReadSpecifications(): Read {0} schemas\r\n", _databaseSchemaDefs.Count));
        }
        #endregion

    }
}
