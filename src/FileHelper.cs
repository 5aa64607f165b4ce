/*
 * Reads and writes whole text files and parses or quotes CSV one record at a time. GetCsvValues
 * reads from an index the caller holds and moves it forward, so the caller passes the same index
 * back until eof comes true. ToCsvValue quotes a field so that GetCsvValues reads it back as it
 * was.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace msxdisk
{
    /// <summary>
    /// Whole-file text I/O and the CSV fields of the Chest catalogue.
    /// </summary>
    static class FileHelper
    {
        public static string ReadFile(string path)
        {
            return File.ReadAllText(path);
        }

        public static void WriteFile(string path, string text)
        {
            File.WriteAllText(path, text);
        }

        /// <summary>
        /// Reads the record that starts at startIndex and moves startIndex past it and its line
        /// break. A quoted field may hold commas, line breaks and doubled quotes.
        /// </summary>
        public static string[] GetCsvValues(string text, ref int startIndex, out bool eof)
        {
            var values = new List<string>();
            var value = new StringBuilder();
            // i walks through text; while quoted is set, commas and line breaks count as field
            // text.
            int i = startIndex;
            bool quoted = false;
            while (i < text.Length)
            {
                char c = text[i++];
                if (quoted)
                {
                    if (c != '"')
                    {
                        value.Append(c);
                    }
                    else if (i < text.Length && text[i] == '"')
                    {
                        // A doubled quote inside quotes stands for one literal quote, so the field
                        // "a""b" reads as a"b.
                        value.Append('"');
                        i++;
                    }
                    else
                    {
                        quoted = false;
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ',')
                {
                    values.Add(value.ToString());
                    value.Clear();
                }
                else if (c == '\r' || c == '\n')
                {
                    // A CR LF pair counts as one break, so the next call does not return an extra
                    // empty record.
                    if (c == '\r' && i < text.Length && text[i] == '\n')
                    {
                        i++;
                    }
                    break;
                }
                else
                {
                    value.Append(c);
                }
            }
            // The last field is added even when it is empty, so empty text or a blank line gives
            // one empty field.
            values.Add(value.ToString());
            startIndex = i;
            eof = i >= text.Length;
            return values.ToArray();
        }

        public static string ToCsvValue(string value)
        {
            // Only fields holding a comma, quote or line break get quoted, with inner quotes
            // doubled; a,b becomes "a,b".
            if (value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
            {
                return value;
            }
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
