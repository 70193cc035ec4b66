/*
 * Keeps a case-insensitive set of names already handed out in one scope and turns arbitrary text
 * into SQL identifiers that are unique within it. Add cleans a name with ToVarName, makes it
 * unique with ToUniqueName and records it, so the Add calls of one instance never return two names
 * that differ only in letter case. Names that are reserved words, held in the static sqlKeywords
 * table, get a trailing underscore, and Contains reports keywords as taken even though they are
 * never stored. ToShortName builds compact initial-letter names with the same keyword rule.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace OBSAVEL.Reporting.Design {
	[Serializable]
	class QueryNamespace {

		/// <summary>
		/// Keys are the issued names, compared without regard to case; each value is true and is
		/// not read.
		/// </summary>
		private Hashtable names = new Hashtable(StringComparer.OrdinalIgnoreCase);

		public string Add(string name) {
			// Cleaning comes before the uniqueness check, so inputs that differ only in removed
			// characters, like Total Sum and TotalSum, still get distinct names, TotalSum and
			// TotalSum1.
			string uniqueName = ToUniqueName(ToVarName(name));
			// Hashtable.Add throws on a duplicate key, which ToUniqueName rules out by returning
			// only a name not yet stored.
			names.Add(uniqueName, true);
			return uniqueName;
		}

		public bool Contains(string name) {
			// A keyword counts as taken even though it is never stored, so callers can test a
			// candidate against both sets at once.
			return sqlKeywords.Contains(name) || names.Contains(name);
		}

		public string ToUniqueName(string name) {
			string resultName = name;
			// Example: SELECT becomes SELECT_, since the keyword lookup ignores case.
			if (sqlKeywords.Contains(name)) resultName = name + "_";
			// Numbering starts from the original name, not the underscored one; e.g. with "cust"
			// and "cust1" taken, "cust" becomes "cust2", and with "order_" taken "order" becomes "order1".
			if (names.Contains(resultName)) {
				int i = 1;
				do {
					resultName = name + i;
					i++;
				} while (names.Contains(resultName));
			}
			return resultName;
		}

		public string[] GetNames() {
			// The order of the returned names follows the Hashtable, not the order they were
			// added.
			string[] keys = new string[names.Count];
			names.Keys.CopyTo(keys, 0);
			return keys;
		}

		public static string ToShortName(string longerName) {
			if (longerName.Length == 0) throw new ArgumentException("longerName must contain some characters", "longerName");
			string shortName = "";
			for (int i = 0; i < longerName.Length; i++) {
				char c = longerName[i];
				// Keeps the first character and every capital, all lowered; e.g. CustomerName
				// gives cn, and OrderNumber gives on, which is a keyword and so becomes on_.
				if (Char.IsUpper(c) || i == 0) shortName += Char.ToLower(c);
			}
			if (sqlKeywords.Contains(shortName)) shortName += "_";
			return shortName;
		}

		public static string ToVarName(string name) {
			// Removes every character outside ASCII letters, digits and underscore, e.g. Total Sum
			// (%) becomes TotalSum.
			Regex regex = new Regex(@"[^a-zA-Z0-9_]");
			name = regex.Replace(name, "");
			// A name left empty or starting with a digit or underscore gets a leading a, e.g.
			// 2ndQuarter becomes a2ndQuarter and an empty result becomes a.
			if (name.Length == 0 || !Char.IsLetter(name[0])) name = "a" + name;
			// Caps length at 128, the SQL Server identifier limit, by replacing the tail with the
			// hash text; e.g. a 200-character name keeps its first 118 characters plus a
			// 10-character hash, taken unsigned so that it adds no "-".
			if (name.Length > 128) {
				string hashStr = ((uint)name.GetHashCode()).ToString();
				name = name.Substring(0, 128 - hashStr.Length) + hashStr;
			}
			return name;
		}

		/// <summary>
		/// Reserved words that get an underscore when used as names; filled once by the static
		/// constructor and shared by all instances.
		/// </summary>
		private static Hashtable sqlKeywords;
		static QueryNamespace() {
			// Case-insensitive like names, so Order and ORDER both match order.
			sqlKeywords = new Hashtable(StringComparer.OrdinalIgnoreCase);
			sqlKeywords.Add("add", true);
			sqlKeywords.Add("all", true);
			sqlKeywords.Add("alter", true);
			sqlKeywords.Add("and", true);
			sqlKeywords.Add("any", true);
			sqlKeywords.Add("as", true);
			sqlKeywords.Add("asc", true);
			sqlKeywords.Add("authorization", true);
			sqlKeywords.Add("backup", true);
			sqlKeywords.Add("begin", true);
			sqlKeywords.Add("between", true);
			sqlKeywords.Add("break", true);
			sqlKeywords.Add("browse", true);
			sqlKeywords.Add("bulk", true);
			sqlKeywords.Add("by", true);
			sqlKeywords.Add("cascade", true);
			sqlKeywords.Add("case", true);
			sqlKeywords.Add("check", true);
			sqlKeywords.Add("checkpoint", true);
			sqlKeywords.Add("close", true);
			sqlKeywords.Add("clustered", true);
			sqlKeywords.Add("coalesce", true);
			sqlKeywords.Add("collate", true);
			sqlKeywords.Add("column", true);
			sqlKeywords.Add("commit", true);
			sqlKeywords.Add("compute", true);
			sqlKeywords.Add("constraint", true);
			sqlKeywords.Add("contains", true);
			sqlKeywords.Add("containstable", true);
			sqlKeywords.Add("continue", true);
			sqlKeywords.Add("convert", true);
			sqlKeywords.Add("create", true);
			sqlKeywords.Add("cross", true);
			sqlKeywords.Add("current", true);
			sqlKeywords.Add("current_date", true);
			sqlKeywords.Add("current_time", true);
			sqlKeywords.Add("current_timestamp", true);
			sqlKeywords.Add("current_user", true);
			sqlKeywords.Add("cursor", true);
			sqlKeywords.Add("database", true);
			sqlKeywords.Add("dbcc", true);
			sqlKeywords.Add("deallocate", true);
			sqlKeywords.Add("declare", true);
			sqlKeywords.Add("default", true);
			sqlKeywords.Add("delete", true);
			sqlKeywords.Add("deny", true);
			sqlKeywords.Add("desc", true);
			sqlKeywords.Add("disk", true);
			sqlKeywords.Add("distinct", true);
			sqlKeywords.Add("distributed", true);
			sqlKeywords.Add("double", true);
			sqlKeywords.Add("drop", true);
			sqlKeywords.Add("dummy", true);
			sqlKeywords.Add("dump", true);
			sqlKeywords.Add("else", true);
			sqlKeywords.Add("end", true);
			sqlKeywords.Add("errlvl", true);
			sqlKeywords.Add("escape", true);
			sqlKeywords.Add("except", true);
			sqlKeywords.Add("exec", true);
			sqlKeywords.Add("execute", true);
			sqlKeywords.Add("exists", true);
			sqlKeywords.Add("exit", true);
			sqlKeywords.Add("fetch", true);
			sqlKeywords.Add("file", true);
			sqlKeywords.Add("fillfactor", true);
			sqlKeywords.Add("for", true);
			sqlKeywords.Add("foreign", true);
			sqlKeywords.Add("freetext", true);
			sqlKeywords.Add("freetexttable", true);
			sqlKeywords.Add("from", true);
			sqlKeywords.Add("full", true);
			sqlKeywords.Add("function", true);
			sqlKeywords.Add("goto", true);
			sqlKeywords.Add("grant", true);
			sqlKeywords.Add("group", true);
			sqlKeywords.Add("having", true);
			sqlKeywords.Add("holdlock", true);
			sqlKeywords.Add("identity", true);
			sqlKeywords.Add("identity_insert", true);
			sqlKeywords.Add("identitycol", true);
			sqlKeywords.Add("if", true);
			sqlKeywords.Add("in", true);
			sqlKeywords.Add("index", true);
			sqlKeywords.Add("inner", true);
			sqlKeywords.Add("insert", true);
			sqlKeywords.Add("intersect", true);
			sqlKeywords.Add("into", true);
			sqlKeywords.Add("is", true);
			sqlKeywords.Add("join", true);
			sqlKeywords.Add("key", true);
			sqlKeywords.Add("kill", true);
			sqlKeywords.Add("left", true);
			sqlKeywords.Add("like", true);
			sqlKeywords.Add("lineno", true);
			sqlKeywords.Add("load", true);
			sqlKeywords.Add("national", true);
			sqlKeywords.Add("nocheck", true);
			sqlKeywords.Add("nonclustered", true);
			sqlKeywords.Add("not", true);
			sqlKeywords.Add("null", true);
			sqlKeywords.Add("nullif", true);
			sqlKeywords.Add("of", true);
			sqlKeywords.Add("off", true);
			sqlKeywords.Add("offsets", true);
			sqlKeywords.Add("on", true);
			sqlKeywords.Add("open", true);
			sqlKeywords.Add("opendatasource", true);
			sqlKeywords.Add("openquery", true);
			sqlKeywords.Add("openrowset", true);
			sqlKeywords.Add("openxml", true);
			sqlKeywords.Add("option", true);
			sqlKeywords.Add("or", true);
			sqlKeywords.Add("order", true);
			sqlKeywords.Add("outer", true);
			sqlKeywords.Add("over", true);
			sqlKeywords.Add("percent", true);
			sqlKeywords.Add("plan", true);
			sqlKeywords.Add("precision", true);
			sqlKeywords.Add("primary", true);
			sqlKeywords.Add("print", true);
			sqlKeywords.Add("proc", true);
			sqlKeywords.Add("procedure", true);
			sqlKeywords.Add("public", true);
			sqlKeywords.Add("raiserror", true);
			sqlKeywords.Add("read", true);
			sqlKeywords.Add("readtext", true);
			sqlKeywords.Add("reconfigure", true);
			sqlKeywords.Add("references", true);
			sqlKeywords.Add("replication", true);
			sqlKeywords.Add("restore", true);
			sqlKeywords.Add("restrict", true);
			sqlKeywords.Add("return", true);
			sqlKeywords.Add("revoke", true);
			sqlKeywords.Add("right", true);
			sqlKeywords.Add("rollback", true);
			sqlKeywords.Add("rowcount", true);
			sqlKeywords.Add("rowguidcol", true);
			sqlKeywords.Add("rule", true);
			sqlKeywords.Add("save", true);
			sqlKeywords.Add("schema", true);
			sqlKeywords.Add("select", true);
			sqlKeywords.Add("session_user", true);
			sqlKeywords.Add("set", true);
			sqlKeywords.Add("setuser", true);
			sqlKeywords.Add("shutdown", true);
			sqlKeywords.Add("some", true);
			sqlKeywords.Add("statistics", true);
			sqlKeywords.Add("system_user", true);
			sqlKeywords.Add("table", true);
			sqlKeywords.Add("textsize", true);
			sqlKeywords.Add("then", true);
			sqlKeywords.Add("to", true);
			sqlKeywords.Add("top", true);
			sqlKeywords.Add("tran", true);
			sqlKeywords.Add("transaction", true);
			sqlKeywords.Add("trigger", true);
			sqlKeywords.Add("truncate", true);
			sqlKeywords.Add("tsequal", true);
			sqlKeywords.Add("union", true);
			sqlKeywords.Add("unique", true);
			sqlKeywords.Add("update", true);
			sqlKeywords.Add("updatetext", true);
			sqlKeywords.Add("use", true);
			sqlKeywords.Add("user", true);
			sqlKeywords.Add("values", true);
			sqlKeywords.Add("varying", true);
			sqlKeywords.Add("view", true);
			sqlKeywords.Add("waitfor", true);
			sqlKeywords.Add("when", true);
			sqlKeywords.Add("where", true);
			sqlKeywords.Add("while", true);
			sqlKeywords.Add("with", true);
			sqlKeywords.Add("writetext", true);
		}
	}
}
