/*
 * Renders editors for report column parameter values: either every parameter of a row, each
 * stacked under its name, or the single named parameter for this column. Each editor calls a
 * registered client script on change. That script rebuilds the row's label input from the row's
 * column name and the parameter values met in earlier cells. ReportColumnEditor creates one named
 * instance per distinct parameter name.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

using OBSAVEL.ComponentModel;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Web.UI;

namespace OBSAVEL.Reporting.WebUI
{
    public class ParameterColumn : BaseReportColumn
    {
        /// <summary>
        /// Null means the column shows all of a row's parameters; otherwise it shows only the
        /// parameter with this name.
        /// </summary>
        string parameterName;

        public ParameterColumn()
        {
            HeaderText = "For";            
        }

        public ParameterColumn(string parameterName) 
        {
            this.parameterName = parameterName;
            HeaderText = parameterName;
        }

        public override void Initialize()
        {
            base.Initialize ();

            // The registered script relies on jQuery's $ function.
            JQuery.Include();

// Registered under one type and key, so the block is emitted once per page however many instances
// exist. The script walks the row's cells left to right and gathers values from inputs and selects
// marked parameter. It writes into the input marked label the column name, plus ' - ' and the
// gathered values when any exist. With 'Sum' and '5' gathered before it, a label for Amount
// becomes 'Amount - Sum, 5'. The column name comes from the text of the cell whose header reads
// NameColumn.Header.
Owner.Page.ClientScript.RegisterClientScriptBlock(typeof(ParameterColumn), "UpdateLabel", @"

<script type=""text/javascript"">
	function updateLabel(sender)
	{
		try
		{
			var row		= sender.parentNode.parentNode;
			var params	= '';
			var columnName = '';
			
			for (var cell = 0; cell < row.cells.length; cell++)
			{
				var tags = $(row.cells[cell]).find('INPUT')
				for (var node = 0; node < tags.length; node++)
				{
					var control = tags[node];
					if ($(control).attr('label') != null)
					{
						if(control.value.length > 0 && control.value != columnName)
							columnName = control.value.split(' - ', 1);

						control.value = columnName;

						if(params != '')
							control.value = control.value + ' - ' + params;

						if ($(control).attr('maxLength') > 0) control.value = control.value.substring(0,$(control).attr('maxLength')-1)
					}

					if ($(control).attr('parameter') != null && control.value.length > 0)
						params = params == '' ? control.value : params + ', '  + control.value;
				}

				tags = $(row.cells[cell]).find('SELECT')
				for (var node = 0; node < tags.length; node++)
				{
					var control = tags[node];
					if ($(control).attr('parameter') != null)
					{
						var value = control.options[control.selectedIndex].text;
						if (value.length > 0)
							params = params == '' ? value : params + ', '  + value;
					}
				}

               if($($(row).parent().children().first().attr('cells')[cell]).html() == """ + NameColumn.Header + @""")
					columnName = $(row.cells[cell]).contents().filter(function(){return this.nodeType == 3}).text();
			}
		}
		catch (e)
		{}
	}
</script>
				");
        }

        protected override void CreateEditorControls(ReportColumn column, TableCell cell)
        {
            if (parameterName == null)
            {
                foreach(ReportColumnParameterValue parameter in column.ParameterValues)
                {
                    cell.Controls.Add(new FieldValue("Parameter.Name"));
                    cell.Controls.Add(new LiteralControl(":<br>"));
                    CreateEditorControl(parameter, cell);
                    cell.Controls.Add(new LiteralControl("<br>"));
                }
            }
            else
            {
                // A row without this parameter gets an empty cell, since each parameter column is
                // shared by all rows.
                ReportColumnParameterValue parameter = column.ParameterValues[parameterName];
                if (parameter != null)
                    CreateEditorControl(parameter, cell);
            }
        }

        private void CreateEditorControl(ReportColumnParameterValue parameter, TableCell cell)
        {
            Field ctrl = new Field(PropertyReflector.GetProperty(new DynamicPropertyDescriptor(parameter)));
            ctrl.Template = "editGrid";
            // The onchange call and the parameter attribute are what tie this editor to the
            // updateLabel script.
            ctrl.Attributes.Add("onchange", "updateLabel(this)");
            ctrl.Attributes.Add("parameter", parameter.Parameter.Name);
            cell.Controls.Add(ctrl);

            if (!string.IsNullOrEmpty(parameter.Description))
                cell.Controls.Add(new LiteralControl(ReportColumnEditor.CreateHelp(parameter.Description)));
        }
    }
}
