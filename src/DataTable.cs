/*
 * Holds tabular data in memory: an ordered list of column names, plus rows stored as dictionaries
 * keyed by those names and filled by position from value arrays.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataRow : Dictionary<string, object> {
	public object this[string column] {
		// An absent column reads as null instead of throwing.
		get {
			if (ContainsKey(column)) {
				return base[column];
			}
			return null;
		}
		set {
			if (ContainsKey(column)) {
				base[column] = value;
			}
			else {
				Add(column, value);
			}
		}
	}
}

public class DataTable {
	public DataTable() {
		Columns = new List<string>();
		Rows = new List<DataRow>();
	}
	
	public List<string> Columns { get; set; }
	public List<DataRow> Rows { get; set; }
	
	public DataRow this[int row] {
		get {
			return Rows[row];
		}
	}
	
	public void AddRow(object[] values) {
		// Values pair with columns by index, so a count mismatch is rejected before any row
		// exists.
		if (values.Length != Columns.Count) {
			throw new System.IndexOutOfRangeException("The number of values in the row must match the number of column");
		}
		
		DataRow row = new DataRow();
		for (int i = 0; i < values.Length; i++) {
			row[Columns[i]] = values[i];
		}
		Rows.Add(row);
	}
}
