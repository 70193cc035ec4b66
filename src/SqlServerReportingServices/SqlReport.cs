/*
 * Represents one report in the reporting service, identified by its path, and renders it in any of
 * a shared set of output formats. Parameters are fetched from the service only on first access and
 * split into user-facing ones and contextual ones, whose values are computed from a ReportContext.
 * Both sets are sent on every render, either through the SOAP adapter or through an external proxy
 * process that is driven over its standard input and output. Each render is timed into a per-Id
 * Stats object kept in a static table, and EstimateCost reads its mean and standard deviation. Any
 * change to a loaded parameter's values marks the report dirty, which switches off the
 * serialization optimization.
 */
using System;
using System.Web;
using System.Text;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;

using OBSAVEL.ComponentModel;
using OBSAVEL.Collections;
using OBSAVEL.Reporting.SqlServerReportingServices.ReportService;
using OBSAVEL.Util;
using OBSAVEL.Reporting;
using System.IO;
using PostSharp.Laos;
using OBSAVEL.Reporting.Design;
using OBSAVEL.Diagnostics;
using System.Net;
using System.Reflection;

using ExoGraph;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
    [Serializable]
    public class SqlReport : CatalogItem, IReport, ISerializationController
    {
    	// use hashtable so disposal of the underlying object doesn't affect state cache of the primary deployment instance
    	static Hashtable executionStats = new Hashtable();

    	/// <summary>
    	/// Shared by all instances and built once, on first read of SupportedFormats.
    	/// </summary>
    	static OutputFormatList supportedFormats;

        /// <summary>
        /// Render takes the proxy path only when this is Renderer.Proxy; the default is SOAP.
        /// </summary>
        private Renderer renderMethod = Renderer.Soap;
        
        /// <summary>
        /// Stays null until Parameters is first read, and that same read also fills
        /// contextualParameters.
        /// </summary>
        [ConstClone]
        private ReportParameterList parameters;
        /// <summary>
        /// Holds parameters whose values come from the report context; Parameters does not expose
        /// them, but GetRenderParams and RenderExe send them along with the others.
        /// </summary>
        [ConstClone]
        private ReportParameterList contextualParameters;
        
        /// <summary>
        /// Only ever set to true, by parameters_Changed; once it is set, GetOptimizations returns
        /// None.
        /// </summary>
        private bool parametersDirty = false;

        /// <summary>
        /// When false, RenderSoap neither reuses nor saves a session id.
        /// </summary>
        private bool allowCaching = true; 

		#region Constructor(s)

        /// <summary>
        /// Only the path is stored; nothing is fetched from the service until Parameters is read.
        /// </summary>
        public SqlReport(string path) : base(path)
		{
        }

        #endregion

        #region Properties

        public Renderer RenderMethod
        {
            get { return renderMethod; }
            set { renderMethod = value; }
        }
        /// <summary>
        /// Loads render parameters into <i>RenderParam</i> strings in a format the web service understands.
        /// </summary>
        private IList GetRenderParams(ReportingServiceAdapter rsa)
        {
            IList renderParams = rsa.NewParameterValueList();
            // C# evaluates arguments left to right, so the Parameters getter runs and loads
            // contextualParameters before that field is read for the second argument. Each entry
            // becomes a name plus its raw Value.Value.
            foreach (SqlReportParameter param in new Union(Parameters, contextualParameters))
                renderParams.Add(rsa.NewParameterValue(param.Name, param.Value.Value));
            return renderParams;
        }
        /// <summary>
        /// Gets a <see cref="SqlReport"/> whose <see cref="IBusinessObject.Identifier"/>
        /// property matches <paramref name="path"/>.
        /// </summary>
        /// <param name="path">Value to match against <see cref="IBusinessObject.Identifier"/> properties</param>
        /// <returns>A <see cref="SqlReport"/> whose <see cref="IBusinessObject.Identifier"/>
        /// property matches <paramref name="path"/>.</returns>
        public static SqlReport GetInstance(string path)
		{
			// The path is converted to its app-relative form before lookup, so the instance is
			// matched on that form rather than on the caller's spelling.
			string relpath = ReportingServiceUtil.ToAppRelativePath(path);
			return (SqlReport)BusinessObject.GetInstance(typeof(SqlReport), relpath);
		}
        public string Id
		{
			// Id doubles as the key into executionStats.
			get { return Path; }
		}
        public bool IsRunnable
		{
            get
            {
                // Only Parameters is checked; contextual parameters never block a run.
                foreach (IReportParameter parameter in Parameters)
                {
                    bool parameterValid;
                    if (parameter.IsRequired)
                    {
                        // A required parameter passes only if it has no outstanding dependencies.
                        // When it has valid values, its value must be one of them; otherwise its
                        // string form must be non-empty. For example, a required parameter with no
                        // valid values and value "" makes the report not runnable.
                        if (parameter.HasOutstandingDependencies)
                            parameterValid = false;
                        else if (parameter.ValidValues.Count > 0)
                            parameterValid = parameter.ValidValues.Contains(parameter.Value);
                        else
                            parameterValid = parameter.ValidValues.Count > 0 || parameter.Value.ToString() != "";
                    }
                    else
                        parameterValid = true;
                    if (!parameterValid)
                        return false;
                }
                return true;
            }
		}
        public bool AllowCaching
        {
            get { return allowCaching; }
            set { allowCaching = value; }
        }
        public ReportParameterList Parameters
		{
			get 
			{
				// delayed loading of parameters
				if(parameters == null)
				{
                    // Passing null asks the adapter for a new list; RefreshParameters passes the
                    // existing list instead.
                    ReportingServiceAdapter rsAdapter = ReportingServiceAdapter.Create();
        			// NOTE: the GetReportParameters() method requires only the
			        // Identifier so no other property are initialized	
        			List<SqlReportParameter> rparams = rsAdapter.GetReportParameters(this, null);

			        parameters = new ReportParameterList(this);
                    contextualParameters = new ReportParameterList(this);

                    //Hack to pick up special parameters
                    ReportContext contextInstance = null;

                    bool hasDynamic = false;

                    // The first pass looks for ctx__reportid, whose Label names the report used to
                    // build the context, and stops as soon as it finds it. A label starting with
                    // "=" marks the set as dynamic, and dynamic parameters without ctx__reportid
                    // get a context created from null.
                    foreach (SqlReportParameter param in rparams)
                    {
                        if (param.Name == "ctx__reportid")
                        {
                            hasDynamic = true;
                            contextInstance = ReportContext.CreateContext(Report.GetInstance(param.Label));
                            break;
                        }
                        else
                            if (param.Label.StartsWith("="))
                            hasDynamic = true;
                    }
                    // we must obtain a context to get any dynamic properties
                    if (hasDynamic && contextInstance == null)
                        contextInstance = ReportContext.CreateContext(null);

                    // The second pass drops ctx__reportid. A contextual parameter gets its value
                    // by evaluating its ContextExpression against contextInstance, read through
                    // PropertyReflector.
                    foreach (SqlReportParameter param in rparams)
                        if (param.Name != "ctx__reportid")
                        {
                            if (param.IsContextual)
                            {
                                PropertyReflector pr = PropertyReflector.GetProperty(contextInstance, param.ContextExpression);
                                param.Value = new ReportParameterValue(pr.GetValue(contextInstance));
                                contextualParameters.Add(param);
                            }
                            else
                                parameters.Add(param);
                            // Every kept parameter subscribes, contextual ones included, so edits
                            // to any of them mark the report dirty.
                            param.Values.Changed += new ListChangeEventHandler(parameters_Changed);
                        }
				}
				// Later calls return this cached list without contacting the service.
				return parameters;
			}
		}
        
        /// <summary>
        /// All event arguments are ignored; any add or remove in a parameter's Values is enough to
        /// set the flag.
        /// </summary>
        public void parameters_Changed(IList sender, int addedIndex, object addedValue, int removedIndex, object removedValue)
        {
            parametersDirty = true;
        }
        public OutputFormatList SupportedFormats
		{
			get 
			{
                // Double-checked locking on the type object ensures only one thread builds the
                // list.
                if (supportedFormats == null)
                    lock (typeof(SqlReport))
                    {
                        if (supportedFormats == null)
                        {
                            // Eight formats are registered, and their names are the keys used to
                            // look them up, as EstimateCost does with "HtmlFragment".
                            OutputFormatList formats = new OutputFormatList();
                            SqlHtmlOutputFormat htmlFragment3_2 = new SqlHtmlOutputFormat("HtmlFragment3.2");
                            htmlFragment3_2.Toolbar = false;
                            htmlFragment3_2.HtmlFragment = true;
                            htmlFragment3_2.HtmlVersion = HtmlVersion.HTML32;
                            formats.Add(htmlFragment3_2);
                            // Unlike the other two fragments, this one leaves HtmlVersion at the
                            // format's default.
                            SqlHtmlOutputFormat htmlFragment = new SqlHtmlOutputFormat("HtmlFragment");
                            htmlFragment.Toolbar = false;
                            htmlFragment.HtmlFragment = true;
                            formats.Add(htmlFragment);
                            SqlHtmlOutputFormat htmlFragment5 = new SqlHtmlOutputFormat("HtmlFragment5");
                            htmlFragment5.Toolbar = false;
                            htmlFragment5.HtmlFragment = true;
                            htmlFragment5.HtmlVersion = HtmlVersion.HTML50;
                            formats.Add(htmlFragment5);
                            SqlMhtmlOutputFormat mhtmlFragment = new SqlMhtmlOutputFormat("MHtmlFragment");
                            mhtmlFragment.MHTMLFragment = true;
                            formats.Add(mhtmlFragment);
                            SqlExcelOutputFormat excel = new SqlExcelOutputFormat("Excel");
                            formats.Add(excel);
                            SqlPowerPointOutputFormat powerpoint = new SqlPowerPointOutputFormat("ASPPT");
                            formats.Add(powerpoint);
                            SqlPdfOutputFormat pdf = new SqlPdfOutputFormat("PDF");
                            formats.Add(pdf);
                            SqlImageOutputFormat image = new SqlImageOutputFormat("IMAGE");
                            formats.Add(image);
                            // Other threads see the list only once it is full.
                            supportedFormats = formats;
                        }
                    }
                return supportedFormats;
			}
		}

		#endregion
        
        #region Methods

		#region IReportRenderer Members
        
        public RenderedReport Render(OutputFormat format)
        {
            // Any value other than Proxy falls through to SOAP.
            if (RenderMethod == Renderer.Proxy)
                return RenderExe(format);
            else // default case
                return RenderSoap(format);
        }
        
        /// <summary>
        /// Uses the webservice to render the report
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        private RenderedReport RenderSoap(OutputFormat format)
        {
            // A null manager turns off session reuse for the rest of this call.
            SessionManager sessionManager = AllowCaching ? Settings.Current.SessionManager : null;

            ReportingServiceAdapter rsAdapter = ReportingServiceAdapter.Create();

            // A session id saved for this report is handed to the adapter. Afterwards, whatever id
            // the adapter holds is stored to expire SessionExpires seconds from now; with 300,
            // that is five minutes after the render.
            if (sessionManager != null)
                rsAdapter.SessionId = sessionManager.GetSessionId(this);

            // The TimeSample is given this report's shared Stats, so the render's timing feeds
            // EstimateCost.
            RenderedReport rendered = rsAdapter.RenderReport(Path, GetRenderParams(rsAdapter), (SqlOutputFormat)format, new TimeSample(Stats));

            if (sessionManager != null)
                sessionManager.SaveSessionId(this, rsAdapter.SessionId, DateTime.Now.AddSeconds(Settings.Current.SessionExpires));

            return rendered;
        }
        /// <summary>
        /// Uses proxy to render the report
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        private RenderedReport RenderExe(OutputFormat format)
        {
            TimeSample sample = new TimeSample(Stats);
            // An empty ProxyExe falls back to SOAP, which creates its own TimeSample.
            if (Settings.Current.ProxyExe.Length == 0)
                return RenderSoap(format);

            SqlOutputFormat sqlFormat = (SqlOutputFormat)format;

            // Builds the script written to the proxy's standard input, one "-flag value" line per
            // setting. The output format is serialized to Base64 so it fits on a single line.
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("-v {0}" + Environment.NewLine, Settings.Current.Version);
            sb.AppendFormat("-t {0}" + Environment.NewLine, Settings.Current.Timeout);
            sb.AppendFormat("-u {0}" + Environment.NewLine, Path);
            sb.AppendFormat("-f {0}" + Environment.NewLine, SerializationUtil.SerializeBase64(sqlFormat));

            // Only a NetworkCredential is accepted; any other credential type throws before a
            // process is started.
            NetworkCredential creds = Settings.Current.Credentials as NetworkCredential;
            if (creds == null)
                throw new ApplicationException("Invalid credentials");

            sb.AppendFormat("-U {0}" + Environment.NewLine, creds.UserName);
            sb.AppendFormat("-P {0}" + Environment.NewLine, creds.Password);
            sb.AppendFormat("-D {0}" + Environment.NewLine, creds.Domain);
            sb.AppendFormat("-x {0}" + Environment.NewLine, Settings.Current.Url);
            sb.AppendFormat("-l {0}" + Environment.NewLine, Settings.Current.ExcecutionUrl);
            // Every parameter from both lists becomes a "-p name=value" line, using the value's
            // ToString.
            foreach (SqlReportParameter p in new Union(Parameters, contextualParameters))
                sb.AppendFormat("-p {0}={1}" + Environment.NewLine, p.Name, p.Value.Value.ToString());

            Process subProcess = new Process();
            // Outside a web request ProxyExe is used as given; inside one it is resolved against
            // the application root.
            subProcess.StartInfo.FileName = HttpContext.Current == null ? Settings.Current.ProxyExe : System.IO.Path.Combine(HttpContext.Current.Server.MapPath("~/"), Settings.Current.ProxyExe);
            subProcess.StartInfo.UseShellExecute = false;
            // Standard input carries the script and standard output carries the response, so both
            // must be redirected.
            subProcess.StartInfo.RedirectStandardInput = true;
            subProcess.StartInfo.RedirectStandardOutput = true;
            subProcess.StartInfo.CreateNoWindow = true;

            try
            {
                subProcess.Start();
            }
            catch (Exception e)
            {
                // A start failure is wrapped, sent to Notifier and rethrown, so no output is ever
                // read in that case.
                ApplicationException ex = new ApplicationException("Failed to start report proxy", e);
                Notifier.NotifyAll(ex);
                throw ex;
            }

            subProcess.StandardInput.Write(sb.ToString());
            subProcess.StandardInput.Flush();
            // The proxy receives end of input only when standard input is closed, which happens
            // before any output is read.
            subProcess.StandardInput.Close();

            // The first response line is a content length. A negative value means failure, and the
            // rest of the output is then error text. Otherwise the lines that follow are the MIME
            // type, a Base64 adapter, the resource count, one path per resource, and then the raw
            // report body.
            long contentLength = long.Parse(ReadLine(subProcess.StandardOutput.BaseStream));
            if (contentLength >= 0)
            {
            	string mimeType = ReadLine(subProcess.StandardOutput.BaseStream);

            	ReportingServiceAdapter rsAdapter = (ReportingServiceAdapter)SerializationUtil.DeserializeBase64(ReadLine(subProcess.StandardOutput.BaseStream));

            	int resourceCount = int.Parse(ReadLine(subProcess.StandardOutput.BaseStream));

            	// The steps are the body plus one per resource; 3 resources give 4 steps.
            	sample.Steps = 1 + resourceCount;

            	ReportResourceList resources = new ReportResourceList();
            	if (resourceCount>0)
            	{
            		// One parameter list, built with the deserialized adapter, is shared by every
            		// resource.
            		IList renderParams = GetRenderParams(rsAdapter);
            		for (int i=0; i<resourceCount; i++)
            		{
            			string resourcePath = ReadLine(subProcess.StandardOutput.BaseStream);

            			resources.Add(new SqlReportResource(Path, renderParams, sqlFormat, resourcePath, sample, rsAdapter));
            		}
            	}
            	// A length of -1 is passed in; the body is whatever remains on the output stream
            	// after the header lines.
            	RenderedReport rr = new SqlRenderedReport(rsAdapter.ServiceVersion, subProcess.StandardOutput.BaseStream, -1, mimeType, sample);
            	foreach (ReportResource resource in resources)
            		rr.Resources.Add(resource);

            	return rr;
            }
            else
            {
                ApplicationException ex = new ApplicationException("Failed to render report via proxy" + Environment.NewLine + "Proxy Error:\n" + subProcess.StandardOutput.ReadToEnd());
                Notifier.NotifyAll(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Reads the base stream one byte at a time, so no reader buffers past the header and the
        /// body stays unread for SqlRenderedReport. Each byte is cast directly to a char. A \r also
        /// swallows the next byte as the \n of a CRLF pair, so "12\r\n" yields "12". At end of
        /// stream it returns what was collected, possibly "".
        /// </summary>
        private string ReadLine(Stream s)
        {
            StringBuilder sb = new StringBuilder();
            byte[] b = new byte[1];
            while (s.Read(b, 0, 1) > 0)
            {
                char ch = (char)b[0];
                switch (ch)
                {
                    case '\r':
                        s.Read(b, 0, 1);
                        return sb.ToString();
                    case '\n':
                        return sb.ToString();
                    default:
                        sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Render a report to a <see cref="TextWriter"/>.
        /// 
        /// Only useful for a few specialized formats that produce plain, un-encoded instead of
        /// Base64 encoded output.  The most common of which is CSV.
        /// 
        /// Calls <see cref="Render(OutputFormat)"/> to produce a <see cref="RenderedReport"/>, which
        /// is then written to <paramref name="writer"/>.
        /// </summary>
        /// <param name="writer">Target of render operation, typically a <see cref="HTTPListenerContext"/>,
        /// <see cref="StringWriter"/>, or <see cref="StreamWriter"/></param>
        /// <param name="format"><see cref="OutputFormat"/> to use in rendering report</param>
        public void RenderText(TextWriter writer, OutputFormat format)
        {
            // The using block disposes the rendered report once it has been written, even if
            // writing throws.
            using (RenderedReport report = Render(format))
            {
                report.Write(writer);
            }
        }

        /// <summary>
        /// Render a report to a <see cref="BinaryWriter"/>.
        /// 
        /// Not too useful at the moment.  Only there for symmetry with <see cref="RenderText"/>.
        /// 
        /// Calls <see cref="Render(OutputFormat)"/> to produce a <see cref="RenderedReport"/>, which
        /// is then written to <paramref name="writer"/>.
        /// </summary>
        /// <param name="writer">Target of render operation, typically a <see cref="HTTPListenerContext"/>,
        /// <see cref="MemoryStream"/>, or <see cref="FileStream"/></param>
        /// <param name="format"><see cref="OutputFormat"/> to use in rendering report</param>
        public void RenderBinary(BinaryWriter writer, OutputFormat format)
        {
            using(RenderedReport report = Render(format))
            {
                report.Write(writer);
            }
        }
		#endregion

		/// <summary>
		/// Get the invocation stats (proteced from disposal)
		/// </summary>
		Stats Stats
		{
			get 
			{ 
				// A first lookup runs without the lock, and a second one runs inside it, so two
				// threads cannot create separate Stats for the same Id.
				Stats stats = (Stats)executionStats[Id];

				if (stats == null)
					lock(executionStats)
					{
						stats = (Stats)executionStats[Id];
						if (stats == null)
							executionStats[Id] = stats = new Stats(); 
					}
				return stats; 
			}
		}

		/// <summary>
		/// Estimate the cost of producing this report
		/// </summary>
		/// <returns>Estimated cost, or null if there is no estimate</returns>
		public ReportCost EstimateCost()
		{
			// With no recorded runs, a runnable report is rendered once and the output discarded
			// to Stream.Null. Each resource's Contents is read so that loading it counts toward
			// the sample.
			if(Stats.N == 0 && IsRunnable)
			{
				// If we haven't recorded any invocations, invoke the rednering engine in order to obtain a valid estimate.
				RenderedReport report = Render(SupportedFormats["HtmlFragment"]);

				// Note we don't have to cache the report or render it on demand...we're going to throw it away at the end of the method.

				TextWriter w = new StreamWriter(Stream.Null);

				report.Write(w);

				// Ensure that any resouces get loaded
				foreach(ReportResource resource in report.Resources)
				{
					byte[] content = resource.Contents;
				}
				w.Dispose();
				report.Dispose();
			}
			
			// Still zero if the report was not runnable or the trial recorded nothing, in which
			// case there is no estimate.
			if(Stats.N == 0)
				return null;

			ReportCost cost = new ReportCost();
			cost.AverageSeconds = Stats.Mean;
			cost.StdDevSeconds = Stats.StdDev;
			return cost;
		}

        public void RefreshParameters()
        {
			// Does nothing before the first load. Otherwise only the parameters list is refilled,
			// and contextualParameters is left as it is.
			if(parameters == null)
				return;

            ReportingServiceAdapter rsAdapter = ReportingServiceAdapter.Create();
			rsAdapter.GetReportParameters(this, parameters);
        }
        #endregion

        #region ISerializationController Members

        SerializationOptimizations ISerializationController.GetOptimizations()
        {
            // A dirty report turns off the optimization so that changed parameter values are
            // serialized.
            if (parametersDirty)
                return SerializationOptimizations.None;
            else
                return SerializationOptimizations.Optimization;
        }

		#endregion
	}
}
