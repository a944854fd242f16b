using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CreateDBEngine;
using Npgsql;
using Xunit;

namespace Alvovio.VELMERIX.Tests
{
    /// <summary>
    /// CreateDb and its engine against the local PostgreSQL, as the OS user over the socket and as the role
    /// velmerix (password velmerix) over TCP; each test makes and drops its own databases.
    /// </summary>
    public class CreateDbTests : IDisposable
    {
        // A name that T-SQL takes only in brackets.
        private readonly string _db = "velmerix-test " + Guid.NewGuid().ToString("N");
        private readonly string _dir = ProgramRun.NewFolder();

        public CreateDbTests()
        {
            // The README's example spec (versions 1.0 and 1.1), copied so a test can add a third version.
            foreach (string file in Directory.GetFiles(ProgramRun.BinPath("../CreateDb/example")))
            {
                File.Copy(file, Path.Combine(_dir, Path.GetFileName(file)));
            }
        }

        public void Dispose()
        {
            Sql("postgres", "DROP DATABASE IF EXISTS \"" + _db + "\" WITH (FORCE)");
        }

        private void AddVersion(string version, string script)
        {
            File.WriteAllText(Path.Combine(_dir, version + ".sql"), script);
            string spec = Path.Combine(_dir, "db_specs.xml");
            File.WriteAllText(spec, File.ReadAllText(spec).Replace("</DatabaseSpecifications>",
                "<dbSchema version=\"" + version + "\"><TableSpecifications><TableFileName>" + version + ".sql</TableFileName></TableSpecifications></dbSchema></DatabaseSpecifications>"));
        }

        private ProgramRun CreateDb(params string[] args)
        {
            var all = new List<string> { "server=localhost", "dbname=" + _db, "scriptsdir=" + _dir, "specfile=db_specs.xml", "logfile=" + Log };
            all.AddRange(args);
            return ProgramRun.Run("CreateDb.exe", null, null, all.ToArray());
        }

        private string Log { get { return Path.Combine(_dir, "log.txt"); } }

        /// <summary>
        /// The first value of sql, whose values ($1, $2 …) are given as parameters.
        /// </summary>
        private static object Sql(string db, string sql, params object[] values)
        {
            using (var conn = new NpgsqlConnection("Host=/var/run/postgresql;Pooling=false;Database=" + db + ";Username=" + Environment.UserName))
            {
                conn.Open();
                var command = new NpgsqlCommand(sql, conn);
                foreach (object value in values)
                {
                    command.Parameters.Add(new NpgsqlParameter { Value = value });
                }
                return command.ExecuteScalar();
            }
        }

        private object Version()
        {
            return Sql(_db, "SELECT SchemaVersion FROM CCS_SchemaVersions WHERE IsCurrentVersion = 1 AND Module = 'APPSERVER'");
        }

        private long Certificates()
        {
            return (long)Sql(_db, "SELECT count(*) FROM Certificates");
        }

        [Fact]
        public void CreatesThenUpgradesOnlyTheNewerVersions()
        {
            Assert.Equal(0, CreateDb("username=velmerix", "password=velmerix").ExitCode);
            Assert.Contains("created successfully", File.ReadAllText(Log));
            Assert.Equal("1.1", Version());

            // 1.1's index script (outside the transaction) and 1.0's tables would fail if run again.
            AddVersion("1.2", "INSERT INTO Certificates (Subject) VALUES ('CN=1.2')");
            Assert.Equal(0, CreateDb().ExitCode);
            Assert.Equal("1.2", Version());

            Assert.Equal(0, CreateDb().ExitCode);
            Assert.Equal(1L, Certificates());
        }

        [Fact]
        public void DbVersionAndDbCreationChooseWhatRunsAgain()
        {
            AddVersion("1.2", "INSERT INTO Certificates (Subject) VALUES ('CN=1.2')");
            Assert.Equal(0, CreateDb().ExitCode);

            Assert.Equal(0, CreateDb("dbVersion=1.1").ExitCode);
            Assert.Equal(2L, Certificates());

            Assert.Equal(0, CreateDb("dbcreation=True").ExitCode);
            Assert.Equal(1L, Certificates());
            Assert.Equal("1.2", Version());
        }

        [Theory]
        [InlineData("", "Usage for the 'createdb' command-line tool")]
        [InlineData("server=localhost,1", "Failed to connect")]
        [InlineData("username=velmerix password=wrong", "password authentication failed")]
        [InlineData("specfile=bad.xml", "has invalid child element 'Bogus'")]
        public void RefusedRunsEndWithMinusOne(string args, string reason)
        {
            File.WriteAllText(Path.Combine(_dir, "bad.xml"), File.ReadAllText(Path.Combine(_dir, "db_specs.xml")).Replace("<dbSchema version=\"1.1\">", "<dbSchema version=\"1.1\"><Bogus/>"));

            ProgramRun run = args == "" ? ProgramRun.Run("CreateDb.exe", null, null) : CreateDb(args.Split(' '));

            Assert.Equal(255, run.ExitCode);
            Assert.Contains(reason, run.Output + (File.Exists(Log) ? File.ReadAllText(Log) : ""));
            Assert.Null(Sql("postgres", "SELECT datname FROM pg_database WHERE datname = $1", _db));
        }

        [Theory]
        [InlineData("INSERT INTO NoSuchTable VALUES (1)", "CCS_SchemaVersions", "nosuchtable")]
        [InlineData("SELECT 1", "NoSuchVersions", "nosuchversions")]
        public void AFailingScriptOrVersionWriteRollsBackEveryVersion(string script, string versionTable, string missing)
        {
            AddVersion("1.2", script);

            Assert.Equal(255, CreateDb("versiontable=" + versionTable).ExitCode);

            Assert.Contains("relation \"" + missing + "\" does not exist", File.ReadAllText(Log));
            Assert.Equal(0L, Sql(_db, "SELECT count(*) FROM pg_class WHERE relname = 'certificates'"));
        }

        private class TestLog : LogWriterInterface
        {
            public readonly StringBuilder Text = new StringBuilder();

            public string LogFile { get { return null; } }

            public void Close()
            {
            }

            public void Open(string logfile)
            {
            }

            public void LogMessage(string message)
            {
                Text.Append(message);
            }

            public void LogOnlyMessage(string message)
            {
                Text.Append(message);
            }
        }

        [Fact]
        public void TheInstallerCreatesAndTheHelperAnswersAndDeletes()
        {
            var log = new TestLog();
            Assert.True(new CreateDBInstall("Data Source=localhost;Integrated Security=true;", _db, _dir, "db_specs.xml", "APPSERVER", "CCS_SchemaVersions", log).CreateDatabase());

            CreateDBHelper helper = CreateDBHelperFactory.GetHelperInstance("localhost", "", "", null, log);
            Assert.True(helper.DatabaseExists(_db));
            Assert.False(helper.DatabaseIsEmpty(_db));
            Assert.False(helper.DatabaseIsReadOnly(_db));
            Sql("postgres", "ALTER DATABASE \"" + _db + "\" SET default_transaction_read_only = on");
            helper.DeleteConnectionPool();
            Assert.True(helper.DatabaseIsReadOnly(_db));

            Assert.True(helper.DeleteDatabase(_db));
            Assert.False(helper.DatabaseExists(_db));
        }

        [Fact]
        public void RightsLoginsAndOwnerFollowTheServer()
        {
            string login = _db + "_login";
            string role = _db + "_role";
            Sql("postgres", "CREATE DATABASE \"" + _db + "\"");
            Sql("postgres", "CREATE ROLE \"" + role + "\" NOLOGIN");
            var log = new TestLog();
            try
            {
                CreateDBHelper admin = CreateDBHelperFactory.GetHelperInstance("localhost", "", "", null, log);
                CreateDBHelper user = CreateDBHelperFactory.GetHelperInstance("localhost", "velmerix", "velmerix", null, log);
                Assert.True(admin.DatabaseExists(_db));
                Assert.True(admin.DatabaseIsEmpty(_db));
                Assert.True(admin.CurrentUserHasSysAdminRights);
                Assert.False(user.CurrentUserHasSysAdminRights);
                Assert.True(admin.CanUserCreateSchemaPlusPopulateDatabase(_db));
                Assert.False(user.CanUserCreateSchemaPlusPopulateDatabase(_db));
                Assert.True(admin.CheckInstanceName((string)Sql("postgres", "SHOW cluster_name")));
                Assert.False(admin.CheckInstanceName("other"));

                Assert.True(admin.CreateLoginForWindowsUser(_db, login));
                // A role that exists but cannot sign in is not listed; CREATE fails as already there.
                Assert.True(admin.CreateLoginForWindowsUser(_db, role));
                Assert.True(admin.ChangeDBOwner(_db, login));
                Assert.Equal(login, Sql("postgres", "SELECT pg_get_userbyid(datdba) FROM pg_database WHERE datname = $1", _db));
                Assert.Throws<ApplicationException>(() => admin.ChangeDBOwner(_db, role));
            }
            finally
            {
                Dispose();
                Sql("postgres", "DROP ROLE IF EXISTS \"" + login + "\"");
                Sql("postgres", "DROP ROLE IF EXISTS \"" + role + "\"");
            }
        }
    }
}
