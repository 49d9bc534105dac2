/*
 * Runs MySQL stored procedures with parameters taken from a Hashtable, each call opening and
 * disposing its own connection built from the "smile" connection string. The public methods share
 * one helper and differ only in how the command is executed and its result read.
 */
using MySqlConnector;
using System;
using System.Collections;
using System.Configuration;
using System.Data;

namespace MFin.DataAccessLayer
{
    public class GeneralDAL
    {
        public void Insert(string spName, Hashtable ht, ref int id)
        {
            // The first column of the first row becomes the id; a null result converts to 0.
            id = Convert.ToInt32(Exec(spName, ht, command => command.ExecuteScalar()));
        }

        public DataRow GetRow(string spName, Hashtable ht)
        {
            var table = new DataTable();
            Exec(spName, ht, command => new MySqlDataAdapter(command).Fill(table));
            // Returns null when the procedure yields no rows.
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        public void ExecRawSP(string spName, Hashtable ht)
        {
            Exec(spName, ht, command => command.ExecuteNonQuery());
        }

        object Exec(string spName, Hashtable ht, Func<MySqlCommand, object> run)
        {
            using (var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["smile"].ConnectionString))
            using (var command = new MySqlCommand(spName, connection) { CommandType = CommandType.StoredProcedure })
            {
                connection.Open();
                foreach (DictionaryEntry entry in ht)
                {
                    // Keys must be strings, or the cast throws; they are used as parameter names
                    // unchanged.
                    command.Parameters.AddWithValue((string)entry.Key, entry.Value);
                }
                return run(command);
            }
        }
    }
}
