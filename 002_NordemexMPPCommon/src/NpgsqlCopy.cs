// Stand-in: the NpgsqlCopyIn/NpgsqlCopyOut classes of Npgsql 2.x, which later Npgsql versions dropped,
// written over Npgsql 4.1's raw COPY stream. CopyStream carries the COPY data bytes unchanged both ways.
using System.IO;

namespace Npgsql
{
	public abstract class NpgsqlCopyBase
	{
		protected readonly NpgsqlCommand command;
		protected readonly NpgsqlConnection connection;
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
			stream = connection.BeginRawBinaryCopy(command.CommandText);
		}

		/// <summary>Finishes the COPY: the server then reports any error in the sent data.</summary>
		public void End()
		{
			NpgsqlRawCopyStream s = stream;
			stream = null;
			if (s != null)
				s.Dispose();
		}

		/// <summary>Aborts the COPY; nothing sent so far is kept.</summary>
		public void Cancel(string message)
		{
			NpgsqlRawCopyStream s = stream;
			stream = null;
			if (s != null)
			{
				try { s.Cancel(); }
				finally { s.Dispose(); }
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
	}
}
