/*
 * Exception that carries only a message, passed to System.Exception.
 */
using System;

public class SqliteException : System.Exception {
	public SqliteException(string message)
		: base (message) {
	}
}
