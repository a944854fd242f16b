using System;
using System.Data.SqlClient;
using System.Text;
using System.IO;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Timers;
using Win32.Msi.Enumerations;

namespace Win32.Msi
{
    /// <summary>
    /// Used to invoke the catalog of Win32 MSI API commands relating to executing query statements to a 
    /// database.
    /// </summary>
    /// <remarks>Get more info at http://msdn.microsoft.com/en-us/library/aa370431(VS.85).aspx </remarks>
    public sealed class Query
    {
        /// <summary>
        /// The private constructor keeps this class a pure holder of static msi.dll imports;
        /// nothing creates an instance of it, and every member is reached through the type name.
        /// </summary>
        private Query()
        {
        }
        /// <summary>
        /// Executes a query string, with or without parameters, to retrieve data from a table, modify data in a 
        /// a table, or add and drop tables from a database. A non-NULL record handle passed to MsiDatabaseOpenView 
        /// replaces the parameter markers in the query. The caller must free the hRecord handle, if non-NULL, and is no 
        /// longer needed by calling the MsiCloseHandle function. The phView parameter must be non-NULL for the function 
        /// to compile the query and create the view object.
        /// 
        /// If a query is valid and it removes rows from the base table, the view becomes a subset of the base table 
        /// consisting only of rows meeting the predicate of the query. If a LIKE clause is missing from a query, a 
        /// LIKE_predicate will not exist in the parse tree, and all rows are deleted.
        /// </summary>
        /// <param name="hDatabase">Handle to an open database.</param>
        /// <param name="szQuery">Query string.</param>
        /// <param name="phView">Pointer to a variable that receives a view handle.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiDatabaseOpenViewW(IntPtr hDatabase, [In] string szQuery, ref IntPtr phView);
        /// <summary>
        /// Returns information about the first invalid element (column or table) in a view of a database.
        /// </summary>
        /// <param name="hView">Handle to a view object.</param>
        /// <param name="szColumnNameBuffer">Pointer to a variable buffer that receives the column name.</param>
        /// <param name="pcchBuf">On input, size of szColumnNameBuffer in TCHARs; on output, length of the column name
        /// in the szColumnNameBuffer buffer or in the internal szError buffer if szColumnNameBuffer is NULL. The length 
        /// does not include the terminating null character. This value must not be NULL.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern MSIDBERROR MsiViewGetErrorW(IntPtr hView, StringBuilder szColumnNameBuffer, ref uint pcchBuf);
        /// <summary>
        /// Executes a view in batch mode.
        /// </summary>
        /// <param name="hView">Handle to a view object.</param>
        /// <param name="hRecord">Reserved for future use; must be 0.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiViewExecute(IntPtr hView, IntPtr hRecord);
        /// <summary>
        /// Retrieves the next row of data from an active table view that was created by using the MsiDatabaseOpenView function. 
        /// The data from the requested row can be accessed using the MsiRecordGetFieldCount, MsiRecordGetInteger, or other 
        /// methods. Do not use any field-setting functions on the record as defined in the Automation interface.
        /// </summary>
        /// <remarks>This function retrieves each row in the order defined by the query, which is usually the physical order of the 
        /// data in the tables; however, one should never rely on the physical order of rows in a table. If the table identified in 
        /// the query must be created in a transform for the transform to be valid, then the table is created when the transform is 
        /// applied. The default column values that the CREATE statement assigns to the table are specified in the transform. Use 
        /// this function to retrieve records from any Windows Installer database table — standard, custom, or temporary.</remarks>
        /// <param name="hView">Handle to a view object.</param>
        /// <param name="phRecord">Pointer to a variable that receives a record handle.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiViewFetch(IntPtr hView, ref IntPtr phRecord);
        /// <summary>
        /// Used to update a row, insert a row, refresh a row to its current values, delete a row, merge a row, validate a row, 
        /// or place an exclusive lock on a row of a database table.
        /// </summary>
        /// <param name="hView">Handle to a view object.</param>
        /// <param name="eModifyMode">Mode of operation. Must be one of the values from the MSIMODIFY enumeration type.
        /// Note that specifying MSIMODIFY_ASSIGN, MSIMODIFY_REPLACE, or MSIMODIFY_MERGE as the action and using a 
        /// hRecord as a parameter is obsolete; instead, use MSIMODIFY_INSERT followed by MSIMODIFY_UPDATE to satisfy 
        /// the requirement that keys be set before non-key columns.</param>
        /// <param name="hRecord">Handle to a record containing new data. If the bit flag, MSICODE_NONFATALERROR, is attached 
        /// to the modify mode, error codes ERROR_INVALID_DATA and ERROR_FUNCTION_FAILED will be considered warnings.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiViewModify(IntPtr hView, MSIMODIFY eModifyMode, IntPtr hRecord);
        /// <summary>
        /// Takes a view handle from an active view, and returns a corresponding record of column names or types. In this 
        /// record, the first field is field 1. To get the number of fields in the record, use the MsiRecordGetFieldCount function.
        /// </summary>
        /// <param name="hView">Handle to a view object.</param>
        /// <param name="eColumnInfo">Type of column information required. Can be one of the following values from the
        /// MSICOLINFO enumeration type:
        /// MSICOLINFO_NAMES
        /// MSICOLINFO_TYPES</param>
        /// <param name="phRecord">Pointer to a variable that receives a record handle.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiViewGetColumnInfo(IntPtr hView, MSICOLINFO eColumnInfo, ref IntPtr phRecord);
        /// <summary>
        /// Closes an active view.
        /// </summary>
        /// <param name="hView">Handle to a view object.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiViewClose(IntPtr hView);
        /// <summary>
        /// Takes an open database handle and a table name and returns a record handle with the names of primary key 
        /// columns from that table. The primary key to a record is a subset of the columns, starting with the first 
        /// column.
        /// </summary>
        /// <param name="hDatabase">Handle to an open database.</param>
        /// <param name="szTableName">Table name.</param>
        /// <param name="phRecord">Pointer to a variable that receives a record handle.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiDatabaseGetPrimaryKeysW(IntPtr hDatabase, [In] string szTableName, ref IntPtr phRecord);
        /// <summary>
        /// Returns the persistence of a table in an open database handle.
        /// </summary>
        /// <param name="hDatabase">Handle to an open database.</param>
        /// <param name="szTableName">Table name.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern MSICONDITION MsiDatabaseIsTablePersistentW(IntPtr hDatabase, [In] string szTableName);
        /// <summary>
        /// Opens a summary information stream for an existing database or creates a stream for a new database. 
        /// The caller must use the MsiCloseHandle function to close any open summary information handle and it is no 
        /// longer needed. The phSummaryInfo database handle must be non-NULL for the function to obtain a non-NULL 
        /// summary information handle.
        /// </summary>
        /// <param name="hDatabase">Handle to an open database. Cannot be 0 if szDatabasePath is 0.</param>
        /// <param name="szDatabasePath">Path to a database. Cannot be 0 if hDatabase is 0.</param>
        /// <param name="uiUpdateCount">Value that specifies the maximum number of updated properties in the summary 
        /// information stream. It is a runtime error to change a property after this maximum has been reached.</param>
        /// <param name="phSummaryInfo">Pointer to a variable that receives a summary information handle.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiGetSummaryInformationW(IntPtr hDatabase, [In] string szDatabasePath, 
            uint uiUpdateCount, ref IntPtr phSummaryInfo);
        /// <summary>
        /// Returns the number of properties, including empty properties in an open summary information stream.
        /// </summary>
        /// <param name="hSummaryInfo">Handle to a summary information.</param>
        /// <param name="puiPropertyCount">Pointer to a variable that receives the count.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiSummaryInfoGetPropertyCount(IntPtr hSummaryInfo, ref uint puiPropertyCount);
        /// <summary>
        /// Sets a property in an open summary information stream.
        /// </summary>
        /// <param name="hSummaryInfo">Handle to a summary information stream.</param>
        /// <param name="uiProperty">Property integer identifier to set. </param>
        /// <param name="uiDataType">Property data type to set. Must be one of the following values: 
        /// VT_EMPTY (delete the property) VT_I2 (For code pages) VT_I4 (for word counts, etc) VT_FILETIME VT_LPSTR</param>
        /// <param name="iValue">New integer value for the property setting.</param>
        /// <param name="pftValue">A 64-bit FILETIME structure property value containing a point in time, in Coordinated Universal Time 
        /// (UTC). This parameter can be NULL.</param>
        /// <param name="szValue">Pointer to a new NULL-terminated string property value. This parameter can be NULL.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiSummaryInfoSetPropertyW(IntPtr hSummaryInfo, uint uiProperty, uint uiDataType,
            int iValue, [In] ref System.Runtime.InteropServices.ComTypes.FILETIME pftValue, [In] string szValue);
        /// <summary>
        /// Returns a summary information property.
        /// </summary>
        /// <param name="hSummaryInfo">Handle to a summary information.</param>
        /// <param name="uiProperty">Property integer identifier to retrieve.</param>
        /// <param name="puiDataType">Pointer to a variable that indicates the property data type. This 
        /// value must not be 0. If no data is found it is set to VT_EMPTY. Can be one of the following:
        /// VT_EMPTY (no data)
        /// VT_I4
        /// VT_FILETIME
        /// VT_LPSTR</param>
        /// <param name="piValue">Pointer to a variable that specifies the new integer value for the property 
        /// setting. Cannot not be null.</param>
        /// <param name="pftValue">Pointer to a FILETIME structure that specifies the new property value. This can be 0.</param>
        /// <param name="szValueBuf">Pointer to a variable buffer that receives the value as a null-terminated string.</param>
        /// <param name="pcchValueBuf">On input, points to the number of characters in the szValueBuf buffer. It cannot 
        /// be NULL. On output, points to the number of character written to szValueBuf. The terminating null character 
        /// is included in the count.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiSummaryInfoGetPropertyW(IntPtr hSummaryInfo, uint uiProperty, ref uint puiDataType,
            ref int piValue, ref System.Runtime.InteropServices.ComTypes.FILETIME pftValue, [Out] StringBuilder szValueBuf, 
            ref uint pcchValueBuf);
        /// <summary>
        /// Persists any modified summary information to disk. This function commits the summary information 
        /// stream and all of the changes made to it since it was first opened or last committed.
        /// </summary>
        /// <param name="hSummaryInfo">Handle to a summary information object.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiSummaryInfoPersist(IntPtr hSummaryInfo);
        /// <summary>
        /// Obtains a database handle for an installation package for use with other Windows Installer functions. The MsiCloseHandle function 
        /// should be used to close the handle, if non-NULL, when it is no longer needed.
        /// </summary>
        /// <param name="szDatabasePath">Path of the database to open.</param>
        /// <param name="szPersist">View mode and transaction mode in which to open the database. Can be one of the values from the 
        /// MSIDBOPEN enumeration type.</param>
        /// <param name="phDatabase">Pointer to a variable that receives a database handle.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiOpenDatabaseW([In] string szDatabasePath, int szPersist, ref IntPtr phDatabase);
        /// <summary>
        /// Closes an open database, view, record or other installation handle.
        /// </summary>
        /// <param name="hAny">Handle to close.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiCloseHandle(IntPtr hAny);
        /// <summary>
        /// Imports a file with tables formatted in tab-delimited text format.
        /// </summary>
        /// <param name="hDatabase">Database handle.</param>
        /// <param name="szFolderPath">Folder (directory) where the source file is located. If this parameter is NULL, 
        /// the file is located in the current directory.</param>
        /// <param name="szFileName">File name. This file is created using the MsiDatabaseExport function, or by manually building a file that is in 
        /// the same format the MsiDatabaseExport function creates.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiDatabaseImportW(IntPtr hDatabase, [In] string szFolderPath, [In] string szFileName);
        /// <summary>
        /// Exports a table to a file. This function can be used to modify the data in the database or to create 
        /// a localized version of the database.
        /// </summary>
        /// <param name="hDatabase">Database handle.</param>
        /// <param name="szTableName">Table name.</param>
        /// <param name="szFolderPath">Folder (directory) where the source file is located. If this parameter is NULL, 
        /// the file is located in the current directory.</param>
        /// <param name="szFileName">File name to be written into. This file can now be modified and imported by calling 
        /// the MsiDatabaseImport function. szFolderPath must not be NULL for this value.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiDatabaseExportW(IntPtr hDatabase, [In] string szTableName, 
            [In] string szFolderPath, [In] string szFileName);
        /// <summary>
        /// Merges all of the tables from two databases and writes any conflicts into a third database.
        /// </summary>
        /// <param name="hDatabase">Main database.</param>
        /// <param name="hDatabaseMerge">Database to merge.</param>
        /// <param name="szTableName">Name of the conflict table to be created. Must be non-NULL. If it already exists, it 
        /// is replaced. This parameter can be the empty string if no conflict table is required.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiDatabaseMergeW(IntPtr hDatabase, IntPtr hDatabaseMerge,
            [In] string szTableName);
        /// <summary>
        /// Creates a transform with the differences between the specified databases.
        /// </summary>
        /// <param name="hDatabase">Handle to the database with changes.</param>
        /// <param name="hDatabaseReference">Handle to the reference database against which the changes are to be measured.</param>
        /// <param name="szTransformFile">Path to and file name of the transform you want to produce. Some combination of the search path, 
        /// current directory, and specified path must resolve to a valid location where the transform file can be created. 
        /// If szTransformFile includes the .mst file name extension, it must be the full file name.</param>
        /// <param name="iReserved1">Must be 0.</param>
        /// <param name="iReserved2">Must be 0.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiDatabaseGenerateTransformW(IntPtr hDatabase,
            IntPtr hDatabaseReference, [In] string szTransformFile, int iReserved1, int iReserved2);
        /// <summary>
        /// Applies a transform to an open database.
        /// </summary>
        /// <param name="hDatabase">Handle to an open database that the application is transforming in memory.</param>
        /// <param name="szTransformFile">Path to and file name of the transform; the file type, as indicated by the .mst file name extension, 
        /// must be present. The database handles are opened with the MsiOpenDatabase function. With no specified path, only 
        /// some combination of the search path and current directory can be examined. If this parameter is NULL, changes 
        /// to the database as designated by the error conditions are extracted from the new database.</param>
        /// <param name="iErrorConditions">Condition values indicating which error conditions should be ignored during the call to the MsiDatabaseApplyTransform 
        /// function. The ignore value is a bitfield and one or more of the errors can be ignored. Specify 0 if the transform is to be applied without 
        /// being checked. No conditions are ignored if the transform is applied, even if the table codepage does not match the package codepage.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiDatabaseApplyTransformW(IntPtr hDatabase, [In] string szTransformFile, 
            int iErrorConditions);
        /// <summary>
        /// Creates a summary information stream in a transform.
        /// </summary>
        /// <param name="hDatabase">Handle to the package database, as specified by a call to the MsiOpenDatabase function.</param>
        /// <param name="hDatabaseReference">Handle to a database with a .msi file name extension that is the reference installation database and 
        /// is against which changes are to be measured for the transform.</param>
        /// <param name="szTransformFile">Path to and file name of the transform file. This parameter is required when replaying a transform or 
        /// reverting it, and without it the function opening the transform database will fail.</param>
        /// <param name="iErrorConditions">Values indicating which error conditions should be ignored during the call to the MsiDatabaseApplyTransform 
        /// function. The ignore value is a bitfield and one or more of the errors can be ignored. Specify 0 if the transform is to be applied without 
        /// being checked.</param>
        /// <param name="iValidation">Values indicating which transform validation conditions need to be satisfied before the transform is applied. 
        /// This is a bitfield value. If 0, no transform validation conditions can be checked.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiCreateTransformSummaryInfoW(IntPtr hDatabase, IntPtr hDatabaseReference,
            [In] string szTransformFile, int iErrorConditions, int iValidation);
        /// <summary>
        /// Commits the currently staged version of the open database.
        /// </summary>
        /// <remarks>The MsiDatabaseCommit function commits any open views and the currently staged view object. MSI databases execute within 
        /// a transaction. This commit merges this snapshot of the data with the database file into permanent storage. The hDatabase parameter 
        /// is the one returned by the MsiOpenDatabase function. If the database was opened in MSIDBOPEN_DIRECT or MSIDBOPEN_READONLY mode, 
        /// this function commits any open views.</remarks>
        /// <param name="hDatabase">Database handle.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiDatabaseCommit(IntPtr hDatabase);
        /// <summary>
        /// Returns the current database mode as a staged flag.
        /// </summary>
        /// <param name="hDatabase">Handle to an open database.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern MSIDBSTATE MsiGetDatabaseState(IntPtr hDatabase);
        /// <summary>
        /// Creates a new record object with the specified number of fields.
        /// </summary>
        /// <param name="cParams">Number of fields in record.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr MsiCreateRecord(uint cParams);
        /// <summary>
        /// Returns a value indicating whether a field value in a record object is null (nothing). 
        /// Determines whether the field value is null (value set to 0 or not present).
        /// </summary>
        /// <param name="hRecord">Handle to a record.</param>
        /// <param name="iField">Index of field.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int MsiRecordIsNull(IntPtr hRecord, uint iField);
        /// <summary>
        /// Returns the count of the stored data in bytes in a record field.
        /// </summary>
        /// <param name="hRecord">Handle to a record.</param>
        /// <param name="iField">Index of field.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiRecordDataSize(IntPtr hRecord, uint iField);
        /// <summary>
        /// Sets the data for a specified field in a record object to an integer value.
        /// </summary>
        /// <param name="hRecord">Handle to a record.</param>
        /// <param name="iField">Index of field.</param>
        /// <param name="iValue">Value to set.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiRecordSetInteger(IntPtr hRecord, uint iField, int iValue);
        /// <summary>
        /// Sets the data for a specified field in a record object to a null-terminated string value. 
        /// You will have no problems with NULL characters embedded inside \0 delimited strings. 
        /// The string is saved as a SQL_Wchar constant.
        /// </summary>
        /// <param name="hRecord">Handle to a record.</param>
        /// <param name="iField">Index of field.</param>
        /// <param name="szValue">Pointer to a null-terminated string value.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiRecordSetStringW(IntPtr hRecord, uint iField, [In] string szValue);
        /// <summary>
        /// Returns the integer data for a specified field in a record object. If the data is null or not an integer value, returns 0.
        /// </summary>
        /// <param name="hRecord">Handle to a record.</param>
        /// <param name="iField">Index of field.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int MsiRecordGetInteger(IntPtr hRecord, uint iField);
        /// <summary>
        /// Retrieves the string data from a field in a record object. The function copies up to the number of characters, minus one, 
        /// from the specified record to a string buffer. If szValueBuf is too small to hold the entire string, the function inserts 
        /// an error into the log file and returns the expected buffer size in pcchValueBuf. Add one to the value returned in 
        /// pcchValueBuf for to get the expected string buffer size, but only if ERROR_SUCCESS is returned by the function.
        /// </summary>
        /// <param name="hRecord">Handle to a record.</param>
        /// <param name="iField">Index of field.</param>
        /// <param name="szValueBuf">Pointer to string buffer to hold the return value.</param>
        /// <param name="pcchValueBuf">On input, points to the number of characters in the szValueBuf buffer. It cannot 
        /// be NULL. On output, points to the number of character written to szValueBuf. The terminating null character 
        /// is included in the count.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiRecordGetStringW(IntPtr hRecord, uint iField, StringBuilder szValueBuf, ref uint pcchValueBuf);
        /// <summary>
        /// Returns the count of fields in the record.
        /// </summary>
        /// <param name="hRecord">Handle to a record.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiRecordGetFieldCount(IntPtr hRecord);
        /// <summary>
        /// Loads a previously opened binary stream into a record field.
        /// </summary>
        /// <param name="hRecord">Handle to a record.</param>
        /// <param name="iField">Index of field.</param>
        /// <param name="szFilePath">Path of file to store into binary stream.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiRecordSetStreamW(IntPtr hRecord, uint iField, [In] string szFilePath);
        /// <summary>
        /// Retrieves the data from a previously opened binary stream for a record field.
        /// </summary>
        /// <param name="hRecord">Handle to a record.</param>
        /// <param name="iField">Index of field.</param>
        /// <param name="szDataBuf">Pointer to a variable buffer that receives the binary data.</param>
        /// <param name="pcbDataBuf">On input, points to the number of bytes in the szDataBuf buffer. 
        /// It cannot be NULL. On output, points to the number of bytes written to szDataBuf. The terminating 
        /// null byte is included in the count.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiRecordReadStream(IntPtr hRecord, uint iField, 
            byte[] szDataBuf, ref uint pcbDataBuf);
        /// <summary>
        /// Zeros out all of the data in a record object and resets it to its default null values. 
        /// The number of fields in the record does not change.
        /// </summary>
        /// <param name="hRecord">Handle to a record.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiRecordClearData(IntPtr hRecord);
        /// <summary>
        /// Obtains a database session handle for a new installation session.
        /// </summary>
        /// <param name="hInstall">installation session handle</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr MsiGetActiveDatabase(IntPtr hInstall);
        /// <summary>
        /// Sets a property value for an open installation session.
        /// </summary>
        /// <param name="hInstall">Handle to the installation.</param>
        /// <param name="szName">Name of property to set.</param>
        /// <param name="szValue">Value to set.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiSetPropertyW(IntPtr hInstall, [In] string szName, [In] string szValue);
        /// <summary>
        /// Returns the value of a named property from the internal Property table of the installation.
        /// </summary>
        /// <param name="hInstall">Handle to a Windows Installer installation. Can be null to specify default installation 
        /// when calling from a custom action.</param>
        /// <param name="szName">Name of the property.</param>
        /// <param name="szValueBuf">Pointer to a variable buffer that receives the value. Can be NULL. If the value is NULL then the length of 
        /// the value is stored in a non-NULL pcchValueBuf.</param>
        /// <param name="pcchValueBuf">On input, points to the number of characters in the szValueBuf buffer. On output, points to the number of 
        /// character written to szValueBuf. The terminating null character is included in the count. If*szValueBuf is NULL, then the 
        /// value of pcchValueBuf is the length of the property value. Cannot be NULL.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiGetPropertyW(IntPtr hInstall, [In] string szName, 
            [Out] StringBuilder szValueBuf, ref uint pcchValueBuf);
        /// <summary>
        /// Returns the language of the installation package.
        /// </summary>
        /// <param name="hInstall">Installation handle.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern ushort MsiGetLanguage(IntPtr hInstall);
        /// <summary>
        /// Returns the run or operating mode of the current installation.
        /// </summary>
        /// <param name="hInstall">Installation session handle.</param>
        /// <param name="eRunMode">Can be one of the values from the MSIRUNMODE enumeration type.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int MsiGetMode(IntPtr hInstall, MSIRUNMODE eRunMode);
        /// <summary>
        /// Sets the specified run mode to true or false for an installation running in elevated privileges.
        /// </summary>
        /// <param name="hInstall">Installation session handle.</param>
        /// <param name="eRunMode">Can be one of the values from the MSIRUNMODE enumeration type.</param>
        /// <param name="fState">true to turn the run mode on, or false to turn it off.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiSetMode(IntPtr hInstall, MSIRUNMODE eRunMode, int fState);
        /// <summary>
        /// Formats record fields according to a format string that is set with the MsiRecordSetString function.
        /// </summary>
        /// <remarks> This function formats the fields of an installation message, using the value of 
        /// the first field of hRecord, which contains a format string similar to the one that was set and used by the
        /// MsiRecordFormatString function to format the field of the record in order to create a log string. Use 
        /// MsiRecordSetString to set the first field. Up to 30 additional bound format arguments in fields 2 through 31 
        /// are supported. The user_message_format format string and all other string fields contain fully localized 
        /// strings from the end user. The formatting rules apply to the custom action (CA) message formatting. If a 
        /// NULL hRecord no lookup was performed and the user_message_format string has the prompt in the field.</remarks>
        /// <param name="hInstall">Installation handle.</param>
        /// <param name="hRecord">Handle to the record.</param>
        /// <param name="szResultBuf">Pointer to a buffer for record format results. Cannot be NULL. This defines the source output buffer to hold 
        /// the non-NULL hRecord objects written to disk. If NULL, no lookup was performed and the field of szValueBuf is the target to the record 
        /// is the prompt in the field. Any properties in use are automatically expanded into the result.</param>
        /// <param name="pcchResultBuf">On input, specifies the size of the return buffer. On output, the number of characters in szResultBuf, 
        /// excluding the NULL terminating character.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiFormatRecordW(IntPtr hInstall, IntPtr hRecord, StringBuilder szResultBuf, ref uint pcchResultBuf);
        /// <summary>
        /// Executes an action within an installation.
        /// </summary>
        /// <param name="hInstall">Installation package session handle as was passed to the DLL custom action.</param>
        /// <param name="szAction">Name of an action that the installer knows, or the name of a custom action.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiDoActionW(IntPtr hInstall, [In] string szAction);
        /// <summary>
        /// Executes all actions that occur in a named table.
        /// </summary>
        /// <remarks>This function returns a value indicating whether a named table exists and lists all actions in the sequence that 
        /// will be performed when the function is called. If a negative value is passed for iSequenceMode, the installer starts with 
        /// the sequence number one and continues to -iSequenceMode records.</remarks>
        /// <param name="hInstall">Installation package session handle as was passed to the DLL custom action.</param>
        /// <param name="szTable">Name of the sequence table.</param>
        /// <param name="iSequenceMode">Sequence number to run through. Sequence numbers less that this value are executed if 
        /// they are not suppressed by conditions.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiSequenceW(IntPtr hInstall, [In] string szTable, int iSequenceMode);
        /// <summary>
        /// Processes installation messages including logging inside a Dynamic-Link Library DLL custom action.
        /// </summary>
        /// <param name="hInstall">Installation package session handle. This handle is supplied by the Windows 
        /// Installer when a DLL custom action is called.</param>
        /// <param name="eMessageType">Type of message. The type is found in the low byte of the method Record's 
        /// standard integer field 1. Can be one of the values from the INSTALLMESSAGE enumeration.</param>
        /// <param name="hRecord">Handle to a valid message record.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int MsiProcessMessage(IntPtr hInstall, INSTALLMESSAGE eMessageType, IntPtr hRecord);
        /// <summary>
        /// Evaluates a conditional expression.
        /// </summary>
        /// <param name="hInstall">Package session returned by the MsiOpenPackage function.</param>
        /// <param name="szCondition">Expression to be evaluated.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern MSICONDITION MsiEvaluateConditionW(IntPtr hInstall, [In] string szCondition);
        /// <summary>
        /// Returns the installed and pending future states of a feature.
        /// </summary>
        /// <remarks>The action state of a feature or component is defined as the change in state the feature or component will make when the 
        /// installation is executed. The installed state of a feature or component is defined as the current condition of that component on 
        /// the user's machine prior to any install action. The function can be used to update the feature state to the next logical state with 
        /// respect to the current action state. For example, a state change from advertise to local, local to source, or source to local, 
        /// takes place if the current installed state is not the same as the action state. The MsiGetFeatureState function does not update the 
        /// state of features belonging to qualified components, but it does process the feature state of all included child features.</remarks>
        /// <param name="hInstall">Installation session handle.</param>
        /// <param name="szFeature">Specify a feature string identifier of the feature.</param>
        /// <param name="piInstalled">Pointer to the current installed state for a feature. Must be one of the values from the INSTALLSTATE 
        /// enumeration type.</param>
        /// <param name="piAction">Pointer to the future state for a feature. Must be one of the values from the INSTALLSTATE enumeration type. 
        /// This parameter can be NULL to indicate that only the current installed state is to be returned.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiGetFeatureStateW(IntPtr hInstall, [In] string szFeature, 
            ref INSTALLSTATE piInstalled, ref INSTALLSTATE piAction);
        /// <summary>
        /// Updates the installation database with the desired state for a feature being installed.
        /// </summary>
        /// <param name="hInstall">Installation session handle.</param>
        /// <param name="szFeature">Specify a feature string identifier of the feature.</param>
        /// <param name="iState">Action state of the feature. Must be one of the values from the INSTALLSTATE enumeration type.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiSetFeatureStateW(IntPtr hInstall, [In] string szFeature, 
            INSTALLSTATE iState);
        /// <summary>
        /// Enables you to specify whether the installer shows the user interface for 
        /// individual features during installation.
        /// </summary>
        /// <param name="hInstall">Installation session handle.</param>
        /// <param name="szFeature">Specify a feature string identifier of the feature.</param>
        /// <param name="dwAttributes">Feature attribute. If this parameter is zero, no attributes are 
        /// modified. To switch the attributes you can use the bitwise operations for setting and 
        /// clearing values. Can be one of the values from the MSIFEATUREATTRIBUTES enumeration type; 
        /// see the docs on the advertisefeature and configurefeature elements.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiSetFeatureAttributesW(IntPtr hInstall, [In] string szFeature, uint dwAttributes);
        /// <summary>
        /// Returns the installed and pending future states of a component.
        /// </summary>
        /// <remarks>The action state of a feature or component is defined as the change in state the feature or (component will make when the 
        /// installation is executed. The installed state of a feature or component is defined as the current condition of that component on 
        /// the user's machine prior to any install action. The function can be used to update the feature state to the next logical state 
        /// with respect to the current action state. For example, a state change from advertise to local, local to source, or source to 
        /// local, takes place if the current installed state is not the same as the action state. The MsiGetComponentState function does not 
        /// update the state of features belonging to qualified components, but it does process the feature state of all included child 
        /// features.</remarks>
        /// <param name="hInstall">Installation session handle.</param>
        /// <param name="szComponent">Specify a feature string identifier of the component.</param>
        /// <param name="piInstalled">Pointer to the current installed state for a feature. Must be one of the values from the INSTALLSTATE 
        /// enumeration type.</param>
        /// <param name="piAction">Pointer to the future state for a feature. Must be one of the values from the INSTALLSTATE enumeration type. 
        /// This parameter can be NULL to indicate that only the current installed state is to be returned.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiGetComponentStateW(IntPtr hInstall, [In] string szComponent, 
            ref INSTALLSTATE piInstalled, ref INSTALLSTATE piAction);
        /// <summary>
        /// Updates the installation database with the desired state of the component.
        /// </summary>
        /// <param name="hInstall">Installation session handle.</param>
        /// <param name="szComponent">Specifies a feature string identifier of the component.</param>
        /// <param name="iState">Action state of the component; one of the values from the INSTALLSTATE enumeration type.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiSetComponentStateW(IntPtr hInstall, [In] string szComponent, INSTALLSTATE iState);
        /// <summary>
        /// Returns the cost of installing a single feature (or its children) to a given state.
        /// </summary>
        /// <remarks>The MsiGetFeatureCost function is smart about previous compiles through cache costs on the session, but should 
        /// not be relied on for valid length qualities for future evaluations once a feature is installed. Each terminal feature and child 
        /// is costed only once during a session, regardless of the state selection and sub- tree passed to the cost request. Once 
        /// costed, the result is cached.</remarks>
        /// <param name="hInstall">Installation session handle.</param>
        /// <param name="szFeature">Specifies a single string feature identifier to initialize the compile on, or a NULL (Nothing) string 
        /// to include all features in the package.</param>
        /// <param name="iCostTree">Selects sub-tree is to be included in the evaluation. Specify one of the values from the MSICOSTTREE 
        /// enumeration type.
        /// (i): Includes szFeature and any child features.
        /// (s): Includes szFeature and any terminal features for which szFeature is a parent in the Feature Table.
        /// (a): Includes szFeature and any parent features for which szFeature is a child or other parent in the Feature Table.
        /// (p): Includes any feature for which szFeature is a parent or another feature is an ancestor in the Feature Table.</param>
        /// <param name="iState">Specifies one of the values form the INSTALLSTATE enumeration type.</param>
        /// <param name="piCost">Pointer to an integer that receives the total cost requested.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiGetFeatureCostW(IntPtr hInstall, [In] string szFeature, 
            MSICOSTTREE iCostTree, INSTALLSTATE iState, ref int piCost);
        /// <summary>
        /// Enumerates the disk cost for components.
        /// </summary>
        /// <remarks>The term 'disk cost' is used to represent the size requirements of a component on any local drive. Network drives do not 
        /// contribute directly to disk cost, but are accountable when installing locally from either of those sources. 'Temp' costs are required 
        /// components that only go to the drive with the largest free space, then are removed when the install completes, such as NT caching.</remarks>
        /// <param name="hInstall">Installation session handle.</param>
        /// <param name="szComponent">Specifies the component whose costs are to be enumerated or NULL. If NULL, then this function uses the costs 
        /// of the terminal features of the requested tree of the dwIndex feature. Use NULL to enumerate costs for a feature; this saves you from 
        /// having to enumerate all the components of a feature. The szDriveBuf is filled with volume labels.</param>
        /// <param name="dwIndex">Specifies an index value that represents which drive to enumerate. It is a zero-based index. You must call the 
        /// MsiEnumComponentCosts function with dwIndex = 0 first on a given component and then enumerate sequentially.</param>
        /// <param name="iState">Specifies one of the values from the INSTALLSTATE enumeration type.</param>
        /// <param name="szDriveBuf">Pointer to a variable buffer that receives the disk id. Can be NULL. If the return value indicates success, szDriveBuf 
        /// contains the drive or mount point the component is being calculated for. The counter goes up to the number of drives available.</param>
        /// <param name="pcchDriveBuf">On input, pointers to the variable that specifies the size of the szDriveBuf buffer. On output, points to the length 
        /// of the string copied to szDriveBuf, not including the terminating NULL character. </param>
        /// <param name="piCost">Pointer to the local disk cost of the specified component. The cost for a specified driveindex for the local installation 
        /// costs of a component residing on a given drive. If you call the MsiEnumComponentCosts function when iState specifies INSTALLSTATE_LOCAL, then 
        /// piCost contains stats on local drive cost.</param>
        /// <param name="piTempCost">Pointer to the temporary cost that is required during an installation for the specified component. The cost is for a 
        /// specified driveindex for the temporary additional drive cost of the selected component, and the extra space requirements for the selected component. 
        /// Such components are generally local system self-repair abilities that are needed beyond the final disk cost of the feature to provide requested 
        /// support, which is only occupied while the install is executing. For example, self-repair for a NT feature takes up space in the system repair cache for 
        /// each feature while being extracted, compressed, and encrypted. In addition, these sources remain on the system until uninstalled.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiEnumComponentCostsW(IntPtr hInstall, [In] string szComponent, 
            uint dwIndex, INSTALLSTATE iState, StringBuilder szDriveBuf, ref uint pcchDriveBuf, 
            ref int piCost, ref int piTempCost);
        /// <summary>
        /// Sets the install level.
        /// </summary>
        /// <remarks>The default install level of a package is the InstallLevel property value in the Property Table. If it is not set, MsiSetInstallLevel assigns 
        /// a level to the requested package of 1. This value controls whether features with a non-NULL level attribute are included in the active selection of an 
        /// install. The higher a value you set, the greater number of features you install.</remarks>
        /// <param name="hInstall">Installation session handle.</param>
        /// <param name="iInstallLevel">Specify the install level you want to set. This parameter must be greater than or equal to 0. Th value of the level column of 
        /// the Feature and ModuleSignature tables can be zero.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiSetInstallLevel(IntPtr hInstall, int iInstallLevel);
        /// <summary>
        /// Enumerates all possible states for the specified feature during the install.
        /// </summary>
        /// <param name="hInstall">Installation session handle.</param>
        /// <param name="szFeature">Specify a feature string identifier of the feature. A NULL value specifies all features in a package.</param>
        /// <param name="dwInstallStates">Bitmask of features. The mask will contain a bit bitwise ORed with a (1 << INSTALLSTATE_XXXX), with the 
        /// INSTALLSTATE_ABSENT and INSTALLSTATE_ADVERTISED equal to 1 and 2. The other values are based on this left shift. State indicates whether 
        /// a feature can be installed or is invalid, where the following values are based on whether the current mask value is set to that value.
        /// 
        /// The following table enumerates all possible states for the specified feature during the install. The basis for the return value is that 
        /// the following settings will be masks bitwise ORed with a:
        /// (1 << INSTALLSTATE_ABSENT)
        /// (1 << INSTALLSTATE_ADVERTISED)
        /// (1 << INSTALLSTATE_SOURCE)
        /// (1 << INSTALLSTATE_LOCAL)</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiGetFeatureValidStatesW(IntPtr hInstall, [In] string szFeature, ref uint dwInstallStates);
        /// <summary>
        /// Returns the source path of an existing file under the source list of the patch or product. The path returned is intended to be 
        /// the correct source path to obtain a file. The function makes every effort to to check and see if the file is located in any 
        /// other net or media source for the requested patch or product.
        /// </summary>
        /// <param name="hInstall">Installation session handle.</param>
        /// <param name="szFolder">Specify a folder column string identifier for any folder in the Directory Table.</param>
        /// <param name="szPathBuf">Pointer to a variable buffer that receives the source path. Can be NULL. If the value is NULL then the length of 
        /// the source path is stored in a non-NULL pcchPathBuf.</param>
        /// <param name="pcchPathBuf">On input, points to the number of characters in the szPathBuf buffer. On output, points to the number of 
        /// character written to szPathBuf. The terminating null character is included in the count. If szPathBuf is NULL, then the value of 
        /// pcchPathBuf is the length of the source path, without the NULL character. You must add 1 to count the NULL character.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiGetSourcePathW(IntPtr hInstall, [In] string szFolder,
            [Out] StringBuilder szPathBuf, ref uint pcchPathBuf);
        /// <summary>
        /// Returns the target path for a folder under the target directory of a package or patch installation. This function uses a file in 
        /// the Media Table with the lowest sequence containing files in the target folder path requested to find a sourcefile to compare 
        /// against for reinstalls. The MsiGetTargetPath function searches for the full path of an existing directory on the user's machine 
        /// where files may be installed. The Windows Installer normalizes all paths to a format where the path name always has a trailing 
        /// path separator (slash). If the path has no trailing slash, the installer assumes that the last part of the path is a file name.
        /// 
        /// Custom actions and dialog boxes can use MsiGetTargetPath when they need to know a full absolute target directory.</summary>
        /// <param name="hInstall">Installation session handle.</param>
        /// <param name="szFolder">Specify a folder column string identifier for any folder in the Directory Table.</param>
        /// <param name="szPathBuf">Pointer to a variable buffer that receives the target path. Can be NULL. If the value is NULL then the length of 
        /// the target path is stored in a non-NULL pcchPathBuf.</param>
        /// <param name="pcchPathBuf">On input, points to the number of characters in the szPathBuf buffer. On output, points to the number of 
        /// character written to szPathBuf. The terminating null character is included in the count. If szPathBuf is NULL, then the value of 
        /// pcchPathBuf is the length of the target path, without the NULL character. You must add 1 to count the NULL character.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiGetTargetPathW(IntPtr hInstall, [In] string szFolder, [Out] StringBuilder szPathBuf, ref uint pcchPathBuf);
        /// <summary>
        /// Sets the target path for a folder in the Directory table. Each time you use a specified named property for a target this value is 
        /// remembered for all future sequences using the MsiDoAction or the MsiSequence function. If using this function, you must always 
        /// call it with the same paths in the same order to have your sequence installed under the same target set. If you call 
        /// MsiSetTargetPath with an empty value (0 or ""), the target path is cleared back to an empty string.
        /// </summary>
        /// <param name="hInstall">Installation session handle.</param>
        /// <param name="szFolder">Specify a directory column string identifier for any property in the Directory Table.</param>
        /// <param name="szFolderPath">Specify a value to set as the new target path for szFolder. Resolved paths are only identified as valid directories 
        /// such as short/long directory names. Can be null.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiSetTargetPathW(IntPtr hInstall, [In] string szFolder, [In] string szFolderPath);
        /// <summary>
        /// Verifies that the installer can install the requested costing selection to the target directory locale based on space requirements.
        /// </summary>
        /// <remarks>The MsiVerifyDiskSpace function checks the temporary column of the Component Table for unique components using the 
        /// package GUID as an attribute, and adds this to the total disk requirements. Then requested costing information is taken into 
        /// account locally to verify that the target disk space meets minimum requirement in bytes. The requested install state is taken 
        /// into account also, so temporary spaces if running local in NT from a network would count against the locale space limitation. 
        /// The temporary column is an MSI value in the Component Table used to determine unique keypath components (such as NT caching), 
        /// and multiple calls to the MsiVerifyDiskSpace function give the same results.</remarks>
        /// <param name="hInstall">Installation session handle.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiVerifyDiskSpace(IntPtr hInstall);
        /// <summary>
        /// Creates a preview object to facilitate UI preview of a database.
        /// </summary>
        /// <param name="hDatabase">Database handle.</param>
        /// <param name="phPreview">Pointer to a variable that receives the preview handle. The caller is responsible for releasing the 
        /// preview handle by calling the MsiCloseHandle function.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiEnableUIPreview(IntPtr hDatabase, ref IntPtr phPreview);
        /// <summary>
        /// Previews any valid dialog box from a database that has been previously opened with the MsiOpenDatabase function.
        /// </summary>
        /// <param name="hPreview">Preview handle.</param>
        /// <param name="szDialogName">Name of the dialog box to show.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiPreviewDialogW(IntPtr hPreview, [In] string szDialogName);
        /// <summary>
        /// Previews a billboard of a dialog box from a database that has been previously opened with the MsiOpenDatabase function.
        /// </summary>
        /// <param name="hPreview">Preview handle.</param>
        /// <param name="szControlName">Name of the control to show containing the billboards.</param>
        /// <param name="szBillboard">The billboard to show.</param>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern uint MsiPreviewBillboardW(IntPtr hPreview, [In] string szControlName, [In] string szBillboard);
        /// <summary>
        /// Obtains an error record completion for an install that has already occurred.
        /// </summary>
        /// <remarks>The MsiGetLastErrorRecord function returns an error record hRecord handle from the last completed installation. Call the MsiRecordGetString 
        /// function to retrieve specific fields from the database or record. When the record handle hRecord is no longer needed by the application, call the 
        /// MsiCloseHandle function to close the object and release the handle. If no errors occurred during the last installation, the function returns a null hRecord 
        /// handle.</remarks>
        [DllImport("msi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr MsiGetLastErrorRecord();
    }
}
