/*
 * Console tool that builds or updates a database from a spec file and script directory.
 * ProcessCmdLineArgs fills the static fields from key=value arguments, checks that a usable
 * combination was given, then hands everything to CreateDBEngine.CreateDatabase along with a
 * LogWriter and returns GenerateDb's result as the exit code. Bad arguments print the usage text
 * and give -1, as does any exception, which Main catches and reports by its message alone.
 */
using System;
using System.Text;
using System.Reflection;

namespace CreateDb
{
    class Program
    {

        static string _scriptsDir = string.Empty;
        static string _serverName = string.Empty;
        static string _userName = string.Empty;
        static string _password = string.Empty;
        static string _databasename = string.Empty;
        static string _databaseSpecsFile = string.Empty;
        static bool _debug = false;
        static string _logFileLocation = string.Empty;
        /// <summary>
        /// Held as text and turned into a bool with bool.Parse only when the engine is built, so a
        /// value other than True or False (any casing) throws there and the process exits with -1.
        /// </summary>
        static string _dbCreation = "False";

        /// <summary>
        /// Preset, so this is empty only when the argument is passed as "module=" with no value.
        /// </summary>
        static string _module = "APPSERVER";
        static string _dbVersion = string.Empty;
        static string _versionTable = "CCS_SchemaVersions";

        /// <summary>
        /// Null means no connection string was given. Passing "connectionstr=" stores an empty
        /// string, which still selects the connection-string branch in AllParamsInitialized.
        /// </summary>
        static string _connectionString = null;

        /// <summary>
        /// Drops every semicolon-separated part that contains "INITIAL CATALOG" in any casing and
        /// keeps the rest in order. For example, "Data Source=db1;Initial Catalog=X;Integrated
        /// Security=SSPI" becomes "Data Source=db1;Integrated Security=SSPI", while a string with
        /// no catalog comes back unchanged.
        /// </summary>
        static string RebuildConnectionString(string connString)
        {
            if (connString.ToUpper().Contains("INITIAL CATALOG") == false)
            {
                return connString;
            }

            string[] parameters = connString.Split(';');
            StringBuilder sb = new StringBuilder();

            foreach (string param in parameters)
            {
                if (param.ToUpper().Contains("INITIAL CATALOG") == false)
                {
                    // No separator goes before the first kept part. An empty part after it is
                    // still kept, so a trailing semicolon survives: "a=1;Initial Catalog=y;"
                    // becomes "a=1;".
                    if (sb.ToString().Length > 0)
                    {
                        sb.Append(";");
                    }

                    sb.Append(param);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Three cases. With a connection string, the server, user name and password are not
        /// checked. With neither user name nor password, a server is still required. Otherwise all
        /// three must be set. The database name, scripts directory, spec file, module and log file
        /// are required in every case.
        /// </summary>
        static bool AllParamsInitialized()
        {
            if(_connectionString != null)
            {
                return (_databasename != string.Empty && _scriptsDir != string.Empty && _databaseSpecsFile != string.Empty && _module != string.Empty && _logFileLocation != string.Empty);            
            }
            if (_userName == string.Empty && _password == string.Empty)
            {
                return (_serverName != string.Empty && _databasename != string.Empty && _scriptsDir != string.Empty && _module != string.Empty && _databaseSpecsFile != string.Empty && _logFileLocation != string.Empty);
            }
            else
            {
                return (_serverName != string.Empty && _userName != string.Empty && _password != string.Empty && _databasename != string.Empty && _scriptsDir != string.Empty && _module != string.Empty && _databaseSpecsFile != string.Empty && _logFileLocation != string.Empty);
            }
        }

        static void Header()
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;

            Console.WriteLine("");
            Console.WriteLine("Alvovio (R) Database Creator / Updater version {0}", version.ToString());
            Console.WriteLine("Copyright (C) Alvovio Corporation 2008-2009. All rights reserved.");
            Console.WriteLine("");
        }

        /// <summary>
        /// Returns Usage's -1 on bad input, otherwise GenerateDb's result. When a key is repeated,
        /// the last value wins.
        /// </summary>
        static int ProcessCmdLineArgs(string[] args)
        {
            for (int x = 0; x < args.Length; x++)
            {
                string[] keyVal = { string.Empty, string.Empty};

                // The StartsWith test is case-sensitive. Other casings reach the same branch
                // through the split below, which splits only at the first '=', so '=' signs inside
                // the value are kept there too.
                if (args[x].StartsWith("connectionstr="))
                {
                    keyVal[0] = "connectionstr";
                    keyVal[1] = args[x].Substring("connectionstr=".Length, args[x].Length - "connectionstr=".Length);
                }
                else
                {
                    keyVal = args[x].Split(new char[] { '=' }, 2);
                }

                // An argument with no '=' yields a single token and aborts with the usage text. An
                // empty value such as "dbname=" still passes this test.
                if (keyVal.Length != 2) // exactly two tokens, param and value
                {
                    return Usage(); 
                }

                // Keys are compared without regard to case.
                if (string.Compare(keyVal[0], "server", true) == 0)
                {
                    _serverName = keyVal[1];
                }
                else if (string.Compare(keyVal[0], "username", true) == 0)
                {
                    _userName = keyVal[1];
                }
                else if (string.Compare(keyVal[0], "password", true) == 0)
                {
                    _password = keyVal[1];
                }
                else if (string.Compare(keyVal[0], "dbname", true) == 0)
                {
                    _databasename = keyVal[1];
                }
                else if (string.Compare(keyVal[0], "scriptsdir", true) == 0)
                {
                    _scriptsDir = keyVal[1];
                }
                else if (string.Compare(keyVal[0], "specfile", true) == 0)
                {
                    _databaseSpecsFile = keyVal[1];
                }
                else if (string.Compare(keyVal[0], "dbcreation", true) == 0)
                {
                    _dbCreation = keyVal[1];
                }
                else if (string.Compare(keyVal[0], "logfile", true) == 0)
                {
                    _logFileLocation = keyVal[1];
                }
                else if (string.Compare(keyVal[0], "connectionstr", true) == 0)
                {
                    _connectionString = RebuildConnectionString(keyVal[1]);
                }
                else if (string.Compare(keyVal[0], "debug", true) == 0)
                {
                    // bool.Parse throws on anything but True or False; Main turns that into -1.
                    _debug = bool.Parse(keyVal[1]);
                }
                else if (string.Compare(keyVal[0], "module", true) == 0)
                {
                    _module = keyVal[1];
                }
                else if (string.Compare(keyVal[0], "dbVersion", true) == 0)
                {
                    _dbVersion = keyVal[1];
                }
                else if (string.Compare(keyVal[0], "versiontable", true) == 0)
                {
                    _versionTable = keyVal[1];
                }
                else
                {
                    // An unknown key is reported but does not stop the run.
                    Console.WriteLine("Unsupported command line parameter: {0}", args[x]);
                }
            }
            if (_debug)
            {
                Console.Write("Attach debugger and press the ENTER key ...");
                // Blocks until a character is read from the console.
                Console.Read();
            }
            // A user name and password must be given together. This check also applies when a
            // connection string is used.
            if ((_userName == string.Empty && _password != string.Empty) /*only password defined?*/
                || (_userName != string.Empty && _password == string.Empty) /*only login defined?*/ )
            {
                return Usage();
            }
            
            if (AllParamsInitialized() == false)
            {
                return Usage();
            }

            int result = 0;
            // The log writer is disposed when the block exits, including when the constructor or
            // GenerateDb throws.
            using (LogWriter alllogWriter = new LogWriter(_logFileLocation))
            {
                CreateDBEngine.CreateDatabase createdb = new CreateDBEngine.CreateDatabase(
                    _databaseSpecsFile, 
                    _scriptsDir, 
                    _connectionString, 
                    _serverName, 
                    _userName, 
                    _password, 
                    _databasename, 
                    _module, 
                    _dbVersion, 
                    _versionTable, 
                    alllogWriter, 
                    bool.Parse(_dbCreation));

                result = createdb.GenerateDb();
            }
            return result;
        }

        /// <summary>
        /// Always returns -1, and callers pass that straight back as the exit code.
        /// </summary>
        static int Usage()
        {
            Console.WriteLine("\n***** Usage for the 'createdb' command-line tool *****\n");

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("createdb server=[servername]");
            sb.AppendLine("\t username=[username] (optional)");
            sb.AppendLine("\t password=[password] (optional)");
            sb.AppendLine("\t dbname=[databasename]");
            sb.AppendLine("\t scriptsdir=[scriptsdir]");
            sb.AppendLine("\t specfile=[databasespecfile]");
            sb.AppendLine("\t logfile=[logfilepath]");            
            sb.AppendLine("\t dbcreation=[True/False]");
            sb.AppendLine("\t module=[modulename] (optional)");
            sb.AppendLine("\t dbVersion=[data base version] (optional)");
            sb.AppendLine("\t versionTable=[version table name] (optional)");

            Console.WriteLine("{0}\n\n", sb.ToString());

            Console.WriteLine("where : \n");
            Console.WriteLine("[servername] = \tname of the server on which you want the database to be created. \n\t\t e.g.: server=localhost OR server=COMPANY-DBSERVER\n");
            Console.WriteLine("[username]   = \tusername of login on the database server. Required if using SQL server authentication. \n\t\t e.g. username=john123\n");
            Console.WriteLine("[password]   = \tpassword of login on the database server. Required if using SQL server authentication. \n\t\t e.g. password=sa\n");
            Console.WriteLine("[dbname]     = \tThe name of the database that you want to create. \n\t\t e.g. dbname=C1_Results_Database  OR dbname=C1_AppServer_Scheduler_Database\n");
            Console.WriteLine("[scriptsdir] = \tThe directory where all the T-SQL script files (to create the tables and stored procedures) are stored. \n\t\t e.g. scriptsdir=C:\\scripts\n");
            Console.WriteLine("[specfile]   = \tA xml file containing the order in which the T-SQL script files need to be executed. Please see documentation. \n\t\t e.g. specfile=db_specs.xml\n");
            Console.WriteLine("[logfile]    = \tA log file in which you want to output the outcome of 'createdb' operation. \n\t\t e.g. logfile=c:\\log.txt\n");
            Console.WriteLine("[module]     = \tThe module name to be used to search for this database's version in the CCS_SchemaVersions table or the version table specified in the [versionTable] parameter. \n\t\t For example module=APPSERVER for the VELMERIX_DB database.\n");
            Console.WriteLine("[dbVersion]  = \tForce the tool to say that the current database version is this value. Prevents the querying of the database version. Usefull for hotfixes that are unrelated to each other.\n\t\t e.g. dbVersion=9.0.0\n");
            Console.WriteLine("[versionTable] = Contains the name of the version table to read and write the version to.\n\t\t e.g versionTable=CCS_SchemaVersions\n");
            Console.WriteLine("\tVersion table MUST contain the following columns (name and data type):");
            Console.WriteLine("\t\t[Module] [nvarchar](128)");
            Console.WriteLine("\t\t[SchemaVersion] [nvarchar](128)");
            Console.WriteLine("\t\t[IsCurrentVersion] [bit]");
            Console.WriteLine("");
            Console.WriteLine("\nExample usage:\n");
            Console.WriteLine("CreateDb.exe server=dbserver01.example dbname=VELMERIX_DB scriptsdir=.\\sqlScripts specfile=db_specs.xml logfile=dblog.txt versiontable=CCS_SchemaVersions module=APPSERVER");

            return -1;
        }

        /// <summary>
        /// Header is printed before any argument is parsed, so it appears even when usage or an
        /// error follows.
        /// </summary>
        static int Main(string[] args)
        {
            int retCode = 0;

            try
            {
                Header();

                retCode = ProcessCmdLineArgs(args);
            }
            catch (Exception ex)
            {
                // Only the message is written, with no stack trace, and the exit code becomes -1.
                Console.WriteLine(ex.Message);
                retCode = -1;
            }

            return retCode;
        }
    }
}
