// The project's SQLite access class (DbData and DbUtil query through it), over Microsoft.Data.Sqlite.
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// The database file is kept in persistentDataPath, copied there from StreamingAssets the first
/// time, so that the game can write to it. Each value comes back by its storage class: INTEGER as
/// int, REAL as double, TEXT as string, BLOB as byte[], NULL as null.
/// </summary>
public class SqliteDatabase
{
    private string connectionString;

    public SqliteDatabase(string dbFileName)
    {
        string path = Path.Combine(Application.persistentDataPath, dbFileName);
        if (!File.Exists(path))
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.Copy(Path.Combine(Application.streamingAssetsPath, dbFileName), path);
        }
        // No pooling, so the file is not held open after each call.
        connectionString = new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString();
    }

    public DataTable ExecuteQuery(string sql)
    {
        DataTable table = new DataTable();
        try
        {
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = sql;
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        table.Columns.Add(reader.GetName(i));
                    }
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            object value = reader.GetValue(i);
                            if (value is long)
                            {
                                value = (int)(long)value;
                            }
                            else if (value is System.DBNull)
                            {
                                value = null;
                            }
                            values[i] = value;
                        }
                        table.AddRow(values);
                    }
                }
            }
        }
        catch (Microsoft.Data.Sqlite.SqliteException e)
        {
            throw new SqliteException(e.Message);
        }
        return table;
    }

    public void ExecuteNonQuery(string sql)
    {
        try
        {
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }
        catch (Microsoft.Data.Sqlite.SqliteException e)
        {
            throw new SqliteException(e.Message);
        }
    }
}
