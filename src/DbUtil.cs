/*
 * Turns a column list into SQL text and runs it through SqliteDatabase. SelectByKeys reads one
 * matching row into a map from column name to value, and Update rewrites the non-key columns of a
 * row. Both append getCondition, which builds the WHERE clause from the PrimaryKey columns, so the
 * dictionary passed in must hold a value for each key column.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public static class DbUtil
{
    /// <summary>
    /// 指定したデータのみ返す
    /// </summary>
    /// <param name="dbFileName">DBファイル名</param>
    /// <param name="tableName">テーブル名</param>
    /// <param name="columnList">カラムリスト</param>
    /// <param name="keys">条件</param>
    /// <returns>
    /// key: テーブル列名, value: 抽出データ
    /// </returns>
    public static Dictionary<string, System.Object> SelectByKeys(string dbFileName, string tableName, List<TableDefinition.Column> columnList, Dictionary<string, string> keys)
    {
        // Stays empty when no row matches, so the caller gets an empty map instead of an
        // exception.
        Dictionary<string, object> reMap = new Dictionary<string, object>();

        try
        {
            var db = new SqliteDatabase(dbFileName);

            var sqlSb = new StringBuilder();
            sqlSb.Append("SELECT * FROM ").Append(tableName);

            // 条件
            sqlSb.Append(getCondition(columnList, keys));

            // データを取得
            var dataTable = db.ExecuteQuery(sqlSb.ToString());

            // Only the first row is read; any further rows the condition matches are ignored.
            if (0 != dataTable.Rows.Count)
            {
                // Keys come from columnList, not from the result columns. A column whose DataType
                // falls to default is not added, and a duplicate column name makes Add throw.
                foreach (var column in columnList)
                {
                    // null可能でDBに値がnullの場合
                    if (column.Nullable && null == dataTable.Rows[0][column.Name])
                    {
                        reMap.Add(column.Name, null);
                        continue;
                    }

                    // 多言語と多言語(複数行テキスト)はnull判定のために明示的にString型へ変換
                    switch (column.DataType)
                    {
                        // The direct casts unbox the stored object, so the value must already be
                        // boxed as exactly int, double or string, or the cast throws.
                        case TableDefinition.ColumnType.intValue:
                            reMap.Add(column.Name, (int)dataTable.Rows[0][column.Name]);
                            break;
                        case TableDefinition.ColumnType.realValue:
                            reMap.Add(column.Name, (double)dataTable.Rows[0][column.Name]);
                            break;
                        case TableDefinition.ColumnType.textValue:
                        case TableDefinition.ColumnType.multiTextValue:
                            reMap.Add(column.Name, (string)dataTable.Rows[0][column.Name]);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        catch (Exception e)
        {
            // エラーは上位で処理
            throw e;
        }

        return reMap;
    }

    /// <summary>
    /// Update文を発行する
    /// </summary>
    /// <param name="dbFileName">DBファイル名</param>
    /// <param name="tableName">テーブル名</param>
    /// <param name="columnList">カラムリスト</param>
    /// <param name="data">更新データ</param>
    public static void Update(string dbFileName, string tableName, List<TableDefinition.Column> columnList, Dictionary<string, string> data)
    {
        // Builds the SET list from the non-key columns, then appends the key WHERE clause. For
        // example, id (key, int) and name (text) with data {id:"3", name:"it's"} give UPDATE t SET
        // name='it''s' WHERE id=3.
        StringBuilder sql = new StringBuilder();

        sql.Append("UPDATE ").Append(tableName).Append(" SET ");

        bool isFirstColumn = true;

        foreach (var column in columnList)
        {
            // プライマリーキーでない場合
            if (!column.PrimaryKey)
            {
                if (isFirstColumn)
                {
                    isFirstColumn = false;
                }
                else
                {
                    sql.Append(",");
                }

                // Nullable扱いで、文字列がnullか空文字の場合
                if (column.Nullable && (string.IsNullOrEmpty(data[column.Name]))) 
                {
                    sql.Append(column.Name).Append("=NULL");
                }
                else
                {
                    switch (column.DataType)
                    {
                        case TableDefinition.ColumnType.textValue:
                        case TableDefinition.ColumnType.multiTextValue:
                            sql.Append(column.Name).Append("='").Append(data[column.Name].Replace("'", "''")).Append("'");
                            break;
                        default:
                            // Non-text values are inserted unquoted, so the string must already be
                            // valid SQL for its type, such as "12" or "0.5".
                            sql.Append(column.Name).Append("=").Append(data[column.Name]);
                            break;
                    }
                }
            }
        }
        // Key columns are left out of SET and used only here; when no column is a key this appends
        // nothing, so the statement has no WHERE clause.
        sql.Append(getCondition(columnList, data));

        var db = new SqliteDatabase(dbFileName);
        db.ExecuteNonQuery(sql.ToString());
    }

    /// <summary>
    /// WHERE句を作る
    /// </summary>
    /// <param name="columnList">カラムの情報を持つリスト</param>
    /// <param name="keys">条件の値を持つDictionary</param>
    /// <returns></returns>
    private static string getCondition(List<TableDefinition.Column> columnList, Dictionary<string, string> keys)
    {
        // Returns "" when no column is a primary key, otherwise " WHERE k1=v1 AND k2=v2" in
        // columnList order; the leading space lets it follow the table name or the SET list
        // directly.
        StringBuilder sb = new StringBuilder();
        bool isFirstKey = true;

        foreach (var column in columnList)
        {
            if (column.PrimaryKey)
            {
                // WHERE文の中身が存在しているか
                if(isFirstKey)
                {
                    sb.Append(" WHERE ").Append(column.Name).Append("=");
                    isFirstKey = false;
                }
                else
                {
                    sb.Append(" AND ").Append(column.Name).Append("=");
                }

                switch (column.DataType)
                {
                    case TableDefinition.ColumnType.textValue:
                    case TableDefinition.ColumnType.multiTextValue:
                        string keyValue = keys[column.Name];
                        // A null text key appends nothing between the quotes, giving '' (an empty
                        // string) rather than NULL.
                        sb.Append("'").Append(keyValue == null ? null : keyValue.Replace("'", "''")).Append("'");
                        break;
                    default:
                        sb.Append(keys[column.Name]);
                        break;
                }
            }
        }

        return sb.ToString();
    }


}
