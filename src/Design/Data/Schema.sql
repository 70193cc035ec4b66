-- The report designs' tables, and one function per procedure that the *Data classes beside this file call (PostgreSQL).
-- Names are unquoted, so they fold to lower case: VC3Reporting.X and VC3REPORTING.X reach the same function. Names longer than
-- 63 characters (the association functions) are cut to 63 by PostgreSQL, here and in the calls alike, with a notice.
-- Each function takes the parameter names its caller sends (without '@'). Id lists come as uuid[] (Guid ids), text[] (char ids)
-- or text[] of 'schemaColumn,reportTypeTable' (ReportTypeColumn's two-part ids).
-- Functions that read rows give the columns that the classes' OnInit read; the functions that write use plpgsql with
-- "#variable_conflict use_variable", so there a bare name is the parameter and table columns are qualified.
-- Foreign keys are checked at commit, so the rows of one transaction may come in any order; owned rows go with their owner.

create schema vc3reporting;

-- Tables

create table vc3reporting.reportcolumntype (
	id char(1) primary key,
	name varchar(50)
);

create table vc3reporting.reportformat (
	id char(1) primary key,
	name varchar(30),
	builder varchar(200),
	template varchar(200),
	datasource varchar(200)
);

create table vc3reporting.reporttype (
	id char(1) primary key,
	name varchar(30),
	isEditable boolean not null default false,
	description text
);

create table vc3reporting.reporttypeformat (
	reportType char(1) not null references vc3reporting.reporttype on delete cascade deferrable initially deferred,
	format char(1) not null references vc3reporting.reportformat on delete cascade deferrable initially deferred,
	primary key (reportType, format)
);

create table vc3reporting.reportschemajoinmultiplicity (
	id char(1) primary key,
	name varchar(50),
	lowerBound integer,
	upperBound integer
);

create table vc3reporting.reportschemadatatype (
	id char(1) primary key,
	name varchar(20),
	typeName varchar(50),
	format varchar(20),
	sqlExpression varchar(50),
	defaultColumnWidth numeric(9, 4),
	valueEditor varchar(200),
	optionEditor varchar(200),
	controlName varchar(50)
);

create table vc3reporting.reportschemaoperator (
	id uuid primary key default gen_random_uuid(),
	name varchar(20),
	expression varchar(500),
	concatExpression varchar(3),
	findRegex varchar(20),
	replaceRegex varchar(20),
	sequence integer,
	allowMultipleValues boolean not null default false
);

create table vc3reporting.reportschemadatatypeoperator (
	schemaDataType char(1) not null references vc3reporting.reportschemadatatype on delete cascade deferrable initially deferred,
	schemaOperator uuid not null references vc3reporting.reportschemaoperator on delete cascade deferrable initially deferred,
	primary key (schemaDataType, schemaOperator)
);

create table vc3reporting.reportschemasummaryfunction (
	id char(1) primary key,
	name varchar(20),
	sequence integer,
	functionExpression varchar(50)
);

create table vc3reporting.reportschemadatatypesummaryfunction (
	schemaDataType char(1) not null references vc3reporting.reportschemadatatype on delete cascade deferrable initially deferred,
	summaryFunction char(1) not null references vc3reporting.reportschemasummaryfunction on delete cascade deferrable initially deferred,
	primary key (schemaDataType, summaryFunction)
);

create table vc3reporting.reportschematable (
	id uuid primary key default gen_random_uuid(),
	name varchar(50),
	tableExpression varchar(500),
	identityExpression varchar(50)
);

create table vc3reporting.reportschemacolumn (
	id uuid primary key default gen_random_uuid(),
	name varchar(150),
	schemaTable uuid not null references vc3reporting.reportschematable on delete cascade deferrable initially deferred,
	schemaDataType char(1) references vc3reporting.reportschemadatatype deferrable initially deferred,
	displayExpression varchar(1000),
	valueExpression varchar(1000),
	orderExpression varchar(1000),
	linkExpression varchar(1000),
	linkFormat varchar(1000),
	isSelectColumn boolean not null default false,
	isFilterColumn boolean not null default false,
	isParameterColumn boolean not null default false,
	isGroupColumn boolean not null default false,
	isOrderColumn boolean not null default false,
	isAggregated boolean not null default false,
	allowedValuesExpression varchar(1000),
	sequence integer,
	width numeric(9, 4),
	description text,
	parentSchemaColumn uuid references vc3reporting.reportschemacolumn on delete cascade deferrable initially deferred
);

create table vc3reporting.reportschemacolumnallowedvalue (
	id uuid primary key default gen_random_uuid(),
	schemaColumn uuid not null references vc3reporting.reportschemacolumn on delete cascade deferrable initially deferred,
	name varchar(100),
	value varchar(100),
	isDynamic boolean not null default false
);

create table vc3reporting.reportschematableparameter (
	id uuid primary key default gen_random_uuid(),
	name varchar(50),
	isRequired boolean not null default false,
	sequence integer,
	schemaColumn uuid references vc3reporting.reportschemacolumn deferrable initially deferred,
	schemaOperator uuid references vc3reporting.reportschemaoperator deferrable initially deferred,
	schemaTable uuid not null references vc3reporting.reportschematable on delete cascade deferrable initially deferred
);

create table vc3reporting.reporttypetable (
	id uuid primary key default gen_random_uuid(),
	name varchar(50),
	columnPrefix varchar(50),
	joinExpression varchar(200),
	sequence integer,
	schemaTable uuid references vc3reporting.reportschematable deferrable initially deferred,
	reportType char(1) not null references vc3reporting.reporttype on delete cascade deferrable initially deferred,
	joinTable uuid references vc3reporting.reporttypetable on delete cascade deferrable initially deferred,
	joinMultiplicity char(1) references vc3reporting.reportschemajoinmultiplicity deferrable initially deferred,
	mergeColumnsIntoJoinTable boolean not null default false,
	allowColumnOverride boolean not null default false
);

create table vc3reporting.reporttypecolumn (
	schemaColumn uuid not null references vc3reporting.reportschemacolumn on delete cascade deferrable initially deferred,
	reportTypeTable uuid not null references vc3reporting.reporttypetable on delete cascade deferrable initially deferred,
	name varchar(100),
	sequence integer,
	primary key (schemaColumn, reportTypeTable)
);

create table vc3reporting.report (
	id uuid primary key default gen_random_uuid(),
	title varchar(200),
	query text,
	description text,
	path varchar(300),
	type char(1) references vc3reporting.reporttype deferrable initially deferred,
	format char(1) references vc3reporting.reportformat deferrable initially deferred
);

create table vc3reporting.reportcolumn (
	id uuid primary key default gen_random_uuid(),
	sequence integer,
	report uuid not null references vc3reporting.report on delete cascade deferrable initially deferred,
	type char(1) not null references vc3reporting.reportcolumntype deferrable initially deferred,
	schemaColumn uuid references vc3reporting.reportschemacolumn deferrable initially deferred,
	reportTypeTable uuid references vc3reporting.reporttypetable deferrable initially deferred
);

-- The rows of the column subtypes share the id of their reportcolumn row.
create table vc3reporting.reportordercolumn (
	id uuid primary key references vc3reporting.reportcolumn on delete cascade deferrable initially deferred,
	isAscending boolean not null default true
);

create table vc3reporting.reportfiltercolumn (
	id uuid primary key references vc3reporting.reportcolumn on delete cascade deferrable initially deferred,
	schemaOperator uuid references vc3reporting.reportschemaoperator deferrable initially deferred,
	nullable boolean not null default false
);

create table vc3reporting.reportselectcolumn (
	id uuid primary key references vc3reporting.reportcolumn on delete cascade deferrable initially deferred,
	label varchar(100)
);

create table vc3reporting.reportselectcolumnsummaryfunction (
	reportSelectColumn uuid not null references vc3reporting.reportcolumn on delete cascade deferrable initially deferred,
	summaryFunction char(1) not null references vc3reporting.reportschemasummaryfunction on delete cascade deferrable initially deferred,
	primary key (reportSelectColumn, summaryFunction)
);

create table vc3reporting.reportcolumnparametervalue (
	id uuid primary key default gen_random_uuid(),
	valueExpression varchar(100),
	reportColumn uuid not null references vc3reporting.reportcolumn on delete cascade deferrable initially deferred,
	schemaTableParameter uuid references vc3reporting.reportschematableparameter deferrable initially deferred,
	added bigserial -- keeps the order in which the values were made
);

create table vc3reporting.reportfiltervalue (
	id uuid primary key default gen_random_uuid(),
	valueExpression varchar(100),
	filterColumn uuid not null references vc3reporting.reportcolumn on delete cascade deferrable initially deferred,
	isDynamic boolean not null default false,
	added bigserial -- keeps the order in which the values were made
);

-- ReportColumnType

create function vc3reporting.ReportColumnType_GetRecords(ids text[]) returns setof vc3reporting.reportcolumntype language sql stable as $$
	select t.* from vc3reporting.reportcolumntype t where t.id = any(ids) order by t.id
$$;

create function vc3reporting.ReportColumnType_InsertRecord(id text, name text) returns text language plpgsql as $$
#variable_conflict use_variable
begin
	insert into vc3reporting.reportcolumntype (id, name) values (id, name);
	return id;
end $$;

create function vc3reporting.ReportColumnType_UpdateRecord(id text, name text) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reportcolumntype t set name = name where t.id = id;
end $$;

create function vc3reporting.ReportColumnType_DeleteRecord(id text) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportcolumntype t where t.id = id;
end $$;

-- ReportFormat

create function vc3reporting.ReportFormat_GetRecords(ids text[]) returns setof vc3reporting.reportformat language sql stable as $$
	select t.* from vc3reporting.reportformat t where t.id = any(ids) order by t.id
$$;

create function vc3reporting.ReportFormat_InsertRecord(id text, name text, builder text, template text, datasource text) returns text language plpgsql as $$
#variable_conflict use_variable
begin
	insert into vc3reporting.reportformat (id, name, builder, template, datasource) values (id, name, builder, template, datasource);
	return id;
end $$;

create function vc3reporting.ReportFormat_UpdateRecord(id text, name text, builder text, template text, datasource text) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reportformat t set name = name, builder = builder, template = template, datasource = datasource where t.id = id;
end $$;

create function vc3reporting.ReportFormat_DeleteRecord(id text) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportformat t where t.id = id;
end $$;

-- The formats of the report types in ids.
create function vc3reporting.ReportFormat_GetRecordsForReportTypeFormatAssociation(ids text[])
	returns table (id char(1), name varchar, builder varchar, template varchar, datasource varchar, reportType char(1)) language sql stable as $$
	select f.id, f.name, f.builder, f.template, f.datasource, a.reportType
	from vc3reporting.reporttypeformat a join vc3reporting.reportformat f on f.id = a.format
	where a.reportType = any(ids) order by a.reportType, f.id
$$;

create function vc3reporting.ReportFormat_InsertRecordsForReportTypeFormatAssociation(reportType text, ids text[]) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	insert into vc3reporting.reporttypeformat (reportType, format) select reportType, f from unnest(ids) f on conflict do nothing;
end $$;

create function vc3reporting.ReportFormat_DeleteRecordsForReportTypeFormatAssociation(reportType text, ids text[]) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reporttypeformat a where a.reportType = reportType and a.format = any(ids);
end $$;

-- ReportType: primaryTable is the type's table that joins to no other.

create function vc3reporting.ReportType_GetRecords(ids text[])
	returns table (id char(1), name varchar, isEditable boolean, description text, primaryTable uuid) language sql stable as $$
	select t.id, t.name, t.isEditable, t.description,
		(select p.id from vc3reporting.reporttypetable p where p.reportType = t.id and p.joinTable is null order by p.sequence, p.id limit 1)
	from vc3reporting.reporttype t where t.id = any(ids) order by t.id
$$;

create function vc3reporting.ReportType_GetAllRecords()
	returns table (id char(1), name varchar, isEditable boolean, description text, primaryTable uuid) language sql stable as $$
	select * from vc3reporting.ReportType_GetRecords((select array_agg(t.id::text) from vc3reporting.reporttype t))
$$;

create function vc3reporting.ReportType_InsertRecord(id text, name text, isEditable boolean, description text) returns text language plpgsql as $$
#variable_conflict use_variable
begin
	insert into vc3reporting.reporttype (id, name, isEditable, description) values (id, name, isEditable, description);
	return id;
end $$;

create function vc3reporting.ReportType_UpdateRecord(id text, name text, isEditable boolean, description text) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reporttype t set name = name, isEditable = isEditable, description = description where t.id = id;
end $$;

create function vc3reporting.ReportType_DeleteRecord(id text) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reporttype t where t.id = id;
end $$;

-- ReportSchemaJoinMultiplicity

create function vc3reporting.ReportSchemaJoinMultiplicity_GetRecords(ids text[]) returns setof vc3reporting.reportschemajoinmultiplicity language sql stable as $$
	select t.* from vc3reporting.reportschemajoinmultiplicity t where t.id = any(ids) order by t.id
$$;

create function vc3reporting.ReportSchemaJoinMultiplicity_InsertRecord(id text, name text, lowerBound integer, upperBound integer) returns text language plpgsql as $$
#variable_conflict use_variable
begin
	insert into vc3reporting.reportschemajoinmultiplicity (id, name, lowerBound, upperBound) values (id, name, lowerBound, upperBound);
	return id;
end $$;

create function vc3reporting.ReportSchemaJoinMultiplicity_UpdateRecord(id text, name text, lowerBound integer, upperBound integer) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reportschemajoinmultiplicity t set name = name, lowerBound = lowerBound, upperBound = upperBound where t.id = id;
end $$;

create function vc3reporting.ReportSchemaJoinMultiplicity_DeleteRecord(id text) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportschemajoinmultiplicity t where t.id = id;
end $$;

-- ReportSchemaDataType

create function vc3reporting.ReportSchemaDataType_GetRecords(ids text[]) returns setof vc3reporting.reportschemadatatype language sql stable as $$
	select t.* from vc3reporting.reportschemadatatype t where t.id = any(ids) order by t.id
$$;

create function vc3reporting.ReportSchemaDataType_InsertRecord(id text, name text, valueEditor text, optionEditor text, typeName text, format text, sqlExpression text, defaultColumnWidth numeric, controlName text)
	returns text language plpgsql as $$
#variable_conflict use_variable
begin
	insert into vc3reporting.reportschemadatatype (id, name, valueEditor, optionEditor, typeName, format, sqlExpression, defaultColumnWidth, controlName)
	values (id, name, valueEditor, optionEditor, typeName, format, sqlExpression, defaultColumnWidth, controlName);
	return id;
end $$;

create function vc3reporting.ReportSchemaDataType_UpdateRecord(id text, name text, valueEditor text, optionEditor text, typeName text, format text, sqlExpression text, defaultColumnWidth numeric, controlName text)
	returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reportschemadatatype t set name = name, valueEditor = valueEditor, optionEditor = optionEditor, typeName = typeName, format = format,
		sqlExpression = sqlExpression, defaultColumnWidth = defaultColumnWidth, controlName = controlName
	where t.id = id;
end $$;

create function vc3reporting.ReportSchemaDataType_DeleteRecord(id text) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportschemadatatype t where t.id = id;
end $$;

-- The data types of the operators in ids.
create function vc3reporting.ReportSchemaDataType_GetRecordsForReportSchemaDataTypeOperatorAssociation(ids uuid[])
	returns table (id char(1), name varchar, typeName varchar, format varchar, sqlExpression varchar, defaultColumnWidth numeric,
		valueEditor varchar, optionEditor varchar, controlName varchar, schemaOperator uuid) language sql stable as $$
	select t.id, t.name, t.typeName, t.format, t.sqlExpression, t.defaultColumnWidth, t.valueEditor, t.optionEditor, t.controlName, a.schemaOperator
	from vc3reporting.reportschemadatatypeoperator a join vc3reporting.reportschemadatatype t on t.id = a.schemaDataType
	where a.schemaOperator = any(ids) order by a.schemaOperator, t.id
$$;

-- id: the operator; ids: its data types.
create function vc3reporting.ReportSchemaDataType_InsertRecordsForReportSchemaDataTypeOperatorAssociation(id uuid, ids text[]) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	insert into vc3reporting.reportschemadatatypeoperator (schemaDataType, schemaOperator) select d, id from unnest(ids) d on conflict do nothing;
end $$;

create function vc3reporting.ReportSchemaDataType_DeleteRecordsForReportSchemaDataTypeOperatorAssociation(schemaOperator uuid, ids text[]) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportschemadatatypeoperator a where a.schemaOperator = schemaOperator and a.schemaDataType = any(ids);
end $$;

-- ReportSchemaOperator

create function vc3reporting.ReportSchemaOperator_GetRecords(ids uuid[]) returns setof vc3reporting.reportschemaoperator language sql stable as $$
	select t.* from vc3reporting.reportschemaoperator t where t.id = any(ids) order by t.sequence, t.id
$$;

create function vc3reporting.ReportSchemaOperator_InsertRecord(name text, expression text, concatExpression text, findRegex text, replaceRegex text, sequence integer, allowMultipleValues boolean)
	returns uuid language plpgsql as $$
#variable_conflict use_variable
declare
	newId uuid;
begin
	insert into vc3reporting.reportschemaoperator as t (name, expression, concatExpression, findRegex, replaceRegex, sequence, allowMultipleValues)
	values (name, expression, concatExpression, findRegex, replaceRegex, sequence, allowMultipleValues) returning t.id into newId;
	return newId;
end $$;

create function vc3reporting.ReportSchemaOperator_UpdateRecord(id uuid, name text, expression text, concatExpression text, findRegex text, replaceRegex text, sequence integer, allowMultipleValues boolean)
	returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reportschemaoperator t set name = name, expression = expression, concatExpression = concatExpression, findRegex = findRegex,
		replaceRegex = replaceRegex, sequence = sequence, allowMultipleValues = allowMultipleValues
	where t.id = id;
end $$;

create function vc3reporting.ReportSchemaOperator_DeleteRecord(id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportschemaoperator t where t.id = id;
end $$;

-- The operators of the data types in ids.
create function vc3reporting.ReportSchemaOperator_GetRecordsForReportSchemaDataTypeOperatorAssociation(ids text[])
	returns table (id uuid, name varchar, expression varchar, concatExpression varchar, findRegex varchar, replaceRegex varchar, sequence integer,
		allowMultipleValues boolean, schemaDataType char(1)) language sql stable as $$
	select t.id, t.name, t.expression, t.concatExpression, t.findRegex, t.replaceRegex, t.sequence, t.allowMultipleValues, a.schemaDataType
	from vc3reporting.reportschemadatatypeoperator a join vc3reporting.reportschemaoperator t on t.id = a.schemaOperator
	where a.schemaDataType = any(ids) order by a.schemaDataType, t.sequence, t.id
$$;

-- id: the data type; ids: its operators.
create function vc3reporting.ReportSchemaOperator_InsertRecordsForReportSchemaDataTypeOperatorAssociation(id text, ids uuid[]) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	insert into vc3reporting.reportschemadatatypeoperator (schemaDataType, schemaOperator) select id, o from unnest(ids) o on conflict do nothing;
end $$;

create function vc3reporting.ReportSchemaOperator_DeleteRecordsForReportSchemaDataTypeOperatorAssociation(schemaDataType text, ids uuid[]) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportschemadatatypeoperator a where a.schemaDataType = schemaDataType and a.schemaOperator = any(ids);
end $$;

-- ReportSchemaSummaryFunction

create function vc3reporting.ReportSchemaSummaryFunction_GetRecords(ids text[]) returns setof vc3reporting.reportschemasummaryfunction language sql stable as $$
	select t.* from vc3reporting.reportschemasummaryfunction t where t.id = any(ids) order by t.sequence, t.id
$$;

create function vc3reporting.ReportSchemaSummaryFunction_InsertRecord(id text, name text, sequence integer, functionExpression text) returns text language plpgsql as $$
#variable_conflict use_variable
begin
	insert into vc3reporting.reportschemasummaryfunction (id, name, sequence, functionExpression) values (id, name, sequence, functionExpression);
	return id;
end $$;

create function vc3reporting.ReportSchemaSummaryFunction_UpdateRecord(id text, name text, sequence integer, functionExpression text) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reportschemasummaryfunction t set name = name, sequence = sequence, functionExpression = functionExpression where t.id = id;
end $$;

create function vc3reporting.ReportSchemaSummaryFunction_DeleteRecord(id text) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportschemasummaryfunction t where t.id = id;
end $$;

-- The summary functions of the data types in ids.
create function vc3reporting.ReportSchemaSummaryFunction_GetRecordsForReportSchemaDataTypeSummaryFunctionAssociation(ids text[])
	returns table (id char(1), name varchar, sequence integer, functionExpression varchar, schemaDataType char(1)) language sql stable as $$
	select t.id, t.name, t.sequence, t.functionExpression, a.schemaDataType
	from vc3reporting.reportschemadatatypesummaryfunction a join vc3reporting.reportschemasummaryfunction t on t.id = a.summaryFunction
	where a.schemaDataType = any(ids) order by a.schemaDataType, t.sequence, t.id
$$;

-- id: the data type; ids: its summary functions.
create function vc3reporting.ReportSchemaSummaryFunction_InsertRecordsForReportSchemaDataTypeSummaryFunctionAssociation(id text, ids text[]) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	insert into vc3reporting.reportschemadatatypesummaryfunction (schemaDataType, summaryFunction) select id, f from unnest(ids) f on conflict do nothing;
end $$;

create function vc3reporting.ReportSchemaSummaryFunction_DeleteRecordsForReportSchemaDataTypeSummaryFunctionAssociation(schemaDataType text, ids text[]) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportschemadatatypesummaryfunction a where a.schemaDataType = schemaDataType and a.summaryFunction = any(ids);
end $$;

-- The summary function of the select columns in ids.
create function vc3reporting.ReportSchemaSummaryFunction_GetRecordsForReportSelectColumnSummaryFunctionAssociation(ids uuid[])
	returns table (id char(1), name varchar, sequence integer, functionExpression varchar, reportSelectColumn uuid) language sql stable as $$
	select t.id, t.name, t.sequence, t.functionExpression, a.reportSelectColumn
	from vc3reporting.reportselectcolumnsummaryfunction a join vc3reporting.reportschemasummaryfunction t on t.id = a.summaryFunction
	where a.reportSelectColumn = any(ids) order by a.reportSelectColumn, t.sequence, t.id
$$;

create function vc3reporting.ReportSchemaSummaryFunction_InsertRecordsForReportSelectColumnSummaryFunctionAssociation(selectColumn uuid, ids text[]) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	insert into vc3reporting.reportselectcolumnsummaryfunction (reportSelectColumn, summaryFunction) select selectColumn, f from unnest(ids) f on conflict do nothing;
end $$;

create function vc3reporting.ReportSchemaSummaryFunction_DeleteRecordsForReportSelectColumnSummaryFunctionAssociation(reportSelectColumn uuid, ids text[]) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportselectcolumnsummaryfunction a where a.reportSelectColumn = reportSelectColumn and a.summaryFunction = any(ids);
end $$;

-- ReportSchemaTable

create function vc3reporting.ReportSchemaTable_GetRecords(ids uuid[]) returns setof vc3reporting.reportschematable language sql stable as $$
	select t.* from vc3reporting.reportschematable t where t.id = any(ids)
$$;

create function vc3reporting.ReportSchemaTable_InsertRecord(name text, tableExpression text, identityExpression text) returns uuid language plpgsql as $$
#variable_conflict use_variable
declare
	newId uuid;
begin
	insert into vc3reporting.reportschematable as t (name, tableExpression, identityExpression) values (name, tableExpression, identityExpression) returning t.id into newId;
	return newId;
end $$;

create function vc3reporting.ReportSchemaTable_UpdateRecord(id uuid, name text, tableExpression text, identityExpression text) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reportschematable t set name = name, tableExpression = tableExpression, identityExpression = identityExpression where t.id = id;
end $$;

create function vc3reporting.ReportSchemaTable_DeleteRecord(id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportschematable t where t.id = id;
end $$;

-- ReportSchemaColumn

create function vc3reporting.ReportSchemaColumn_GetRecords(ids uuid[]) returns setof vc3reporting.reportschemacolumn language sql stable as $$
	select t.* from vc3reporting.reportschemacolumn t where t.id = any(ids) order by t.sequence, t.id
$$;

-- The columns of the schema tables in ids.
create function vc3reporting.ReportSchemaColumn_GetRecordsByTable(ids uuid[]) returns setof vc3reporting.reportschemacolumn language sql stable as $$
	select t.* from vc3reporting.reportschemacolumn t where t.schemaTable = any(ids) order by t.schemaTable, t.sequence, t.id
$$;

-- The child columns of the columns in ids.
create function vc3reporting.ReportSchemaColumn_GetRecordsByParent(ids uuid[]) returns setof vc3reporting.reportschemacolumn language sql stable as $$
	select t.* from vc3reporting.reportschemacolumn t where t.parentSchemaColumn = any(ids) order by t.parentSchemaColumn, t.sequence, t.id
$$;

create function vc3reporting.ReportSchemaColumn_InsertRecord(name text, schemaTable uuid, schemaDataType text, displayExpression text, valueExpression text,
	orderExpression text, linkExpression text, linkFormat text, isSelectColumn boolean, isFilterColumn boolean, isParameterColumn boolean, isGroupColumn boolean,
	isOrderColumn boolean, isAggregated boolean, allowedValuesExpression text, sequence integer, width numeric, description text, parentSchemaColumn uuid)
	returns uuid language plpgsql as $$
#variable_conflict use_variable
declare
	newId uuid;
begin
	insert into vc3reporting.reportschemacolumn as t (name, schemaTable, schemaDataType, displayExpression, valueExpression, orderExpression, linkExpression,
		linkFormat, isSelectColumn, isFilterColumn, isParameterColumn, isGroupColumn, isOrderColumn, isAggregated, allowedValuesExpression, sequence, width,
		description, parentSchemaColumn)
	values (name, schemaTable, schemaDataType, displayExpression, valueExpression, orderExpression, linkExpression,
		linkFormat, isSelectColumn, isFilterColumn, isParameterColumn, isGroupColumn, isOrderColumn, isAggregated, allowedValuesExpression, sequence, width,
		description, parentSchemaColumn)
	returning t.id into newId;
	return newId;
end $$;

create function vc3reporting.ReportSchemaColumn_UpdateRecord(id uuid, name text, schemaTable uuid, schemaDataType text, displayExpression text, valueExpression text,
	orderExpression text, linkExpression text, linkFormat text, isSelectColumn boolean, isFilterColumn boolean, isParameterColumn boolean, isGroupColumn boolean,
	isOrderColumn boolean, isAggregated boolean, allowedValuesExpression text, sequence integer, width numeric, description text, parentSchemaColumn uuid)
	returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reportschemacolumn t set name = name, schemaTable = schemaTable, schemaDataType = schemaDataType, displayExpression = displayExpression,
		valueExpression = valueExpression, orderExpression = orderExpression, linkExpression = linkExpression, linkFormat = linkFormat,
		isSelectColumn = isSelectColumn, isFilterColumn = isFilterColumn, isParameterColumn = isParameterColumn, isGroupColumn = isGroupColumn,
		isOrderColumn = isOrderColumn, isAggregated = isAggregated, allowedValuesExpression = allowedValuesExpression, sequence = sequence, width = width,
		description = description, parentSchemaColumn = parentSchemaColumn
	where t.id = id;
end $$;

create function vc3reporting.ReportSchemaColumn_DeleteRecord(id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportschemacolumn t where t.id = id;
end $$;

-- ReportSchemaColumnAllowedValue

create function vc3reporting.ReportSchemaColumnAllowedValue_GetRecords(ids uuid[]) returns setof vc3reporting.reportschemacolumnallowedvalue language sql stable as $$
	select t.* from vc3reporting.reportschemacolumnallowedvalue t where t.id = any(ids)
$$;

create function vc3reporting.ReportSchemaColumnAllowedValue_GetRecordsBySchemaColumn(ids uuid[]) returns setof vc3reporting.reportschemacolumnallowedvalue language sql stable as $$
	select t.* from vc3reporting.reportschemacolumnallowedvalue t where t.schemaColumn = any(ids) order by t.schemaColumn, t.name
$$;

create function vc3reporting.ReportSchemaColumnAllowedValue_GetAllRecords() returns setof vc3reporting.reportschemacolumnallowedvalue language sql stable as $$
	select t.* from vc3reporting.reportschemacolumnallowedvalue t order by t.schemaColumn, t.name
$$;

create function vc3reporting.ReportSchemaColumnAllowedValue_InsertRecord(schemaColumn uuid, name text, value text, isDynamic boolean) returns uuid language plpgsql as $$
#variable_conflict use_variable
declare
	newId uuid;
begin
	insert into vc3reporting.reportschemacolumnallowedvalue as t (schemaColumn, name, value, isDynamic) values (schemaColumn, name, value, isDynamic) returning t.id into newId;
	return newId;
end $$;

create function vc3reporting.ReportSchemaColumnAllowedValue_UpdateRecord(id uuid, schemaColumn uuid, name text, value text, isDynamic boolean) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reportschemacolumnallowedvalue t set schemaColumn = schemaColumn, name = name, value = value, isDynamic = isDynamic where t.id = id;
end $$;

create function vc3reporting.ReportSchemaColumnAllowedValue_DeleteRecord(id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportschemacolumnallowedvalue t where t.id = id;
end $$;

-- ReportSchemaTableParameter

create function vc3reporting.ReportSchemaTableParameter_GetRecords(ids uuid[]) returns setof vc3reporting.reportschematableparameter language sql stable as $$
	select t.* from vc3reporting.reportschematableparameter t where t.id = any(ids) order by t.sequence, t.id
$$;

create function vc3reporting.ReportSchemaTableParameter_GetRecordsBySchemaTable(ids uuid[]) returns setof vc3reporting.reportschematableparameter language sql stable as $$
	select t.* from vc3reporting.reportschematableparameter t where t.schemaTable = any(ids) order by t.schemaTable, t.sequence, t.id
$$;

create function vc3reporting.ReportSchemaTableParameter_InsertRecord(name text, isRequired boolean, sequence integer, schemaColumn uuid, schemaOperator uuid, schemaTable uuid)
	returns uuid language plpgsql as $$
#variable_conflict use_variable
declare
	newId uuid;
begin
	insert into vc3reporting.reportschematableparameter as t (name, isRequired, sequence, schemaColumn, schemaOperator, schemaTable)
	values (name, isRequired, sequence, schemaColumn, schemaOperator, schemaTable) returning t.id into newId;
	return newId;
end $$;

create function vc3reporting.ReportSchemaTableParameter_UpdateRecord(id uuid, name text, isRequired boolean, sequence integer, schemaColumn uuid, schemaOperator uuid, schemaTable uuid)
	returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reportschematableparameter t set name = name, isRequired = isRequired, sequence = sequence, schemaColumn = schemaColumn,
		schemaOperator = schemaOperator, schemaTable = schemaTable
	where t.id = id;
end $$;

create function vc3reporting.ReportSchemaTableParameter_DeleteRecord(id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportschematableparameter t where t.id = id;
end $$;

-- ReportTypeTable

create function vc3reporting.ReportTypeTable_GetRecords(ids uuid[]) returns setof vc3reporting.reporttypetable language sql stable as $$
	select t.* from vc3reporting.reporttypetable t where t.id = any(ids) order by t.sequence, t.id
$$;

-- The tables that join to the tables in ids.
create function vc3reporting.ReportTypeTable_GetRecordsByJoinTable(ids uuid[]) returns setof vc3reporting.reporttypetable language sql stable as $$
	select t.* from vc3reporting.reporttypetable t where t.joinTable = any(ids) order by t.joinTable, t.sequence, t.id
$$;

create function vc3reporting.ReportTypeTable_InsertRecord(name text, sequence integer, joinExpression text, columnPrefix text, joinMultiplicity text, schemaTable uuid,
	reportType text, joinTable uuid, mergeColumnsIntoJoinTable boolean, allowColumnOverride boolean) returns uuid language plpgsql as $$
#variable_conflict use_variable
declare
	newId uuid;
begin
	insert into vc3reporting.reporttypetable as t (name, sequence, joinExpression, columnPrefix, joinMultiplicity, schemaTable, reportType, joinTable,
		mergeColumnsIntoJoinTable, allowColumnOverride)
	values (name, sequence, joinExpression, columnPrefix, joinMultiplicity, schemaTable, reportType, joinTable, mergeColumnsIntoJoinTable, allowColumnOverride)
	returning t.id into newId;
	return newId;
end $$;

create function vc3reporting.ReportTypeTable_UpdateRecord(id uuid, name text, sequence integer, joinExpression text, columnPrefix text, joinMultiplicity text,
	schemaTable uuid, reportType text, joinTable uuid, mergeColumnsIntoJoinTable boolean, allowColumnOverride boolean) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reporttypetable t set name = name, sequence = sequence, joinExpression = joinExpression, columnPrefix = columnPrefix,
		joinMultiplicity = joinMultiplicity, schemaTable = schemaTable, reportType = reportType, joinTable = joinTable,
		mergeColumnsIntoJoinTable = mergeColumnsIntoJoinTable, allowColumnOverride = allowColumnOverride
	where t.id = id;
end $$;

create function vc3reporting.ReportTypeTable_DeleteRecord(id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reporttypetable t where t.id = id;
end $$;

-- ReportTypeColumn: keyed by (schemaColumn, reportTypeTable); an id in ids is the text 'schemaColumn,reportTypeTable'.

create function vc3reporting.ReportTypeColumn_GetRecords(ids text[]) returns setof vc3reporting.reporttypecolumn language sql stable as $$
	select t.* from vc3reporting.reporttypecolumn t
	join unnest(ids) k on t.schemaColumn = split_part(k, ',', 1)::uuid and t.reportTypeTable = split_part(k, ',', 2)::uuid
	order by t.reportTypeTable, t.sequence
$$;

create function vc3reporting.ReportTypeColumn_GetRecordsByReportTypeTable(ids uuid[]) returns setof vc3reporting.reporttypecolumn language sql as $$
	select t.* from vc3reporting.reporttypecolumn t where t.reportTypeTable = any(ids) order by t.reportTypeTable, t.sequence
$$;

-- Gives the new row back (its caller reads it as a reader).
create function vc3reporting.ReportTypeColumn_InsertRecord(name text, sequence integer, schemaColumn uuid, reportTypeTable uuid)
	returns setof vc3reporting.reporttypecolumn language sql as $$
	insert into vc3reporting.reporttypecolumn (name, sequence, schemaColumn, reportTypeTable)
	values (ReportTypeColumn_InsertRecord.name, ReportTypeColumn_InsertRecord.sequence, ReportTypeColumn_InsertRecord.schemaColumn, ReportTypeColumn_InsertRecord.reportTypeTable)
	returning *
$$;

create function vc3reporting.ReportTypeColumn_UpdateRecord(name text, sequence integer, schemaColumn uuid, reportTypeTable uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reporttypecolumn t set name = name, sequence = sequence where t.schemaColumn = schemaColumn and t.reportTypeTable = reportTypeTable;
end $$;

create function vc3reporting.ReportTypeColumn_DeleteRecord(schemaColumn uuid, reportTypeTable uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reporttypecolumn t where t.schemaColumn = schemaColumn and t.reportTypeTable = reportTypeTable;
end $$;

-- Report

create function vc3reporting.Report_GetRecords(ids uuid[]) returns setof vc3reporting.report language sql stable as $$
	select t.* from vc3reporting.report t where t.id = any(ids)
$$;

-- The reports of the report types in ids.
create function vc3reporting.Report_GetRecordsByType(ids text[]) returns setof vc3reporting.report language sql stable as $$
	select t.* from vc3reporting.report t where t.type = any(ids) order by t.title, t.id
$$;

create function vc3reporting.Report_GetAllRecords() returns setof vc3reporting.report language sql stable as $$
	select t.* from vc3reporting.report t order by t.title, t.id
$$;

-- True when no report other than the given one has the title (compared without case).
create function vc3reporting.Report_IsUniqueTitle(title text, report uuid) returns boolean language sql stable as $$
	select not exists (select 1 from vc3reporting.report t where lower(t.title) = lower(Report_IsUniqueTitle.title) and t.id is distinct from Report_IsUniqueTitle.report)
$$;

create function vc3reporting.Report_InsertRecord(title text, query text, path text, description text, type text, format text) returns uuid language plpgsql as $$
#variable_conflict use_variable
declare
	newId uuid;
begin
	insert into vc3reporting.report as t (title, query, path, description, type, format) values (title, query, path, description, type, format) returning t.id into newId;
	return newId;
end $$;

create function vc3reporting.Report_UpdateRecord(id uuid, title text, query text, path text, description text, type text, format text) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.report t set title = title, query = query, path = path, description = description, type = type, format = format where t.id = id;
end $$;

create function vc3reporting.Report_DeleteRecord(id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.report t where t.id = id;
end $$;

-- ReportColumn

create function vc3reporting.ReportColumn_GetRecords(ids uuid[]) returns setof vc3reporting.reportcolumn language sql stable as $$
	select t.* from vc3reporting.reportcolumn t where t.id = any(ids) order by t.sequence, t.id
$$;

create function vc3reporting.ReportColumn_GetRecordsByReport(ids uuid[]) returns setof vc3reporting.reportcolumn language sql stable as $$
	select t.* from vc3reporting.reportcolumn t where t.report = any(ids) order by t.report, t.sequence, t.id
$$;

-- The report columns of the schema columns in ids.
create function vc3reporting.ReportColumn_GetRecordsByColumn(ids uuid[]) returns setof vc3reporting.reportcolumn language sql stable as $$
	select t.* from vc3reporting.reportcolumn t where t.schemaColumn = any(ids) order by t.report, t.sequence, t.id
$$;

create function vc3reporting.ReportColumn_InsertRecord(sequence integer, report uuid, type text, schemaColumn uuid, reportTypeTable uuid) returns uuid language plpgsql as $$
#variable_conflict use_variable
declare
	newId uuid;
begin
	insert into vc3reporting.reportcolumn as t (sequence, report, type, schemaColumn, reportTypeTable) values (sequence, report, type, schemaColumn, reportTypeTable)
	returning t.id into newId;
	return newId;
end $$;

create function vc3reporting.ReportColumn_UpdateRecord(id uuid, sequence integer, report uuid, type text, schemaColumn uuid, reportTypeTable uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reportcolumn t set sequence = sequence, report = report, type = type, schemaColumn = schemaColumn, reportTypeTable = reportTypeTable where t.id = id;
end $$;

create function vc3reporting.ReportColumn_DeleteRecord(id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportcolumn t where t.id = id;
end $$;

-- ReportOrderColumn: order ('O'), group ('G') and column group ('Y') columns; rows are the reportcolumn row with isAscending.

create function vc3reporting.ReportOrderColumn_GetRecords(ids uuid[])
	returns table (id uuid, sequence integer, report uuid, type char(1), schemaColumn uuid, reportTypeTable uuid, isAscending boolean) language sql stable as $$
	select c.id, c.sequence, c.report, c.type, c.schemaColumn, c.reportTypeTable, o.isAscending
	from vc3reporting.reportcolumn c join vc3reporting.reportordercolumn o on o.id = c.id
	where c.id = any(ids) order by c.sequence, c.id
$$;

create function vc3reporting.ReportOrderColumn_GetRecordsByReport(ids uuid[])
	returns table (id uuid, sequence integer, report uuid, type char(1), schemaColumn uuid, reportTypeTable uuid, isAscending boolean) language sql stable as $$
	select c.id, c.sequence, c.report, c.type, c.schemaColumn, c.reportTypeTable, o.isAscending
	from vc3reporting.reportcolumn c join vc3reporting.reportordercolumn o on o.id = c.id
	where c.report = any(ids) and c.type = 'O' order by c.report, c.sequence, c.id
$$;

create function vc3reporting.ReportGroupColumn_GetRecordsByReport(ids uuid[])
	returns table (id uuid, sequence integer, report uuid, type char(1), schemaColumn uuid, reportTypeTable uuid, isAscending boolean) language sql stable as $$
	select c.id, c.sequence, c.report, c.type, c.schemaColumn, c.reportTypeTable, o.isAscending
	from vc3reporting.reportcolumn c join vc3reporting.reportordercolumn o on o.id = c.id
	where c.report = any(ids) and c.type = 'G' order by c.report, c.sequence, c.id
$$;

create function vc3reporting.ReportColumnGroupColumn_GetRecordsByReport(ids uuid[])
	returns table (id uuid, sequence integer, report uuid, type char(1), schemaColumn uuid, reportTypeTable uuid, isAscending boolean) language sql stable as $$
	select c.id, c.sequence, c.report, c.type, c.schemaColumn, c.reportTypeTable, o.isAscending
	from vc3reporting.reportcolumn c join vc3reporting.reportordercolumn o on o.id = c.id
	where c.report = any(ids) and c.type = 'Y' order by c.report, c.sequence, c.id
$$;

-- Runs after ReportColumn_InsertRecord, with the id that made.
create function vc3reporting.ReportOrderColumn_InsertRecord(isAscending boolean, id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	insert into vc3reporting.reportordercolumn (id, isAscending) values (id, isAscending);
end $$;

create function vc3reporting.ReportOrderColumn_UpdateRecord(isAscending boolean, id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reportordercolumn t set isAscending = isAscending where t.id = id;
end $$;

create function vc3reporting.ReportOrderColumn_DeleteRecord(id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportordercolumn t where t.id = id;
end $$;

-- ReportFilterColumn: filter ('F') and parameter ('P') columns; rows are the reportcolumn row with schemaOperator and nullable.

create function vc3reporting.ReportFilterColumn_GetRecords(ids uuid[])
	returns table (id uuid, sequence integer, report uuid, type char(1), schemaColumn uuid, reportTypeTable uuid, schemaOperator uuid, nullable boolean)
	language sql stable as $$
	select c.id, c.sequence, c.report, c.type, c.schemaColumn, c.reportTypeTable, f.schemaOperator, f.nullable
	from vc3reporting.reportcolumn c join vc3reporting.reportfiltercolumn f on f.id = c.id
	where c.id = any(ids) order by c.sequence, c.id
$$;

create function vc3reporting.ReportFilterColumn_GetRecordsByReport(ids uuid[])
	returns table (id uuid, sequence integer, report uuid, type char(1), schemaColumn uuid, reportTypeTable uuid, schemaOperator uuid, nullable boolean)
	language sql stable as $$
	select c.id, c.sequence, c.report, c.type, c.schemaColumn, c.reportTypeTable, f.schemaOperator, f.nullable
	from vc3reporting.reportcolumn c join vc3reporting.reportfiltercolumn f on f.id = c.id
	where c.report = any(ids) and c.type = 'F' order by c.report, c.sequence, c.id
$$;

create function vc3reporting.ReportParameterColumn_GetRecordsByReport(ids uuid[])
	returns table (id uuid, sequence integer, report uuid, type char(1), schemaColumn uuid, reportTypeTable uuid, schemaOperator uuid, nullable boolean)
	language sql stable as $$
	select c.id, c.sequence, c.report, c.type, c.schemaColumn, c.reportTypeTable, f.schemaOperator, f.nullable
	from vc3reporting.reportcolumn c join vc3reporting.reportfiltercolumn f on f.id = c.id
	where c.report = any(ids) and c.type = 'P' order by c.report, c.sequence, c.id
$$;

-- Runs after ReportColumn_InsertRecord, with the id that made.
create function vc3reporting.ReportFilterColumn_InsertRecord(id uuid, schemaOperator uuid, nullable boolean) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	insert into vc3reporting.reportfiltercolumn (id, schemaOperator, nullable) values (id, schemaOperator, nullable);
end $$;

create function vc3reporting.ReportFilterColumn_UpdateRecord(id uuid, schemaOperator uuid, nullable boolean) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reportfiltercolumn t set schemaOperator = schemaOperator, nullable = nullable where t.id = id;
end $$;

create function vc3reporting.ReportFilterColumn_DeleteRecord(id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportfiltercolumn t where t.id = id;
end $$;

-- ReportSelectColumn ('S'): the reportcolumn row with the label of its own row; its summary function is kept through the
-- ReportSchemaSummaryFunction_*ForReportSelectColumnSummaryFunctionAssociation functions and given here as summaryFunction.

create function vc3reporting.ReportSelectColumn_GetRecords(ids uuid[])
	returns table (id uuid, sequence integer, report uuid, type char(1), schemaColumn uuid, reportTypeTable uuid, label varchar, summaryFunction char(1)) language sql stable as $$
	select c.id, c.sequence, c.report, c.type, c.schemaColumn, c.reportTypeTable, s.label,
		(select a.summaryFunction from vc3reporting.reportselectcolumnsummaryfunction a where a.reportSelectColumn = c.id order by a.summaryFunction limit 1)
	from vc3reporting.reportcolumn c join vc3reporting.reportselectcolumn s on s.id = c.id
	where c.id = any(ids) order by c.sequence, c.id
$$;

create function vc3reporting.ReportSelectColumn_GetRecordsByReport(ids uuid[])
	returns table (id uuid, sequence integer, report uuid, type char(1), schemaColumn uuid, reportTypeTable uuid, label varchar, summaryFunction char(1)) language sql stable as $$
	select c.id, c.sequence, c.report, c.type, c.schemaColumn, c.reportTypeTable, s.label,
		(select a.summaryFunction from vc3reporting.reportselectcolumnsummaryfunction a where a.reportSelectColumn = c.id order by a.summaryFunction limit 1)
	from vc3reporting.reportcolumn c join vc3reporting.reportselectcolumn s on s.id = c.id
	where c.report = any(ids) and c.type = 'S' order by c.report, c.sequence, c.id
$$;

-- Runs after ReportColumn_InsertRecord, with the id that made.
create function vc3reporting.ReportSelectColumn_InsertRecord(label varchar, id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	insert into vc3reporting.reportselectcolumn (id, label) values (id, label);
end $$;

create function vc3reporting.ReportSelectColumn_UpdateRecord(label varchar, id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reportselectcolumn t set label = label where t.id = id;
end $$;

create function vc3reporting.ReportSelectColumn_DeleteRecord(id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportselectcolumn t where t.id = id;
end $$;

-- ReportColumnParameterValue

create function vc3reporting.ReportColumnParameterValue_GetRecords(ids uuid[]) returns setof vc3reporting.reportcolumnparametervalue language sql stable as $$
	select t.* from vc3reporting.reportcolumnparametervalue t where t.id = any(ids)
$$;

create function vc3reporting.ReportColumnParameterValue_GetRecordsByReportColumn(ids uuid[]) returns setof vc3reporting.reportcolumnparametervalue language sql stable as $$
	select t.* from vc3reporting.reportcolumnparametervalue t where t.reportColumn = any(ids) order by t.reportColumn, t.added
$$;

create function vc3reporting.ReportColumnParameterValue_InsertRecord(valueExpression text, reportColumn uuid, schemaTableParameter uuid) returns uuid language plpgsql as $$
#variable_conflict use_variable
declare
	newId uuid;
begin
	insert into vc3reporting.reportcolumnparametervalue as t (valueExpression, reportColumn, schemaTableParameter) values (valueExpression, reportColumn, schemaTableParameter)
	returning t.id into newId;
	return newId;
end $$;

create function vc3reporting.ReportColumnParameterValue_UpdateRecord(id uuid, valueExpression text, reportColumn uuid, schemaTableParameter uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reportcolumnparametervalue t set valueExpression = valueExpression, reportColumn = reportColumn, schemaTableParameter = schemaTableParameter
	where t.id = id;
end $$;

create function vc3reporting.ReportColumnParameterValue_DeleteRecord(id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportcolumnparametervalue t where t.id = id;
end $$;

-- ReportFilterValue

create function vc3reporting.ReportFilterValue_GetRecords(ids uuid[]) returns setof vc3reporting.reportfiltervalue language sql stable as $$
	select t.* from vc3reporting.reportfiltervalue t where t.id = any(ids)
$$;

create function vc3reporting.ReportFilterValue_GetRecordsByFilterColumn(ids uuid[]) returns setof vc3reporting.reportfiltervalue language sql stable as $$
	select t.* from vc3reporting.reportfiltervalue t where t.filterColumn = any(ids) order by t.filterColumn, t.added
$$;

create function vc3reporting.ReportFilterValue_InsertRecord(valueExpression text, filterColumn uuid, isDynamic boolean) returns uuid language plpgsql as $$
#variable_conflict use_variable
declare
	newId uuid;
begin
	insert into vc3reporting.reportfiltervalue as t (valueExpression, filterColumn, isDynamic) values (valueExpression, filterColumn, isDynamic) returning t.id into newId;
	return newId;
end $$;

create function vc3reporting.ReportFilterValue_UpdateRecord(id uuid, valueExpression text, filterColumn uuid, isDynamic boolean) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	update vc3reporting.reportfiltervalue t set valueExpression = valueExpression, filterColumn = filterColumn, isDynamic = isDynamic where t.id = id;
end $$;

create function vc3reporting.ReportFilterValue_DeleteRecord(id uuid) returns void language plpgsql as $$
#variable_conflict use_variable
begin
	delete from vc3reporting.reportfiltervalue t where t.id = id;
end $$;
