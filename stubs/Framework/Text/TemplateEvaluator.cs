// Stand-in for the maker's framework (OBSAVEL.Text): replaces delimited spans of a text through an evaluator.
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace OBSAVEL.Text
{
	/// <summary>
	/// Replaces each StartDelimiter…EndDelimiter span through the evaluator. The text between the
	/// delimiters is the regex group "property". Default delimiters are "{" and "}".
	/// </summary>
	public class TemplateEvaluator
	{
		readonly MatchEvaluator evaluator;

		public TemplateEvaluator(MatchEvaluator evaluator)
		{
			this.evaluator = evaluator;
			StartDelimiter = "{";
			EndDelimiter = "}";
		}

		public string StartDelimiter { get; set; }

		public string EndDelimiter { get; set; }

		public string Eval(string template)
		{
			if (template == null)
				return null;
			Regex regex = new Regex(Regex.Escape(StartDelimiter) + "(?<property>.*?)" + Regex.Escape(EndDelimiter), RegexOptions.Singleline);
			return regex.Replace(template, evaluator);
		}

		/// <summary>Replaces {Name} with values[Name]; names not in the values are left as they are.</summary>
		public static string Eval(string template, NameValueCollection values)
		{
			return new TemplateEvaluator(delegate(Match match)
			{
				string value = values[GetMatchContent(match)];
				return value ?? match.Value;
			}).Eval(template);
		}

		/// <summary>The text between the delimiters, trimmed.</summary>
		public static string GetMatchContent(Match match)
		{
			return match.Groups["property"].Value.Trim();
		}
	}
}
