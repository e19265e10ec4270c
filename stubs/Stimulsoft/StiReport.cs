// Stand-in for the Stimulsoft report engine's StiReport: no report renderer is rebuilt. The
// report keeps the data and business objects registered with it and the values of its
// dictionary variables, loads a plain-text template, fills it in, and Print writes the result
// to "<template file name>.print.txt" beside the template (and keeps it in RenderedText).
//
// Template format (UTF-8 text, one output line per template line):
//   ## ...                     a comment line, not printed
//   {Name}                     the value of the dictionary variable Name
//   {Source.Member}            a member of the object registered as Source (dots go deeper)
//   {#Source} ...              at the start of a line: the rest of the line is printed once for
//                              each element of the collection registered as Source, where
//                              {Source.Member} reads the element and {#} is its number from 1
//   {...:format}               any placeholder followed by a .NET format string, e.g. {X.Fee:#,0}
// A null value prints as nothing; an unknown variable, source or member is an error.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Stimulsoft.Report.Dictionary;

namespace Stimulsoft.Report
{
    public class StiReport
    {
        private static readonly Regex Placeholder = new Regex(@"\{(#?)([A-Za-z_][A-Za-z0-9_]*(?:\.[A-Za-z_][A-Za-z0-9_]*)*)?(?::([^{}]*))?\}");

        private readonly List<KeyValuePair<string, object>> registeredData = new List<KeyValuePair<string, object>>();
        private readonly List<KeyValuePair<string, object>> businessObjects = new List<KeyValuePair<string, object>>();
        private readonly System.Collections.Generic.Dictionary<string, object> dataSources =
            new System.Collections.Generic.Dictionary<string, object>(StringComparer.Ordinal);
        private string templatePath;
        private string[] templateLines;
        private List<TemplateLine> compiled;

        public StiReport()
        {
            Dictionary = new StiDictionary();
        }

        public StiDictionary Dictionary { get; private set; }

        /// <summary>The text made by the last Render (or Print), null before that.</summary>
        public string RenderedText { get; private set; }

        /// <summary>Registers data (an object, or a collection for a band) under a name.</summary>
        public void RegData(string name, object data)
        {
            registeredData.Add(new KeyValuePair<string, object>(CheckName(name), data));
        }

        /// <summary>Registers a business object under a name; the template reads it like data.</summary>
        public void RegBusinessObject(string name, object value)
        {
            businessObjects.Add(new KeyValuePair<string, object>(CheckName(name), value));
        }

        /// <summary>
        /// Makes the report's data sources from the data registered so far: a collection is read
        /// into a list once, so every band of one rendering sees the same elements. Render does
        /// this itself for anything registered later.
        /// </summary>
        public void RegReportDataSources()
        {
            foreach (KeyValuePair<string, object> pair in registeredData)
            {
                dataSources[pair.Key] = Snapshot(pair.Value);
            }
            registeredData.Clear();
        }

        /// <summary>Reads the template file; a "file:" URL and '\' separators are accepted.</summary>
        public void Load(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }
            string file = ToFilePath(path);
            templateLines = File.ReadAllLines(file, Encoding.UTF8);
            templatePath = file;
            compiled = null;
            RenderedText = null;
        }

        /// <summary>Parses the loaded template and checks its placeholders are well formed.</summary>
        public void Compile()
        {
            if (templateLines == null)
            {
                throw new InvalidOperationException("No report template is loaded; call Load first.");
            }
            List<TemplateLine> lines = new List<TemplateLine>();
            for (int i = 0; i < templateLines.Length; i++)
            {
                string text = templateLines[i];
                if (text.StartsWith("##", StringComparison.Ordinal))
                {
                    continue;
                }
                TemplateLine line = new TemplateLine { Number = i + 1, Text = text };
                Match band = Placeholder.Match(text);
                if (band.Success && band.Index == 0 && band.Groups[1].Value == "#" && band.Groups[2].Success)
                {
                    line.Band = band.Groups[2].Value;
                    line.Text = text.Substring(band.Length);
                    if (line.Band.Contains("."))
                    {
                        throw new InvalidOperationException("Template line " + line.Number + ": a band names a registered collection, not '" + line.Band + "'.");
                    }
                }
                foreach (Match m in Placeholder.Matches(line.Text))
                {
                    bool number = m.Groups[1].Value == "#";
                    if (number && (m.Groups[2].Success || line.Band == null))
                    {
                        throw new InvalidOperationException("Template line " + line.Number + ": '" + m.Value + "' may only be {#} inside a band line.");
                    }
                }
                lines.Add(line);
            }
            compiled = lines;
        }

        /// <summary>Fills the compiled template (compiling it first if needed) into RenderedText.</summary>
        public void Render()
        {
            if (compiled == null)
            {
                Compile();
            }
            RegReportDataSources();
            StringBuilder output = new StringBuilder();
            foreach (TemplateLine line in compiled)
            {
                if (line.Band == null)
                {
                    output.Append(Fill(line, null, null, 0)).Append('\n');
                    continue;
                }
                object source = FindSource(line.Band, line);
                IEnumerable elements = source as IEnumerable;
                if (elements == null || source is string)
                {
                    throw new InvalidOperationException("Template line " + line.Number + ": '" + line.Band + "' is not a registered collection.");
                }
                int index = 0;
                foreach (object element in elements)
                {
                    index++;
                    output.Append(Fill(line, line.Band, element, index)).Append('\n');
                }
            }
            RenderedText = output.ToString();
        }

        /// <summary>
        /// Prints the report: renders it if Render was not called since Load, then writes the text
        /// to "&lt;template file name&gt;.print.txt" beside the template.
        /// </summary>
        public void Print()
        {
            if (RenderedText == null)
            {
                Render();
            }
            File.WriteAllText(templatePath + ".print.txt", RenderedText, new UTF8Encoding(false));
        }

        private string Fill(TemplateLine line, string band, object element, int index)
        {
            return Placeholder.Replace(line.Text, m =>
            {
                string format = m.Groups[3].Success ? m.Groups[3].Value : null;
                if (m.Groups[1].Value == "#")
                {
                    return FormatValue(index, format);
                }
                if (!m.Groups[2].Success)
                {
                    // "{}" or "{:...}" is plain text.
                    return m.Value;
                }
                string[] path = m.Groups[2].Value.Split('.');
                object value;
                if (path.Length == 1)
                {
                    StiVariable variable;
                    if (!Dictionary.Variables.TryGet(path[0], out variable))
                    {
                        throw new InvalidOperationException("Template line " + line.Number + ": the report has no variable '" + path[0] + "'.");
                    }
                    value = variable.Value;
                }
                else
                {
                    if (path[0] == band)
                    {
                        value = element;
                    }
                    else
                    {
                        value = FindSource(path[0], line);
                        if (value is IEnumerable && !(value is string))
                        {
                            throw new InvalidOperationException("Template line " + line.Number + ": '" + path[0] + "' is a collection and can only be read in a {#" + path[0] + "} band line.");
                        }
                    }
                    for (int i = 1; i < path.Length && value != null; i++)
                    {
                        PropertyDescriptor property = TypeDescriptor.GetProperties(value).Find(path[i], false);
                        if (property == null)
                        {
                            throw new InvalidOperationException("Template line " + line.Number + ": " + value.GetType().Name + " has no member '" + path[i] + "'.");
                        }
                        value = property.GetValue(value);
                    }
                }
                return FormatValue(value, format);
            });
        }

        private object FindSource(string name, TemplateLine line)
        {
            object value;
            if (dataSources.TryGetValue(name, out value))
            {
                return value;
            }
            for (int i = businessObjects.Count - 1; i >= 0; i--)
            {
                if (businessObjects[i].Key == name)
                {
                    return businessObjects[i].Value;
                }
            }
            throw new InvalidOperationException("Template line " + line.Number + ": no data is registered as '" + name + "'.");
        }

        private static string FormatValue(object value, string format)
        {
            if (value == null || value == DBNull.Value)
            {
                return "";
            }
            IFormattable formattable = value as IFormattable;
            if (formattable != null)
            {
                return formattable.ToString(string.IsNullOrEmpty(format) ? null : format, CultureInfo.InvariantCulture);
            }
            return value.ToString();
        }

        private static object Snapshot(object data)
        {
            IEnumerable elements = data as IEnumerable;
            if (elements == null || data is string)
            {
                return data;
            }
            List<object> list = new List<object>();
            foreach (object element in elements)
            {
                list.Add(element);
            }
            return list;
        }

        private static string CheckName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("A data name is required.", nameof(name));
            }
            return name;
        }

        private static string ToFilePath(string path)
        {
            string file = path;
            if (file.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                file = file.Substring(5);
                if (Path.DirectorySeparatorChar == '/')
                {
                    file = "/" + file.TrimStart('/', '\\');
                }
                else
                {
                    file = file.TrimStart('/', '\\');
                }
            }
            if (Path.DirectorySeparatorChar == '/')
            {
                file = file.Replace('\\', '/');
            }
            return file;
        }

        private sealed class TemplateLine
        {
            public int Number;
            public string Text;
            public string Band;
        }
    }
}
