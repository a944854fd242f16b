using System;
using System.IO;
using System.Text;
using System.Runtime.ConstrainedExecution;
using System.Collections;
using System.Collections.Generic;
using Win32.Msi;
using Win32.Msi.Enumerations;

namespace ZENLELIX.Core
{
	#region Exceptions...
	/// <summary>
	/// This class is the exception that is raised when something prevents a query from 
	/// executing..
	/// </summary>
	public class MsiQueryException : Exception
	{
		#region Public Constructors..
		/// <summary>
		/// A default constructor that calls the base Exception constructor. If this is invoked, then
		/// ErrorCode will be 0.
		/// </summary>
		public MsiQueryException()
			: base()
		{ }
		/// <summary>
		/// This allows you to specify a specific error code.
		/// </summary>
		/// <param name="error">the Win32 error code</param>
		/// <param name="message">reason for the exception</param>
		/// <param name="args">arguments to be embedded in the message via string.Format</param>
		public MsiQueryException( uint error, string message, params object[] args ) : base( string.Format( message, args ) ) 
		{ 
			// Only this overload stores a real installer return code. Every other constructor
			// leaves ErrorCode at 0, and Execute passes that value back to its caller as its own
			// result.
			_ErrorCode = error;
		}
		/// <summary>
		/// This allows you to specify just an error message. The error is preset to
		/// 0.
		/// </summary>
		/// <param name="message">reason for the exception</param>
		/// <param name="args">arguments to be embedded in the message via string.Format</param>
		public MsiQueryException( string message, params object[] args ) : base( string.Format( message, args ) ) 
		{ }
		/// <summary>
		/// Constructor that permits the definition of the message and the inner exception
		/// at the same time. The error code is preset to 0.
		/// </summary>
		/// <param name="message">reason for the exception</param>
		/// <param name="innerException">Inner (parent) exception</param>
		public MsiQueryException( string message, Exception innerException ) : base( message, innerException ) 
		{ }
		#endregion
		#region Public readonly properties..
		/// <summary>
		/// A value of 0 means a failure that carried no installer code. A zero here does not prove
		/// that a native call succeeded.
		/// </summary>
		public uint ErrorCode { get { return _ErrorCode; } }
		#endregion
		#region Private Members..
		/// <summary>
		/// This starts at 0 so the message-only and inner-exception constructors report no code
		/// without having to set it.
		/// </summary>
		private uint _ErrorCode = 0;
		#endregion
	}
	#endregion
	#region QueryHelper Queries...
	/// <summary>
	/// This class will flatten the result set for easier enumeration.
	/// </summary>
	public class MsiQueryResultsEnumerator : IEnumerator<MsiRecord>
	{
		/// <summary>
		/// The enumerator reads rows straight from the query's open view. Running it advances that
		/// shared cursor, and a second enumeration over the same query continues from the row where
		/// the first one stopped.
		/// </summary>
		public MsiQueryResultsEnumerator( MsiQuery query )
		{
			_Query = query;
		}
		#region Public readonly properties...
		public MsiQuery Query { get { return _Query; } }
		#endregion
		#region Public Read-Write Properties...
		/// <summary>
		/// Before MoveNext is first called, and after the rows run out, both Current properties
		/// return MsiRecord.EmptyRecord rather than null.
		/// </summary>
		object IEnumerator.Current { get { return _Record; } }
		public MsiRecord Current { get { return _Record; } }
		#endregion
		#region IEnumerable interface implementations...
		/// <summary>
		/// Iteration stops when NextRecord hands back the EmptyRecord sentinel. A fetch that fails
		/// for any reason ends the loop the same way as reaching the last row.
		/// </summary>
		public bool MoveNext()
		{
			_Record = Query.NextRecord;
			return _Record != MsiRecord.EmptyRecord;
		}
		/// <summary>
		/// Reset clears only the current record and does not rewind the view. The next MoveNext
		/// still fetches the row after the last one read.
		/// </summary>
		public void Reset()
		{
			_Record = MsiRecord.EmptyRecord;
		}
		/// <summary>
		/// The enumerator owns no handles, so Dispose has nothing to release; the view stays with
		/// the MsiQuery.
		/// </summary>
		public void Dispose() { }
		#endregion
		#region Private members...
		private MsiQuery _Query;
		private MsiRecord _Record = MsiRecord.EmptyRecord;
		#endregion
	}
	/// <summary>
	/// This class will encapsulate a unit of MSI query work.
	/// </summary>
	public class MsiQuery : IDisposable
	{
		#region Public readonly properties...
		/// <summary>
		/// The results object is created on first use and kept. Reset clears it, so a new Execute
		/// produces a fresh one.
		/// </summary>
		public MsiResults Results
		{
			get
			{
				if (_Results == null)
					_Results = new MsiResults( this );
				return _Results;
			}
		}

		/// <summary>
		/// The data set is built once, on first access, and the build reads every remaining row
		/// from the view. Rows already consumed through NextRecord or Results are missing from it,
		/// and a second build on the same query would find the view exhausted.
		/// </summary>
		public System.Data.DataSet ResultSet
		{
			get
			{
				if (_ResultSet == null)
				{
					_ResultSet = new System.Data.DataSet();
					// The data set holds a single unnamed table. Its columns are added in Columns
					// order so each record's Values array lines up with them by position.
					_ResultSet.Tables.Add();
					foreach (MsiColumnInfo info in Columns.Values)
						_ResultSet.Tables[0].Columns.Add(info.Name);

					// Each row is added from the record's value array, so the array's length and
					// order must match the columns added above. Every column is created without a
					// type, which makes every cell a string.
					foreach (MsiRecord rec in Results)
						_ResultSet.Tables[0].Rows.Add(rec.Values);
				}
				return _ResultSet;
			}
		}

		public MsiColumnInfoMap Columns
		{
			get { return columnInfo; }
		}
		#endregion
		#region Private readonly properties...
		private MsiHandle CurrentRecord
		{
			get { return hRecord; }
		}

		private MsiHandle CurrentView
		{
			get { return hView; }
		}
		#endregion
		#region Win32 return codes from all the queries
		/// <summary>
		/// Summary of all query Win32 error codes
		/// </summary>
		public enum Win32ErrorCodes
		{
			ERROR_SUCCESS = 0,
			ERROR_INVALID_HANDLE = 6,
			ERROR_MORE_DATA = 234,
		}
		#endregion
		#region Constructors..
		/// <summary>
		/// Constructor
		/// </summary>
		public MsiQuery()
		{
			// Reset is safe on a fresh object because every handle field starts out as an empty
			// MsiHandle and the maps start empty.
			Reset();
		}
		/// <summary>
		/// Called also by the constructor to clear out the work area created by the last query.
		/// </summary>
		private void Reset()
		{
            // Any raw handle still parked in hTemp is wrapped and released, so a handle left there
            // by an interrupted step does not leak. hTemp is then cleared so the next step cannot
            // release it twice.
            new MsiHandle(hTemp).Dispose();
			hTemp = IntPtr.Zero;

			// Each handle is disposed and then replaced with an empty one. Later code can then
			// dispose or cast it without testing for null.
			hRecord.Dispose();
			hRecord = new MsiHandle();

			hView.Dispose();
			hView = new MsiHandle();

			hColNamesRecord.Dispose();
			hColNamesRecord = new MsiHandle();

			hColTypesRecord.Dispose();
			hColTypesRecord = new MsiHandle();

			// The column maps are cleared together so that indexes and names always describe the
			// same view.
			columnInfo.Clear();
			columnIndexbyName.Clear();
            if (_ResultSet != null)
            {
				_ResultSet.Clear();
            }
			_ResultSet = null;
			_Results = null;
		}
		public void Dispose()
		{
			// The database handle is released only here and never in Reset. This allows one query
			// object to run several Execute calls against the same database.
			Reset();
			hDatabase.Dispose();
		}
		/// <summary>
		/// This version of the constructor is to be used when you already
		/// have a valid MSI handle, such as the case of executing queries 
		/// within a package custom action.
		/// </summary>
		/// <param name="_hMSI">The MSI package handle.</param>
		public MsiQuery(IntPtr _hMSI)
		{
			// Only the package handle is stored. The database handle is obtained on the first
			// Execute, so a constructor that cannot fail does not have to make a native call.
			hMSI = _hMSI;
		}
		#endregion
		#region Methods to execute methods..
		/// <summary>
		/// Executes a query of MSI table(s)
		/// </summary>
		public uint Execute(string strQuery)
		{
			// The method returns 0 on success, or the code carried by the MsiQueryException that
			// stopped it. Other exceptions are not caught and reach the caller.
			uint retVal = 0;
			try
			{
				// Results, columns and handles from a previous query are discarded before the new
				// view is opened.
				Reset();

                // The active database is looked up only once. Later calls reuse the handle already
                // held, so repeated Execute calls do not open more database handles.
                if ((IntPtr)hDatabase == IntPtr.Zero)
                    hDatabase = new MsiHandle(Query.MsiGetActiveDatabase(hMSI));

				// From here on, hMSI holds the database handle rather than the install handle,
				// because MsiDatabaseOpenViewW needs a database. A zero database handle with a
				// non-zero hMSI falls through, and hMSI is then used as it stands.
				if ((IntPtr)hDatabase != IntPtr.Zero)
					hMSI = (IntPtr)hDatabase;
				else if (hMSI == IntPtr.Zero)
					throw new MsiQueryException((uint)Win32ErrorCodes.ERROR_INVALID_HANDLE, "MsiGetActiveDatabase failed with query: {0}", strQuery);
				
                // Every native call below returns 0 on success. Any other value is thrown with the
                // query text and ends up as this method's return value.
                uint retCode = 0;

				//
				// Query to return resultant view
				//
                hTemp = IntPtr.Zero;
                // hTemp is set to zero before each call and again once its handle is wrapped, so
                // Reset never releases a handle that a wrapper also owns.
                retCode = Query.MsiDatabaseOpenViewW(hMSI, strQuery, ref hTemp);
				if (retCode != 0)
					throw new MsiQueryException(retCode, "MsiDatabaseOpenViewW failed with query: {0}", strQuery);
                // The raw view handle is wrapped at once so that it is released by Reset or
                // Dispose even if a later step throws.
                hView = new MsiHandle(hTemp);
                hTemp = IntPtr.Zero;

                // The view must be executed before rows can be fetched and before column
                // information is read. No parameter record is passed.
                retCode = Query.MsiViewExecute((IntPtr)hView, IntPtr.Zero);
				if (retCode != 0)
					throw new MsiQueryException(retCode, "MsiViewExecute failed with query: {0}", strQuery);

				//
				// Query to return column names (MSICOLINFO_NAMES)
				//
                hTemp = IntPtr.Zero;
                // Column names and column types come back as two separate records. Field k of each
                // describes the same column.
                retCode = Query.MsiViewGetColumnInfo((IntPtr)hView, MSICOLINFO.MSICOLINFO_NAMES, ref hTemp);
				if (retCode != 0)
					throw new MsiQueryException(retCode, "MsiViewGetColumnInfo (names) failed with query: {0}", strQuery);
                hColNamesRecord = new MsiHandle(hTemp);
                hTemp = IntPtr.Zero;


				//
				// Query to return column types (MSICOLINFO_TYPES)
				//
                hTemp = IntPtr.Zero;
                // Both records are read only while the column map is being built. The finally
                // block releases them, so they must not be used after Execute returns.
                retCode = Query.MsiViewGetColumnInfo((IntPtr)hView, MSICOLINFO.MSICOLINFO_TYPES, ref hTemp);
				if (retCode != 0)
					throw new MsiQueryException(retCode, "MsiViewGetColumnInfo (types) failed with query: {0}", strQuery);
                hColTypesRecord = new MsiHandle(hTemp);
                hTemp = IntPtr.Zero;

				//
				// Collect the results for later.
				//
                for (int i = 0; i < (int)Query.MsiRecordGetFieldCount((IntPtr)hColNamesRecord); i++)
				{
					// The map is zero-based while record fields start at 1; GetColumnValueAsString
					// adds the 1. For example, column 0 reads field 1.
					columnInfo[i] = new MsiColumnInfo( i, GetColumnValueAsString( i, (IntPtr)hColNamesRecord ), GetColumnValueAsString( i, (IntPtr)hColTypesRecord ) );
					// If two columns share a name, the later index wins in the name lookup.
					columnIndexbyName[ columnInfo[i].Name ] = i;
				}
			}
			catch (MsiQueryException qe)
			{
				// Only installer failures are turned into return codes. Handles opened before the
				// failure stay held until the next Reset or Dispose.
				retVal = qe.ErrorCode;
			}
			finally
			{
				// The column records are released on success and on failure alike. The view and
				// the database handle stay open so that rows can still be fetched.
				hColTypesRecord.Dispose();
				hColTypesRecord = new MsiHandle();
                hColNamesRecord.Dispose();
                hColNamesRecord = new MsiHandle();
			}

			// Callers must check this value. A failed Execute leaves Columns empty, and NextRecord
			// would then fail at Columns[0].
			return retVal;
		}

		/// <summary>
		/// Fetching replaces the current record handle every time, so a value read earlier through
		/// hRecord belongs to the previous row only.
		/// </summary>
		private uint GetNextRecord()
		{
			// Fetches the next row of the view into the current record.
			hTemp = IntPtr.Zero;
			// A non-zero return here marks either the end of the rows or a fetch error; the caller
			// treats both the same way.
			uint retCode = Query.MsiViewFetch( (IntPtr)hView, ref hTemp );
			// The old record is released even when the fetch fails. The new wrapper may then hold
			// a zero handle.
			hRecord.Dispose();
			hRecord = new MsiHandle( hTemp );
			hTemp = IntPtr.Zero;
			return retCode;
		}
		#endregion
		#region Public Read/Write Methods...
		/// <summary>
		/// This property returns the next record or and empty record if no more exist.
		/// </summary>
		public MsiRecord NextRecord
		{
			// Each read of this property moves the view forward by one row, so reading it twice
			// skips a row.
			get
			{
				// Any non-zero fetch code ends the rows. A fetch error therefore looks the same as
				// an empty result.
				if (GetNextRecord() != 0)
					return MsiRecord.EmptyRecord;				// stop here

				// The first column's name is passed in as the record's first argument, and the
				// column map is passed with it.
				MsiRecord rec = new MsiRecord(Columns[0].Name, Columns);
                // Every value is stored as a string, whatever the column's type. Binary columns
                // must be read through GetColumnValueAsStream while this row is still current.
                for (int i = 0; i < Columns.Count; i++)
				{
					rec[Columns[i].Name] = this.GetColumnValueAsString(i);
				}

				return rec;
			}
		}
		/// <summary>
		/// This method returns the column value of a record as a string.
		/// </summary>
		/// <param name="colIndex">the zero-based column index</param>
		/// <param name="hRec">the current record to pull the value from</param>
		/// <returns>the column value as a string</returns>
		public string GetColumnValueAsString( int colIndex, IntPtr hRec )
		{
			// The buffer holds 256 characters. A value that does not fit is read again into a
			// buffer of the length the first call gave back; other return codes are ignored.
			uint size = 256;
			StringBuilder val = new StringBuilder( (int) size );
            // The index is shifted by one because installer record fields start at 1. For example,
            // colIndex 2 reads field 3.
            if (Query.MsiRecordGetStringW( hRec, (uint) (colIndex+1), val, ref size ) == (uint)Win32ErrorCodes.ERROR_MORE_DATA)
            {
                // The length excludes the terminating null.
                val = new StringBuilder( (int) ++size );
                Query.MsiRecordGetStringW( hRec, (uint) (colIndex+1), val, ref size );
            }
			return val.ToString();
		}
		/// <summary>
		/// This method returns the column index if the column name exists.
		/// </summary>
		/// <param name="colName">name of the column</param>
		/// <returns>zero based column index if found, else 0</returns>
		public int GetColumnIndex( string colName )
		{
			// An unknown name maps to 0, so reads by an unknown name quietly return the first
			// column's value and raise no error.
			int colIndex = 0;
			if( columnIndexbyName.ContainsKey( colName ) )
				colIndex = columnIndexbyName[ colName ];
			return colIndex;
		}
		/// <summary>
		/// Returns the current column value as a string
		/// </summary>
		/// <param name="colIndex">The zero-based column index</param>
		/// <returns>the column value as a string</returns>
		public string GetColumnValueAsString( int colIndex )
		{
			return GetColumnValueAsString( colIndex, (IntPtr)hRecord );
		}
		/// <summary>
		/// This method returns the current column value as a string.
		/// </summary>
		/// <param name="colName">the column name.</param>
		/// <returns>the column value as a string</returns>
		public string GetColumnValueAsString( string colName )
		{
			return GetColumnValueAsString( GetColumnIndex( colName ) );
		}
		/// <summary>
		/// This method returns the current column value as an integer.
		/// </summary>
		/// <param name="colIndex">The zero-based index of the column.</param>
		/// <returns>the column value parsed as an unsigned integer</returns>
		public uint GetColumnValueAsInteger( int colIndex )
		{
			// uint.Parse throws on an empty string, on a negative value and on text that is not a
			// number. An empty or null field therefore raises FormatException here.
			return uint.Parse( GetColumnValueAsString ( colIndex ) );
		}
		/// <summary>
		/// This method returns the current column value as an integer.
		/// </summary>
		/// <param name="colName">the column name.</param>
		/// <returns>the column value parsed as an unsigned integer</returns>
		public uint GetColumnValueAsInteger( string colName )
		{
			return GetColumnValueAsInteger( GetColumnIndex( colName ) );
		}
		/// <summary>
		/// Writes the indexed column value into the writer stream.
		/// </summary>
		/// <param name="colIndex">The column index to extract the value from.</param>
		/// <param name="writer">Output stream to hold the extracted stream value.</param>
		/// <returns>byte count written</returns>
		public uint GetColumnValueAsStream(int colIndex, BinaryWriter writer)
		{
			uint uiBytesWritten = 0;
			try
			{
				// The stream's total size is read first. A size of 0 skips the loop, and the
				// method returns 0 without writing anything.
				uint uiObjSize = Query.MsiRecordDataSize((IntPtr)hRecord, (uint)(colIndex + 1));
				// The stream is copied in chunks of up to 1024 bytes, so large streams never need
				// one big buffer.
				byte[] data = new byte[1024];
				uint uiBytesRead = 0;

				while (uiBytesRead < uiObjSize)
				{
					// The count is reset to the full buffer length before every read, because the
					// previous call lowered it to the number of bytes it actually returned.
					uint cbData = (uint)data.Length;
					// Each call continues from where the last read in this record stopped. The
					// stream can be read only once per fetched record.
					uint retCode = Query.MsiRecordReadStream((IntPtr)hRecord, (uint)(colIndex + 1), data, ref cbData);
					if (retCode != 0)
						throw new MsiQueryException( retCode, "Error while processing MsiRecordReadStream");
					// Only cbData bytes are written. The last chunk is usually shorter than the
					// buffer.
					writer.Write(data, 0, (int)cbData);
					uiBytesRead += cbData;
				}
				uiBytesWritten = uiBytesRead;
			}
			catch (MsiQueryException)
			{
				// A failed read is passed on, since earlier chunks may already be in the writer.
				throw;
			}
			return uiBytesWritten;
		}
		/// <summary>
		/// Writes the column by name value into the writer stream.
		/// </summary>
		/// <param name="colName">The column name to extract the value from.</param>
		/// <param name="writer">Output stream to hold the extracted stream value.</param>
		/// <returns>byte count written</returns>
		public uint GetColumnValueAsStream( string colName, BinaryWriter writer )
		{
			return GetColumnValueAsStream( GetColumnIndex( colName ), writer );
		}
		#endregion
		#region Public debugging tools...
		/// <summary>
		/// Formats the column names and the rows of the table as quoted, comma separated lines, and
		/// writes each line to the log.
		/// </summary>
		/// <param name="table">the table to format</param>
		public static void DumpTableToLog( System.Data.DataTable table )
		{
			// The text is built from the column headers first and then once for each row, each row
			// starting on a new builder.
			StringBuilder builder = new StringBuilder();
			foreach ( System.Data.DataColumn col in table.Columns )
			{
				if( builder.Length > 0 )
					builder.Append( ", " );
				builder.AppendFormat("\"{0}\"", col.ColumnName);
			}
			Log.Verbose( "{0}", builder.ToString() );

			foreach( System.Data.DataRow row in table.Rows )
			{
				builder = new StringBuilder();
				// Each item in the row is cast to string. This matches ResultSet, whose columns
				// are created without a type, but any other item type would throw
				// InvalidCastException.
				foreach (string item in row.ItemArray)
				{
					if( builder.Length > 0 )
						builder.Append( ", " );
					builder.AppendFormat("\"{0}\"", item);
				}
				Log.Verbose( "{0}", builder.ToString() );
			}
		}
		#endregion
		#region Private Members...
		private MsiResults _Results;
		private System.Data.DataSet _ResultSet;
		private MsiColumnInfoMap columnInfo = new MsiColumnInfoMap();
		private MsiColumnIndexByName columnIndexbyName = new MsiColumnIndexByName();
		private MsiHandle hDatabase = new MsiHandle();
		private MsiHandle hView = new MsiHandle();
		private MsiHandle hRecord = new MsiHandle();
		private MsiHandle hColNamesRecord = new MsiHandle();
		private MsiHandle hColTypesRecord = new MsiHandle();
		private IntPtr hMSI = IntPtr.Zero;
		private IntPtr hTemp = IntPtr.Zero;
		#endregion
	}
	#endregion
}
