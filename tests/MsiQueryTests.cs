/*
 * Builds a small MSI with msibuild in a new temp folder and runs SQL queries on it through
 * MsiQuery. Two queries share one database handle, and the test checks that a failed query leaves
 * the other query's current row usable. It then reads rows by column name, by index and as a
 * DataTable, and compares a binary stream byte for byte. A separate test dumps a DataTable through
 * the static logger into a file.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using Win32.Msi;
using Xunit;
using ZENLELIX.Core;

namespace Alvovio.VELMERIX.Tests
{
    public class MsiQueryTests
    {
        /// <summary>
        /// Builds test.msi in the folder with msibuild: a Property table of three rows (the last one's
        /// value longer than the first read's buffer) and a Binary table whose one row holds the stream.
        /// </summary>
        private static string BuildMsi(string folder, byte[] stream)
        {
            Directory.CreateDirectory(Path.Combine(folder, "Binary"));
            File.WriteAllBytes(Path.Combine(folder, "Binary", "logo.ibd"), stream);
            // These are IDT text files. The first line holds the column names, the second the
            // column types, and the third the table name and its key column. Here l0 is an
            // unlimited localizable string and v0 is a stream column whose value names a file in
            // the Binary subfolder.
            File.WriteAllText(Path.Combine(folder, "Property.idt"), "Property\tValue\ns72\tl0\nProperty\tProperty\nProductName\tDemo\nALLUSERS\t1\nLong\t" + new string('x', 300) + "\n");
            File.WriteAllText(Path.Combine(folder, "Binary.idt"), "Name\tData\ns72\tv0\nBinary\tName\nlogo\tlogo.ibd\n");
            ProcessStartInfo info = new ProcessStartInfo("msibuild", "test.msi -i Property.idt -i Binary.idt");
            info.WorkingDirectory = folder;
            info.UseShellExecute = false;
            Process.Start(info).WaitForExit();
            return Path.Combine(folder, "test.msi");
        }

        [Fact]
        public void QueriesGiveRowsByNameAndIndexAndStreamsByteForByte()
        {
            byte[] logo = new byte[3000];
            // A fixed seed gives the same 3000 bytes on every run.
            new Random(8).NextBytes(logo);
            IntPtr hDatabase = IntPtr.Zero;
            // Persist mode 0 opens the database read-only, and 0u is ERROR_SUCCESS.
            Assert.Equal(0u, Query.MsiOpenDatabaseW(BuildMsi(ProgramRun.NewFolder(), logo), 0, ref hDatabase));
            // Using blocks dispose in reverse order, so both queries are closed before MsiHandle
            // releases the database handle they use.
            using (MsiHandle database = new MsiHandle(hDatabase))
            using (MsiQuery properties = new MsiQuery(hDatabase))
            using (MsiQuery binary = new MsiQuery(hDatabase))
            {
                Assert.Equal(0u, properties.Execute("SELECT `Property`, `Value` FROM `Property`"));
                Assert.Equal(0u, binary.Execute("SELECT `Name`, `Data` FROM `Binary`"));
                Assert.Equal("logo", binary.NextRecord["Name"]);
                // A query that fails (ERROR_BAD_QUERY_SYNTAX) leaves the other query's row open.
                Assert.Equal(1615u, properties.Execute("SELECT * FROM `Missing`"));
                // So does one without a database (ERROR_INVALID_HANDLE).
                using (MsiQuery none = new MsiQuery())
                {
                    Assert.Equal(6u, none.Execute("SELECT `Property` FROM `Property`"));
                }
                MemoryStream data = new MemoryStream();
                // This reads the row fetched at the binary query's first NextRecord, which stayed
                // current through the two failed Execute calls. The returned count must be the
                // full 3000 bytes.
                Assert.Equal(3000u, binary.GetColumnValueAsStream("Data", new BinaryWriter(data)));
                Assert.Equal(logo, data.ToArray());

                // Running Execute again restarts the query, so the next NextRecord returns the
                // first row.
                Assert.Equal(0u, properties.Execute("SELECT `Property`, `Value` FROM `Property`"));
                Assert.Equal(new[] { "ProductName", "Demo" }, properties.NextRecord.Values);
                Assert.Equal("ALLUSERS", properties.NextRecord["Property"]);
                // Integer and indexed reads act on the current row (ALLUSERS, "1"). Index 0 is the
                // first selected column.
                Assert.Equal(1u, properties.GetColumnValueAsInteger("Value"));
                Assert.Equal("ALLUSERS", properties.GetColumnValueAsString(0));
                // Here the value is 300 characters, which exercises a read longer than the first
                // buffer.
                Assert.Equal(new string('x', 300), properties.NextRecord["Value"]);
                // Past the last row, NextRecord returns the shared EmptyRecord instance rather
                // than null, so Assert.Same checks reference identity.
                Assert.Same(MsiRecord.EmptyRecord, properties.NextRecord);

                Assert.Equal(0u, properties.Execute("SELECT `Value`, `Property` FROM `Property`"));
                // ResultSet columns follow the SELECT order. Value comes first here, and "1" stays
                // a string.
                DataTable table = properties.ResultSet.Tables[0];
                Assert.Equal("Demo", table.Rows[0]["Value"]);
                Assert.Equal(new object[] { "1", "ALLUSERS" }, table.Rows[1].ItemArray);
            }
        }

        [Fact]
        public void DumpTableToLogWritesTheHeaderAndEachRow()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Property");
            table.Columns.Add("Value");
            table.Rows.Add("ProductName", "Demo {0}");
            string log = Path.Combine(ProgramRun.NewFolder(), "dump.log");
            // The logger is disposed before the file is read, so the dump is written out by then.
            using (new FileLogger(log))
            {
                MsiQuery.DumpTableToLog(table);
            }
            string text = File.ReadAllText(log);
            Assert.Contains("\"Property\", \"Value\"", text);
            // The braces in "Demo {0}" must appear literally, which shows that cell text is not
            // used as a format string.
            Assert.Contains("\"ProductName\", \"Demo {0}\"", text);
        }
    }
}
