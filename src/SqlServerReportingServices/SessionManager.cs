/*
 * Remembers a report server session id per report path and parameter values, so a render with the
 * same inputs can reuse it. An entry is returned only while it has not expired and the report's
 * ModifiedDate still matches the saved one. A stale entry is dropped on lookup, and all entries
 * are dropped when CacheManager raises CacheCleared. Every access to the dictionary happens under
 * a lock on it.
 */
using System;
using System.Collections.Generic;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	class SessionManager
	{
		class SesssionInfo
		{
			public string SessionId;
			public DateTime ReportVersion;
			public DateTime Expires;
			public SesssionInfo(string sessionId, DateTime expires, DateTime reportVersion)
			{
				SessionId = sessionId;
				Expires = expires;
				ReportVersion = reportVersion;
			}
		}
		Dictionary<string, SesssionInfo> sessions = new Dictionary<string,SesssionInfo>();
		public SessionManager()
		{
			CacheManager.CacheCleared += new EventHandler(Clear);
		}
		void Clear(object sender, EventArgs e)
		{
			lock(sessions)
			{
				sessions.Clear();
			}
		}
		public string GetSessionId(SqlReport report)
		{
			string id = GetUniqueId(report);
			SesssionInfo info;
			lock(sessions)
			{
				if(sessions.TryGetValue(id, out info))
				{
					// Expires is compared with local DateTime.Now, so the time passed to
					// SaveSessionId has to be local.
					if(DateTime.Now < info.Expires && report.ModifiedDate == info.ReportVersion)
						return info.SessionId;
					else
						sessions.Remove(id);
				}
				return null;
			}			
		}
		public void SaveSessionId(SqlReport report, string sessionId, DateTime expires)
		{
			string id = GetUniqueId(report);
			lock(sessions)
			{
				sessions[id] = new SesssionInfo(sessionId, expires, report.ModifiedDate);
			}			
		}

		/// <summary>
		/// The key joins path and every parameter value, e.g.
		/// "/Sales|Year=2020,|Region=East,West,", so any change in values gives a new session. A comma
		/// within a value is doubled, so the value "East,West" gives "East,,West,".
		/// </summary>
		string GetUniqueId(SqlReport report)
		{
			string key = report.Path;
			foreach(SqlReportParameter parm in report.Parameters)
			{
				key += "|" + parm.Name + "=";				
				// Convert.ToString turns a null value into an empty string.
				foreach(ReportParameterValue val in parm.Values)
					key += Convert.ToString(val.Value).Replace(",", ",,") + ",";
			}
			return key;
		}
	}

}
