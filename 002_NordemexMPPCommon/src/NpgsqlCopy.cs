// Stand-in: the NpgsqlCopyIn/NpgsqlCopyOut classes of Npgsql 2.x, which later Npgsql versions dropped,
// written over Npgsql's text COPY (BeginTextImport/BeginTextExport). CopyStream is the raw stream under
// their writer/reader, so it carries the COPY data bytes unchanged both ways.
using System.IO;

namespace Npgsql
{
	public abstract class NpgsqlCopyBase
	{
		protected readonly NpgsqlCommand command;
		protected readonly NpgsqlConnection connection;
		protected System.IDisposable copy;
		protected NpgsqlRawCopyStream stream;

		protected NpgsqlCopyBase(NpgsqlCommand command, NpgsqlConnection connection)
		{
			this.command = command;
			this.connection = connection ?? command.Connection;
		}

		/// <summary>The open COPY data stream; null before Start and after End.</summary>
		public Stream CopyStream { get { return stream; } }

		public void Start()
		{
			if (connection.State != System.Data.ConnectionState.Open)
				connection.Open();
			if (this is NpgsqlCopyOut)
			{
				var reader = connection.BeginTextExport(command.CommandText);
				copy = reader;
				stream = (NpgsqlRawCopyStream)((StreamReader)reader).BaseStream;
			}
			else
			{
				var writer = connection.BeginTextImport(command.CommandText);
				copy = writer;
				stream = (NpgsqlRawCopyStream)((StreamWriter)writer).BaseStream;
			}
		}

		/// <summary>Finishes the COPY: the server then reports any error in the sent data.</summary>
		public void End()
		{
			System.IDisposable c = copy;
			copy = null;
			stream = null;
			if (c != null)
				c.Dispose();
		}

		/// <summary>Aborts the COPY; nothing sent so far is kept.</summary>
		public void Cancel(string message)
		{
			System.IDisposable c = copy;
			NpgsqlRawCopyStream s = stream;
			copy = null;
			stream = null;
			if (c != null)
			{
				try { s.Cancel(); }
				finally { c.Dispose(); }
			}
		}
	}

	/// <summary>COPY ... FROM STDIN: the caller writes the data to CopyStream.</summary>
	public class NpgsqlCopyIn : NpgsqlCopyBase
	{
		public NpgsqlCopyIn(NpgsqlCommand command, NpgsqlConnection connection) : base(command, connection) { }
	}

	/// <summary>COPY ... TO STDOUT: the caller reads the data from CopyStream.</summary>
	public class NpgsqlCopyOut : NpgsqlCopyBase
	{
		public NpgsqlCopyOut(NpgsqlCommand command, NpgsqlConnection connection) : base(command, connection) { }

		/// <summary>The next row of the COPY data (the server sends one row a message), or null at its end.</summary>
		public byte[] Read
		{
			get
			{
				byte[] buf = new byte[65536];
				int n = stream.Read(buf, 0, buf.Length);
				if (n == 0)
					return null;
				System.Array.Resize(ref buf, n);
				return buf;
			}
		}
	}
}
