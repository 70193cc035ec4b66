-- The reference rows that every report type needs (PostgreSQL; load after Schema.sql).

-- Column types: ReportColumnType's id constants.
insert into vc3reporting.reportcolumntype (id, name) values
	('S', 'Select'),
	('F', 'Filter'),
	('P', 'Parameter'),
	('G', 'Group'),
	('Y', 'Column Group'),
	('O', 'Order');

-- Join multiplicities: ReportSchemaJoinMultiplicity's ids; an upper bound of -1 means "many". A lower bound of 0 makes a left join.
insert into vc3reporting.reportschemajoinmultiplicity (id, name, lowerBound, upperBound) values
	('I', 'One', 1, 1),
	('L', 'Zero or one', 0, 1),
	('R', 'One or many', 1, -1),
	('Z', 'Zero or many', 0, -1);

-- Report formats: the builder is a type name for Type.GetType; the template an application path; the data source a shared one on the report server.
insert into vc3reporting.reportformat (id, name, builder, template, datasource) values
	('T', 'Tabular', 'OBSAVEL.Reporting.SqlServerReportingServices.TabularReportBuilder, OBSAVEL.Reporting', '~/Templates/Tabular.rdl', 'ReportData'),
	('G', 'Grouped', 'OBSAVEL.Reporting.SqlServerReportingServices.GroupedReportBuilder, OBSAVEL.Reporting', '~/Templates/Grouped.rdl', 'ReportData'),
	('S', 'Static', 'OBSAVEL.Reporting.SqlServerReportingServices.StaticReportBuilder, OBSAVEL.Reporting', '', 'ReportData');

-- Data types: sqlExpression turns a value into a SQL literal through String.Format (ReportSchemaDataType.ToSql doubles the quotes of
-- strings); format is a .NET format specifier (none: the value's own text); defaultColumnWidth is in inches.
insert into vc3reporting.reportschemadatatype (id, name, typeName, format, sqlExpression, defaultColumnWidth, valueEditor, optionEditor, controlName) values
	('S', 'String', 'System.String', null, '''{0}''', 2,
		'OBSAVEL.Reporting.WebUI.FilterValueEditor, OBSAVEL.Reporting', 'OBSAVEL.Reporting.WebUI.FilterOptionEditor, OBSAVEL.Reporting', 'TextBox'),
	('N', 'Number', 'System.Decimal', '#,##0.##', '{0}', 1,
		'OBSAVEL.Reporting.WebUI.FilterValueEditor, OBSAVEL.Reporting', 'OBSAVEL.Reporting.WebUI.FilterOptionEditor, OBSAVEL.Reporting', 'TextBox'),
	('D', 'Date', 'System.DateTime', 'd', '''{0:yyyy-MM-dd HH:mm:ss}''', 1,
		'OBSAVEL.Reporting.WebUI.FilterValueEditor, OBSAVEL.Reporting', 'OBSAVEL.Reporting.WebUI.FilterOptionEditor, OBSAVEL.Reporting', 'TextBox'),
	('B', 'Boolean', 'System.Boolean', null, '''{0}''', 0.75,
		'OBSAVEL.Reporting.WebUI.FilterValueEditor, OBSAVEL.Reporting', 'OBSAVEL.Reporting.WebUI.FilterOptionEditor, OBSAVEL.Reporting', 'CheckBox');

-- Operators: expression has {0} for the column and {1}.. for the values; several values make several conditions joined by concatExpression;
-- findRegex/replaceRegex rewrite each value's literal (here: wrap a string in % for like).
insert into vc3reporting.reportschemaoperator (name, expression, concatExpression, findRegex, replaceRegex, sequence, allowMultipleValues) values
	('Equals', '{0} = {1}', 'or', null, null, 1, true),
	('Not Equals', '{0} <> {1}', 'and', null, null, 2, true),
	('Greater Than', '{0} > {1}', 'or', null, null, 3, false),
	('Less Than', '{0} < {1}', 'or', null, null, 4, false),
	('Between', '{0} between {1} and {2}', 'or', null, null, 5, false),
	('Contains', '{0} like {1}', 'or', '^''(.*)''$', '''%$1%''', 6, true),
	('Starts With', '{0} like {1}', 'or', '^''(.*)''$', '''$1%''', 7, true);

insert into vc3reporting.reportschemadatatypeoperator (schemaDataType, schemaOperator)
select d.id, o.id from vc3reporting.reportschemadatatype d join vc3reporting.reportschemaoperator o on
	(d.id = 'S' and o.name in ('Equals', 'Not Equals', 'Contains', 'Starts With'))
	or (d.id in ('N', 'D') and o.name in ('Equals', 'Not Equals', 'Greater Than', 'Less Than', 'Between'))
	or (d.id = 'B' and o.name = 'Equals');

-- Summary functions: functionExpression has {0} for the column.
insert into vc3reporting.reportschemasummaryfunction (id, name, sequence, functionExpression) values
	('S', 'Sum', 1, 'sum({0})'),
	('A', 'Average', 2, 'avg({0})'),
	('C', 'Count', 3, 'count({0})'),
	('I', 'Min', 4, 'min({0})'),
	('X', 'Max', 5, 'max({0})');

insert into vc3reporting.reportschemadatatypesummaryfunction (schemaDataType, summaryFunction)
select d.id, f.id from vc3reporting.reportschemadatatype d join vc3reporting.reportschemasummaryfunction f on
	(d.id = 'N')
	or (d.id in ('S', 'D') and f.id in ('C', 'I', 'X'))
	or (d.id = 'B' and f.id = 'C');
