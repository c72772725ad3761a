// Stand-in for Microsoft.Reporting.WebForms' ReportViewer. No report server is rebuilt:
// the viewer renders the report's path and the parameters that it was given, and the
// server report lists no rendering extensions.
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.ReportingServices.Interfaces
{
    public class Extension
    {
    }
}

namespace Microsoft.Reporting.WebForms
{
    public enum ProcessingMode
    {
        Local,
        Remote
    }

    public interface IReportServerCredentials
    {
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }

    public class RenderingExtension
    {
        public string Name { get; private set; }
    }

    public class ServerReport
    {
        internal readonly List<ReportParameter> Parameters = new List<ReportParameter>();

        public Uri ReportServerUrl { get; set; }

        public IReportServerCredentials ReportServerCredentials { get; set; }

        public string ReportPath { get; set; }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            Parameters.AddRange(parameters);
        }

        public RenderingExtension[] ListRenderingExtensions()
        {
            // This stub always returns an empty array, whereas the real ServerReport asks the
            // report server for its rendering extensions.
            return new RenderingExtension[0];
        }
    }

    public class ReportViewer : WebControl
    {
        private readonly ServerReport serverReport = new ServerReport();

        public ServerReport ServerReport
        {
            get { return serverReport; }
        }

        public ProcessingMode ProcessingMode { get; set; }

        public bool ShowPageNavigationControls { get; set; }

        public bool ShowParameterPrompts { get; set; }

        /// <summary>
        /// This stub writes only the report path and its parameters as HTML, where the real viewer
        /// renders the processed report.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (serverReport.ReportPath == null)
            {
                return;
            }
            writer.Write("<b>Report:</b> " + HttpUtility.HtmlEncode(serverReport.ReportServerUrl + serverReport.ReportPath) + "<ul>");
            foreach (ReportParameter p in serverReport.Parameters)
            {
                writer.Write("<li>" + HttpUtility.HtmlEncode(p.Name + " = " + p.Value) + "</li>");
            }
            writer.Write("</ul>");
        }
    }
}
