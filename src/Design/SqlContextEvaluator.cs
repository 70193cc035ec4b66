using System;
using System.Text.RegularExpressions;
using OBSAVEL.ComponentModel;

namespace OBSAVEL.Reporting.Design
{
    /// <summary>
    /// This class is used in conjunction with a Regex.Replace method to substitute the values
    /// of report context variables in the evaluated filter expressions.  Each report context 
    /// variable is represented by an object that is identified by it's property path in the 
    /// SQL filter expression.
    /// </summary>
    public class SqlContextEvaluator
    {
        /// <summary>
        /// Create an instance of this SqlContextEvaluator class and return it's Evaluate method.
        /// </summary>
        /// <returns>The Evaluate method of the created instance.</returns>
        public static MatchEvaluator Create(object source)
        {
            return Create(source, null);
        }

        public static MatchEvaluator Create(object source, string rootExpression)
        {
            SqlContextEvaluator evaluator = new SqlContextEvaluator(source, rootExpression);
            return new MatchEvaluator(evaluator.Evaluate);
        }

        private object source;
        private string rootExpression;

        /// <summary>
        /// Constructor is kept private so that the class must be accessed through the Create method.
        /// </summary>
        private SqlContextEvaluator(object source, string rootExpression)
        {
            this.source = source;
            this.rootExpression = rootExpression;
        }

        private string Evaluate(Match exprMatch)
        {
            // The regex must define a group named "property". When it matched nothing, the group's
            // Value is an empty string.
            string propPath = exprMatch.Groups["property"].Value.Trim();
            if (rootExpression != null)
            {
                // With root "ctx", the path "ctx.User.Id" becomes "User.Id". Only the prefix
                // followed by a dot is stripped.
                if (propPath.StartsWith(rootExpression + "."))
                    propPath = propPath.Substring(rootExpression.Length + 1);
            }
            PropertyReflector prop = PropertyReflector.GetProperty(source, propPath);
            // Unknown paths are left as they appear in the text, so the expression keeps its
            // original token.
            if (prop == null)
                return exprMatch.Value;

            object value = prop.GetValue(source);
            // A null value becomes the SQL literal null, without quotes.
            if (value == null) 
                return "null";

            Type type = value.GetType();
            // Only these numeric types are written unquoted, in the invariant culture as SQL reads
            // them. float, byte, bool and dates all fall through and are quoted as strings, using
            // the current culture's ToString.
            if (type == typeof(double) || type == typeof(decimal) ||
                type == typeof(short) || type == typeof(int) || type == typeof(long))
            {
                return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            // Single quotes are doubled, so O'Brien becomes 'O''Brien'.
            return "\'" + value.ToString().Replace("\'", "\'\'") + "\'";
        }
    }
}
