/*
 * Represents a persisted report schema operator that holds an SQL expression template with
 * numbered placeholders such as {0}, an optional find/replace regex pair, and a list of associated
 * schema data types. ToLiteral turns a value into SQL text through the data type and can then
 * rewrite it with the regex pair. ToSql checks the supplied arguments against the distinct
 * placeholders in Expression and fills the template with String.Format. Property accessors go
 * through OnPropertyGet and OnPropertySet. OnInit loads the fields from a data record, and
 * OnInsert, OnUpdate and OnDelete pass them to ReportSchemaOperatorData.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using OBSAVEL.ComponentModel;
using static OBSAVEL.ComponentModel.TransactionalBase;
using OBSAVEL.Reporting.Design.Data;
using ExoGraph;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace OBSAVEL.Reporting.Design
{
    /// <summary>
    /// An operator that can be applied to values of the report schema data types it is associated with.
    /// </summary>
	[Serializable()]
	[ReadOnlyScope]
    [Generated(KeepComments = true)]
	public class ReportSchemaOperator : GuidBusinessObject
    {
        [Generated(KeepComments = true)]
		private string name;

        [Generated(KeepComments = true)]
		private string expression;

        [Generated(KeepComments = true)]
		private string concatExpression;

        [Generated(KeepComments = true)]
		private string findRegex;

        [Generated(KeepComments = true)]
		private string replaceRegex;

        [Generated(KeepComments = true)]
		private int sequence;

        [Generated(KeepComments = true)]
		private bool allowMultipleValues;

        /// <summary>
        /// The associated data type list gets a loader that reads association records, plus two
        /// persisters: one inserts association records and one deletes them.
        /// </summary>
        [Generated(KeepComments = true)]
		private ReportSchemaDataTypeList @operator = new ReportSchemaDataTypeList(
			new OBSAVEL.ComponentModel.BusinessObject.ListLoader(OBSAVEL.Reporting.Design.Data.ReportSchemaDataTypeData.GetRecordsForReportSchemaDataTypeOperatorAssociation),
			new OBSAVEL.ComponentModel.BusinessObject.ListPersister(OBSAVEL.Reporting.Design.Data.ReportSchemaDataTypeData.InsertRecordsForReportSchemaDataTypeOperatorAssociation),
			new OBSAVEL.ComponentModel.BusinessObject.ListPersister(OBSAVEL.Reporting.Design.Data.ReportSchemaDataTypeData.DeleteRecordsForReportSchemaDataTypeOperatorAssociation));

		/// <summary>
		/// Compiled from FindRegex on the first ToLiteral call that has both regex strings set, and
		/// reused after that. A later change to FindRegex does not rebuild it.
		/// </summary>
		private Regex find = null;

		/// <summary>
		/// Matches a brace-enclosed run of digits, such as {0} or {12}, which is the placeholder
		/// form String.Format fills in ToSql.
		/// </summary>
		private Regex argParser = new Regex("{[0-9]+}", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);

		/// <summary>
		/// Counts distinct placeholder texts rather than total matches. For example, "{0} BETWEEN
		/// {1} AND {2}" gives 3, and "{0} = {1} OR {0} IS NULL" gives 2 because the repeated {0} is
		/// added only once.
		/// </summary>
		public int ArgumentCount
		{
			get
			{
				List<string> args = new List<string>();
				// Expression is scanned again on every read, so the count always reflects the
				// current expression.
				foreach (Match m in argParser.Matches(Expression))
				{
					if (!args.Contains(m.Value))
						args.Add(m.Value);
				}
				return args.Count;
			}
		}

		/// <summary>
		/// The value is first rendered by the data type's own ToSql. The regex pair is applied only
		/// when both FindRegex and ReplaceRegex are non-null; otherwise the data type's text is
		/// returned unchanged.
		/// </summary>
		public string ToLiteral(ReportSchemaDataType dataType, object val)
		{
			string retVal = dataType.ToSql(val);
			if (FindRegex != null && ReplaceRegex != null)
			{
				if (find == null)
					find = new Regex(FindRegex, RegexOptions.Compiled | RegexOptions.IgnoreCase);
				// Replaces every match, ignoring case. ReplaceRegex is a .NET replacement pattern,
				// so group references like $1 in it are substituted.
				return find.Replace(retVal, ReplaceRegex);
			}
			else
				return retVal;
		}
        
        /// <summary>
        /// For example, with Expression "{0} LIKE {1}" and arguments ("t.Name", "'a%'"), the count
        /// check passes at 2 and the result is "t.Name LIKE 'a%'". The argument text is inserted as
        /// given and is not parsed as a format string.
        /// </summary>
        public string ToSql(params string[] operatorArgs)
        {
            if (operatorArgs == null)
                throw new ArgumentNullException("operatorArgs");
            // Mismatched counts are rejected with a message naming the operator, before
            // String.Format runs.
            if (ArgumentCount != operatorArgs.Length)
                throw new ArgumentException("The " + Name + " operator requires " + ArgumentCount + " arguments but " + operatorArgs.Length + " were specified");
            return String.Format(Expression, operatorArgs);
        }

		/// <summary>
		/// Returns Name, so the operator appears by its name wherever it is converted to text.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}

        /// <summary>
        /// Initializes a new instance of the ReportSchemaOperator class.
        /// </summary>
        [Generated(KeepComments = true)]
		public ReportSchemaOperator()
        {
			InitializeAspects();
        }

        /// <summary>
        /// Initializes a new instance of the ReportSchemaOperator class.
        /// </summary>
        [Generated(KeepComments = true)]
		public ReportSchemaOperator(Guid id) : base(id)
        {
			InitializeAspects();
        }



        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [Required()]
		[Length(20)]
        [Generated(KeepComments = true)]
		public string Name
        {
            [Generated(KeepComments = true)]
			get
			{
				this.OnPropertyGet();
				return this.name;
			}
            [Generated(KeepComments = true)]
			set
			{
				// What gets stored is the object returned by OnPropertySet, cast back to string,
				// not necessarily the raw value passed in. The other setters follow the same
				// pattern.
				this.name = (string)OnPropertySet("Name", value);
			}
		}

        /// <summary>
        /// Gets or sets the expression.
        /// </summary>
		[Length(500)]
        [Required()]
        [Generated(KeepComments = true)]
		public string Expression
        {
            [Generated(KeepComments = true)]
			get
			{
				this.OnPropertyGet();
				return this.expression;
			}
            [Generated(KeepComments = true)]
			set
			{
				this.expression = (string)OnPropertySet("Expression", value);
			}
		}

        /// <summary>
        /// Gets or sets the concatExpression.
        /// </summary>
		[Length(3)]
        [Generated(KeepComments = true)]
		public string ConcatExpression
        {
            [Generated(KeepComments = true)]
			get
			{
				this.OnPropertyGet();
				return this.concatExpression;
			}
            [Generated(KeepComments = true)]
			set
			{
				this.concatExpression = (string)OnPropertySet("ConcatExpression", value);
			}
		}

        /// <summary>
        /// Gets or sets the findRegex.
        /// </summary>
		[Length(20)]
        [Generated(KeepComments = true)]
		public string FindRegex
        {
            [Generated(KeepComments = true)]
			get
			{
				this.OnPropertyGet();
				return this.findRegex;
			}
            [Generated(KeepComments = true)]
			set
			{
				this.findRegex = (string)OnPropertySet("FindRegex", value);
			}
		}

        /// <summary>
        /// Gets or sets the replaceRegex.
        /// </summary>
		[Length(20)]
        [Generated(KeepComments = true)]
		public string ReplaceRegex
        {
            [Generated(KeepComments = true)]
			get
			{
				this.OnPropertyGet();
				return this.replaceRegex;
			}
            [Generated(KeepComments = true)]
			set
			{
				this.replaceRegex = (string)OnPropertySet("ReplaceRegex", value);
			}
		}

        /// <summary>
        /// Gets or sets the sequence.
        /// </summary>
        [Required()]
        [Generated(KeepComments = true)]
		public int Sequence
        {
            [Generated(KeepComments = true)]
			get
			{
				this.OnPropertyGet();
				return this.sequence;
			}
            [Generated(KeepComments = true)]
			set
			{
				this.sequence = (int)OnPropertySet("Sequence", value);
			}
		}

        /// <summary>
        /// Gets or sets the allowMultipleValues.
        /// </summary>
        [Required()]
        [Generated(KeepComments = true)]
		public bool AllowMultipleValues
        {
            [Generated(KeepComments = true)]
			get
			{
				this.OnPropertyGet();
				return this.allowMultipleValues;
			}
            [Generated(KeepComments = true)]
			set
			{
				this.allowMultipleValues = (bool)OnPropertySet("AllowMultipleValues", value);
			}
		}

        /// <summary>
        /// Gets the list of operator.
        /// </summary>
        [Generated(KeepComments = true)]
		public ReportSchemaDataTypeList Operator
        {
            // There is no setter, so this list instance stays fixed for the object's life.
            // Associations are changed through the list itself, and its persisters write them.
            [Generated(KeepComments = true)]
			get
			{
				this.OnPropertyGet();
				return this.@operator;
			}
		}


        /// <summary>
        /// Gets the transaction provider for this type.
        /// </summary>
        [Generated(KeepComments = true)]
		protected override OBSAVEL.ComponentModel.ITransactionProvider Transaction
		{
            [Generated(KeepComments = true)]
			get
			{
				// Persistence for this type runs under the transaction provider exposed by
				// ReportSchemaOperatorData.
				return ReportSchemaOperatorData.Transaction;
			}
		}

        /// <summary>
        /// Gets an instance of the ReportSchemaOperator class.
        /// </summary>
        [Generated(KeepComments = true)]
		public static OBSAVEL.Reporting.Design.ReportSchemaOperator GetInstance(string id)
        {
            // Looks up by string id through the base GetInstance and casts the result. A null
            // result passes through the cast as null.
            return (ReportSchemaOperator)GetInstance(typeof(ReportSchemaOperator), id);
        }

        /// <summary>
        /// Gets an instance of the ReportSchemaOperator class.
        /// </summary>
        [Generated(KeepComments = true)]
		public static OBSAVEL.Reporting.Design.ReportSchemaOperator GetInstance(Guid id)
        {
            return (ReportSchemaOperator)GetInstance(typeof(ReportSchemaOperator), id);
        }

        /// <summary>
        /// Initializes itself from the specified data.
        /// </summary>
        [Generated(KeepComments = true)]
		protected override void OnInit(IDataRecord data)
        {
			// Columns are read by name and assigned straight to the fields, skipping
			// OnPropertySet. The column names must match the ones used here.
			this.name = data.GetString(data.GetOrdinal("name"));
			this.expression = data.GetString(data.GetOrdinal("expression"));
			this.concatExpression = data.GetString(data.GetOrdinal("concatExpression"));
			this.findRegex = data.GetString(data.GetOrdinal("findRegex"));
			this.replaceRegex = data.GetString(data.GetOrdinal("replaceRegex"));
			this.sequence = data.GetInt32(data.GetOrdinal("sequence"));
			this.allowMultipleValues = data.GetBoolean(data.GetOrdinal("allowMultipleValues"));
		}

        /// <summary>
        /// Gets data for the specified keys.
        /// </summary>
        [Generated(KeepComments = true)]
		protected override System.Data.IDataReader GetData(IdentifierList ids)
        {
            return ReportSchemaOperatorData.GetRecords(ids);
        }

        /// <summary>
        /// Inserts itself to the database.
        /// </summary>
        [Generated(KeepComments = true)]
		protected override void OnInsert()
        {
			// The Id is taken from InsertRecord's return value, so the database supplies the key
			// on insert.
			base.Id = ReportSchemaOperatorData.InsertRecord(this.name, this.expression, this.concatExpression, this.findRegex, this.replaceRegex, this.sequence, this.allowMultipleValues);
        }

        /// <summary>
        /// Updates itself to the database.
        /// </summary>
        [Generated(KeepComments = true)]
		protected override void OnUpdate()
        {
            // Sends the current Id and all seven field values. The associated data type list is
            // not part of this call.
            ReportSchemaOperatorData.UpdateRecord(this.Id, this.name, this.expression, this.concatExpression, this.findRegex, this.replaceRegex, this.sequence, this.allowMultipleValues);
        }

        /// <summary>
        /// Deletes itself from the database.
        /// </summary>
        [Generated(KeepComments = true)]
		protected override void OnDelete()
        {
            // The row is removed by Id alone.
            ReportSchemaOperatorData.DeleteRecord(this.Id);
        }
	}
}
