/*
 * Wraps database creation behind one entry point. The constructor keeps the connection string,
 * database name, script directory, specifications file, module and version table, and logs three
 * of them through the supplied LogWriterInterface. CreateDatabase hands these values to a
 * CreateDatabase worker and turns the number its GenerateDb returns into a success flag.
 */
namespace CreateDBEngine
{
    public interface LogWriterInterface
    {
        void Close();
        void Open(string logfile);
        void LogMessage(string message);
        void LogOnlyMessage(string message);
        string LogFile { get; }
    }

    public class CreateDBInstall
    {
        private LogWriterInterface _log;
        private string _connectionString = string.Empty;
        private string _databasename = string.Empty;
        private string _scriptsDir = string.Empty;
        private string _databaseSpecsFile = string.Empty;
        private string _module = string.Empty;
        private string _versionTable = string.Empty;

        /// <summary>
        /// The log must be non-null, because the constructor writes to it before returning.
        /// </summary>
        public CreateDBInstall(string connectionStr, string dbName, string scriptDir, 
            string dbSpecFile, string module, string versionTable, LogWriterInterface log)
        {
            _connectionString   = connectionStr;
            _databasename       = dbName;
            _scriptsDir         = scriptDir;
            _databaseSpecsFile  = dbSpecFile;
            _module             = module;
            _versionTable       = versionTable;
            _log = log;

            string message = string.Format("Db name: {0}, script directory: {1}, database specs file: {2}.",
                _databasename, _scriptsDir, _databaseSpecsFile);
            _log.LogMessage(message);
        }

        public bool CreateDatabase()
        {
            // Each call builds a new worker. The literal "[not set]" fills three positions and an
            // empty string fills another, exactly as written.
            var createDb = new CreateDatabase(
                            _databaseSpecsFile,
                            _scriptsDir,
                            _connectionString,
                            "[not set]",
                            "[not set]",
                            "[not set]",
                            _databasename,
                            _module,
                            string.Empty,
                            _versionTable,
                                _log);
            // Only a zero result counts as success, so a GenerateDb result of 1 or -1 yields
            // false.
            return (createDb.GenerateDb() == 0);
        }
    }
}
