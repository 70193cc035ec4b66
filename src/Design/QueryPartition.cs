/*
 * Pairs one table join with a list of tables, which starts empty.
 */
namespace OBSAVEL.Reporting.Design {
	using System.Collections;

	internal class QueryPartition {

		// Member Variables
		internal QueryTableJoin Join;

		internal ArrayList Tables = new ArrayList();

		// Constructors
		public QueryPartition( QueryTableJoin join ) {
			Join = join;
		}
	}
}
