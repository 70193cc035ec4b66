-- The example site's data (PostgreSQL; load after src/Design/Data/Schema.sql and ReferenceData.sql): three small tables
-- of sales in the schema "example", and the report type "Sales" over them that the designer starts from.

drop schema if exists example cascade;
create schema example;

create table example.region (
	id char(1) primary key,
	name varchar(50) not null
);

create table example.customer (
	id integer primary key,
	name varchar(100) not null,
	region char(1) not null references example.region,
	since date not null,
	active boolean not null
);

create table example.sale (
	id integer primary key,
	customer integer not null references example.customer,
	saleDate date not null,
	product varchar(50) not null,
	amount numeric(12, 2) not null
);

insert into example.region (id, name) values ('N', 'North'), ('S', 'South'), ('E', 'East'), ('W', 'West');

insert into example.customer (id, name, region, since, active) values
	(1, 'Acme', 'N', '2019-03-01', true),
	(2, 'Brightside', 'S', '2021-07-15', true),
	(3, 'Copperfield', 'E', '2018-01-10', false),
	(4, 'Dunmore', 'W', '2022-11-30', true);

insert into example.sale (id, customer, saleDate, product, amount) values
	(1, 1, '2023-02-03', 'Widget', 120.00),
	(2, 1, '2024-05-20', 'Gadget', 75.50),
	(3, 2, '2023-09-12', 'Widget', 240.00),
	(4, 3, '2024-01-08', 'Gizmo', 15.25),
	(5, 4, '2024-06-30', 'Gadget', 99.99);

-- The report type: Sales joined to its Customer, the customer joined to its Region.
insert into vc3reporting.reporttype (id, name, isEditable, description) values
	('E', 'Sales', true, 'Sales of the example site, with their customers and regions');

insert into vc3reporting.reporttypeformat (reportType, format) values ('E', 'T'), ('E', 'G');

-- Schema tables. Sale takes the parameter Year: {Year} is filled with the value the report's column gives it.
insert into vc3reporting.reportschematable (id, name, tableExpression, identityExpression) values
	('e0000000-0000-0000-0000-000000000001', 'Sale', '(select * from example.sale where {Year} is null or extract(year from saleDate) = {Year})', 'id'),
	('e0000000-0000-0000-0000-000000000002', 'Customer', 'example.customer', 'id'),
	('e0000000-0000-0000-0000-000000000003', 'Region', 'example.region', 'id');

-- Schema columns: the data types of ReferenceData.sql (S string, N number, D date, B boolean). Customer's Region has
-- allowed values (a query of id and name), and so has Year, the parameter of Sale: their filters tick them.
insert into vc3reporting.reportschemacolumn (id, name, schemaTable, schemaDataType, valueExpression, isSelectColumn, isFilterColumn,
		isParameterColumn, isGroupColumn, isOrderColumn, allowedValuesExpression, sequence, width, description) values
	('e0000000-0000-0000-0001-000000000001', 'Date', 'e0000000-0000-0000-0000-000000000001', 'D', 'saleDate', true, true, true, true, true, null, 1, 1, 'The day of the sale'),
	('e0000000-0000-0000-0001-000000000002', 'Product', 'e0000000-0000-0000-0000-000000000001', 'S', 'product', true, true, true, true, true, null, 2, 1.5, 'What was sold'),
	('e0000000-0000-0000-0001-000000000003', 'Amount', 'e0000000-0000-0000-0000-000000000001', 'N', 'amount', true, true, true, false, true, null, 3, 1, 'The amount of the sale'),
	('e0000000-0000-0000-0001-000000000004', 'Year', 'e0000000-0000-0000-0000-000000000001', 'N', 'extract(year from {this}.saleDate)', true, true, true, true, true,
		'select distinct extract(year from saleDate)::integer as id, extract(year from saleDate)::integer as name from example.sale order by 1', 4, 0.75, 'The year of the sale'),
	('e0000000-0000-0000-0001-000000000011', 'Name', 'e0000000-0000-0000-0000-000000000002', 'S', 'name', true, true, true, true, true, null, 1, 2, 'The customer''s name'),
	('e0000000-0000-0000-0001-000000000012', 'Region', 'e0000000-0000-0000-0000-000000000002', 'S', 'region', true, true, true, true, true,
		'select id, name from example.region order by name', 2, 1, 'The customer''s region'),
	('e0000000-0000-0000-0001-000000000013', 'Since', 'e0000000-0000-0000-0000-000000000002', 'D', 'since', true, true, false, false, true, null, 3, 1, null),
	('e0000000-0000-0000-0001-000000000014', 'Active', 'e0000000-0000-0000-0000-000000000002', 'B', 'active', true, true, false, true, true, null, 4, 0.75, null),
	('e0000000-0000-0000-0001-000000000021', 'Name', 'e0000000-0000-0000-0000-000000000003', 'S', 'name', true, true, true, true, true, null, 1, 1.5, 'The region''s name');

insert into vc3reporting.reportschematableparameter (id, name, isRequired, sequence, schemaColumn, schemaOperator, schemaTable)
select 'e0000000-0000-0000-0002-000000000001', 'Year', false, 1, 'e0000000-0000-0000-0001-000000000004', o.id, 'e0000000-0000-0000-0000-000000000001'
from vc3reporting.reportschemaoperator o where o.name = 'Equals';

-- The join tree: Sales joins to no other table, so it is the type's primary table.
insert into vc3reporting.reporttypetable (id, name, columnPrefix, joinExpression, sequence, schemaTable, reportType, joinTable, joinMultiplicity) values
	('e0000000-0000-0000-0003-000000000001', 'Sales', null, null, 1, 'e0000000-0000-0000-0000-000000000001', 'E', null, null),
	('e0000000-0000-0000-0003-000000000002', 'Customer', 'Customer', '{left}.customer = {right}.id', 2, 'e0000000-0000-0000-0000-000000000002', 'E',
		'e0000000-0000-0000-0003-000000000001', 'I'),
	('e0000000-0000-0000-0003-000000000003', 'Region', 'Region', '{left}.region = {right}.id', 3, 'e0000000-0000-0000-0000-000000000003', 'E',
		'e0000000-0000-0000-0003-000000000002', 'L');

-- Every schema column of a table is a column of its report type table, under the schema column's name.
insert into vc3reporting.reporttypecolumn (schemaColumn, reportTypeTable, name, sequence)
select c.id, t.id, c.name, c.sequence
from vc3reporting.reportschemacolumn c join vc3reporting.reporttypetable t on t.schemaTable = c.schemaTable
where t.reportType = 'E';
