/*
 * Parses an XML document into a list of tables, each a name with its columns in document order.
 * Each column carries a caption, a type, and primary-key and nullable flags. A parallel array of
 * table names is also built. The first "Tables" element must contain table elements with a name
 * attribute, and each column element needs name and type attributes, with its inner text used as
 * the caption.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

/// <summary>
/// DBテーブル定義に関するScript
/// 
///XMLに定義されているテーブルを読み込む.
/// </summary>
public class TableDefinition : MonoBehaviour
{
	// コンストラクタ.
	public TableDefinition()
	{
		// Filled here so TableList is non-null even before LoadXml runs.
		TableList = new List<Table>();
	}

	public List<Table> TableList { get; set; }
	/// <summary>
	/// Built at the end of LoadXml, in the same order as TableList.
	/// </summary>
	public string[] TableNames { get; set; }

	public enum ColumnType : int
	{
		intValue = 1,
		realValue = 2,
		textValue = 3,
		multiTextValue = 4
	}

	public void LoadXml(XmlDocument xmlDoc)
	{
		// 再初期化する.
		TableList = new List<Table>();

		// 処理開始.
		var tables = xmlDoc.GetElementsByTagName("Tables")[0];
		// The foreach casts every child node to XmlElement, so the children must all be elements.
		foreach (XmlElement element in tables.ChildNodes)
		{
			// table情報.
			Table table = new Table();
			table.Name = element.Attributes["name"].Value;
			foreach (XmlElement childElement in element.ChildNodes)
			{

				Column col = new Column();
				col.Name = childElement.Attributes["name"].Value;
				col.Caption = childElement.InnerText;
				// Only the exact value "yes" sets the flag; a missing attribute or any other value
				// gives false.
				if (childElement.Attributes["pk"] != null && "yes".Equals(childElement.Attributes["pk"].Value))
				{
					col.PrimaryKey = true;
				}
				else
				{
					col.PrimaryKey = false;
				}

				if (childElement.Attributes["nullable"] != null && "yes".Equals(childElement.Attributes["nullable"].Value))
				{
					col.Nullable = true;
				}
				else
				{
					col.Nullable = false;
				}

				// The type attribute is required. "text" with multi="yes" becomes multiTextValue,
				// and unknown types fall back to intValue; for example, type="real" gives
				// realValue and type="date" gives intValue.
				switch (childElement.Attributes["type"].Value)
				{
					case "int":
						col.DataType = ColumnType.intValue;
						break;
					case "real":
						col.DataType = ColumnType.realValue;
						break;
					case "text":
						if (childElement.Attributes["multi"] != null && "yes".Equals(childElement.Attributes["multi"].Value))
						{
							col.DataType = ColumnType.multiTextValue;
						}
						else
						{
							col.DataType = ColumnType.textValue;
						}
						break;
					default:
						col.DataType = ColumnType.intValue;
						break;
				}

				// カラム情報を追加する.
				table.ColumnList.Add(col);
			}
			// テーブル情報を追加する.
			TableList.Add(table);
		}

		// テーブルマスタ情報.
		TableNames = new string[TableList.Count];
		for (int i = 0; i < TableList.Count; i++)
		{
			TableNames[i] = TableList[i].Name;
		}
	}

	/// <summary>
	/// A named table whose columns keep their XML order, which sets the order of the input areas.
	/// </summary>
	public class Table
	{
		public Table()
		{
			ColumnList = new List<Column>();
		}
		public string Name { get; set; }
		public List<Column> ColumnList { get; set; }
	}

	/// <summary>
	/// One column's definition as read from the XML.
	/// </summary>
	public class Column
	{
		public Column()
		{
		}
		public string Name { get; set; }
		public string Caption { get; set; }
		public ColumnType DataType { get; set; }
		public bool PrimaryKey { get; set; }
		public bool Nullable { get; set; }
	}
}
