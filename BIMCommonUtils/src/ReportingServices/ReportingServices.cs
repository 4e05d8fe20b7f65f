using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace BIMCommonUtils.ReportingServices
{
    /// <summary>
    /// The values a report template's markers ${KEY} are filled with.
    /// </summary>
    public interface IParserParameters
    {
        string this[string key] { get; set; }
    }

    /// <summary>
    /// An object that writes its values into a report.
    /// </summary>
    public interface IReportParameters
    {
        void PrepareReportParameters(IParserParameters parser, string paramer);
    }

    public interface IHasReportParameters : IReportParameters
    {
    }

    /// <summary>
    /// An object whose values are also shown in the report preview.
    /// </summary>
    public interface IPreviewReport : IReportParameters
    {
    }

    /// <summary>
    /// Fills a text (HTML) report template: each ${KEY} marker is replaced by the value set for
    /// KEY, and the result is written to the destination folder.
    /// </summary>
    public abstract class BaseParser : IParserParameters
    {
        private static readonly Regex Marker = new Regex(@"\$\{(.*?)\}");

        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

        /// <summary>
        /// File name of the filled report in the destination folder.
        /// </summary>
        protected string ReportFileName = "Report.html";

        public string this[string key]
        {
            get
            {
                string value;
                return parameters.TryGetValue(key, out value) ? value : null;
            }
            set { parameters[key] = value; }
        }

        /// <summary>
        /// Fills the template and writes it to destinationFolder; returns the report's path. A
        /// marker with no value is left empty.
        /// </summary>
        protected string Parse(Stream template, string destinationFolder)
        {
            string text;
            using (var reader = new StreamReader(template, Encoding.UTF8))
                text = reader.ReadToEnd();
            text = Marker.Replace(text, m => this[m.Groups[1].Value] ?? string.Empty);
            Directory.CreateDirectory(destinationFolder);
            string path = Path.Combine(destinationFolder, ReportFileName);
            File.WriteAllText(path, text, Encoding.UTF8);
            return path;
        }
    }
}
