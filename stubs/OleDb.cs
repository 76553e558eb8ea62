// Stand-in for the OLE DB provider, which Mono lacks: only the members the forms call, handing on
// to SQLite through Mono.Data.Sqlite. As with OLE DB, parameters are bound by position, in the
// order they are added; their names serve only to look them up again.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public enum OleDbType
	{
		Boolean,
		Numeric,
		VarChar
	}

	public sealed class OleDbConnection : IDisposable
	{
		internal readonly SqliteConnection Connection;

		// As with OLE DB, closing the connection also closes the commands and readers opened on it.
		internal readonly List<IDisposable> Opened = new List<IDisposable>();

		public OleDbConnection(string connectionString)
		{
			Connection = new SqliteConnection(connectionString);
		}

		public void Open()
		{
			Connection.Open();
		}

		public void Close()
		{
			for (int i = Opened.Count - 1; i >= 0; i--)
			{
				Opened[i].Dispose();
			}
			Opened.Clear();
			Connection.Close();
		}

		public void Dispose()
		{
			Close();
			Connection.Dispose();
		}
	}

	public sealed class OleDbParameter
	{
		public string ParameterName { get; set; }

		public object Value { get; set; }
	}

	public sealed class OleDbParameterCollection
	{
		internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

		public OleDbParameter this[string name]
		{
			// A name that was never added gives null in this stub, unlike
			// OleDbParameterCollection, which throws IndexOutOfRangeException.
			get { return Items.Find(p => p.ParameterName == name); }
		}

		/// <summary>
		/// The type is dropped in this stub and SQLite gets only the value, unlike OLE DB, which
		/// binds the value with the given type; the overload below also ignores the size.
		/// </summary>
		public OleDbParameter Add(string name, OleDbType type)
		{
			OleDbParameter parameter = new OleDbParameter { ParameterName = name };
			Items.Add(parameter);
			return parameter;
		}

		public OleDbParameter Add(string name, OleDbType type, int size)
		{
			return Add(name, type);
		}

		public OleDbParameter AddWithValue(string name, object value)
		{
			OleDbParameter parameter = Add(name, OleDbType.VarChar);
			parameter.Value = value;
			return parameter;
		}
	}

	public sealed class OleDbCommand
	{
		private readonly OleDbConnection connection;

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			CommandText = commandText;
			this.connection = connection;
			Parameters = new OleDbParameterCollection();
		}

		public string CommandText { get; set; }

		public OleDbParameterCollection Parameters { get; private set; }

		public int ExecuteNonQuery()
		{
			return ToSqlite().ExecuteNonQuery();
		}

		public OleDbDataReader ExecuteReader()
		{
			SqliteDataReader reader = ToSqlite().ExecuteReader();
			connection.Opened.Add(reader);
			return new OleDbDataReader(reader);
		}

		internal SqliteCommand ToSqlite()
		{
			SqliteCommand command = new SqliteCommand(CommandText, connection.Connection);
			connection.Opened.Add(command);
			foreach (OleDbParameter parameter in Parameters.Items)
			{
				command.Parameters.Add(new SqliteParameter { Value = parameter.Value });
			}
			return command;
		}
	}

	public sealed class OleDbDataReader
	{
		private readonly SqliteDataReader reader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public object this[string name]
		{
			get { return reader[name]; }
		}

		public bool Read()
		{
			return reader.Read();
		}
	}

	public sealed class OleDbDataAdapter
	{
		public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
		{
			SelectCommand = new OleDbCommand(selectCommandText, connection);
		}

		public OleDbCommand SelectCommand { get; private set; }

		public int Fill(DataTable dataTable)
		{
			return new SqliteDataAdapter(SelectCommand.ToSqlite()).Fill(dataTable);
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			return new SqliteDataAdapter(SelectCommand.ToSqlite()).Fill(dataSet, srcTable);
		}
	}
}
