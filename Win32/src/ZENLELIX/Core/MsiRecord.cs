using System;
using System.Collections;
using System.Collections.Generic;

namespace ZENLELIX.Core
{
	/// <summary>
	/// One row of an MsiQuery: its values by column name, kept in the order of the query's columns.
	/// </summary>
	public class MsiRecord
	{
		/// <summary>
		/// The record that NextRecord returns when no more rows exist. It is compared by reference.
		/// </summary>
		public static readonly MsiRecord EmptyRecord = new MsiRecord( null, new MsiColumnInfoMap() );

		/// <summary>
		/// A record with no values yet.
		/// </summary>
		/// <param name="firstColumnName">the name of the query's first column</param>
		/// <param name="columns">the query's columns; the record keeps their order as it is now</param>
		public MsiRecord( string firstColumnName, MsiColumnInfoMap columns )
		{
			_FirstColumnName = firstColumnName;
			_Columns = new List<MsiColumnInfo>( columns.Values );
		}

		public string FirstColumnName { get { return _FirstColumnName; } }

		/// <summary>
		/// The value of the named column.
		/// </summary>
		public string this[ string columnName ]
		{
			get { return _Values[ columnName ]; }
			set { _Values[ columnName ] = value; }
		}

		/// <summary>
		/// The values in column order; a column that was not set is null.
		/// </summary>
		public string[] Values
		{
			get
			{
				string[] values = new string[ _Columns.Count ];
				for ( int i = 0; i < values.Length; i++ )
					_Values.TryGetValue( _Columns[i].Name, out values[i] );
				return values;
			}
		}

		private string _FirstColumnName;
		private List<MsiColumnInfo> _Columns;
		private Dictionary<string, string> _Values = new Dictionary<string, string>();
	}

	/// <summary>
	/// The rows of an MsiQuery, fetched from its view as they are enumerated.
	/// </summary>
	public class MsiResults : IEnumerable<MsiRecord>
	{
		public MsiResults( MsiQuery query )
		{
			_Query = query;
		}

		public IEnumerator<MsiRecord> GetEnumerator()
		{
			return new MsiQueryResultsEnumerator( _Query );
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private MsiQuery _Query;
	}

	/// <summary>
	/// One column of a view: its zero-based index, its name and its MSI column type (such as "s72").
	/// </summary>
	public class MsiColumnInfo
	{
		public MsiColumnInfo( int index, string name, string type )
		{
			_Index = index;
			_Name = name;
			_Type = type;
		}

		public int Index { get { return _Index; } }
		public string Name { get { return _Name; } }
		public string Type { get { return _Type; } }

		private int _Index;
		private string _Name;
		private string _Type;
	}

	/// <summary>
	/// The columns of a view by zero-based index; Values come in index order.
	/// </summary>
	public class MsiColumnInfoMap : SortedDictionary<int, MsiColumnInfo>
	{
	}

	/// <summary>
	/// The zero-based index of each column of a view by its name.
	/// </summary>
	public class MsiColumnIndexByName : Dictionary<string, int>
	{
	}
}
