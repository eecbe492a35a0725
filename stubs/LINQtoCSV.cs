// Replacement for LINQtoCSV, which no registry serves: just what ConfigurationLoader calls. The
// reading itself is CsvHelper's.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CsvHelper;
using CsvHelper.Configuration;

namespace LINQtoCSV
{
    public class CsvFileDescription
    {
        private char _SeparatorChar = ',';
        private bool _FirstLineHasColumnNames;
        public char SeparatorChar { get { return _SeparatorChar; } set { _SeparatorChar = value; } }
        public bool FirstLineHasColumnNames { get { return _FirstLineHasColumnNames; } set { _FirstLineHasColumnNames = value; } }
    }

    public class CsvContext
    {
        /// <summary>
        /// Reads the whole file, mapping the header row's names to T's public properties, and closes
        /// it before returning.
        /// </summary>
        public IEnumerable<T> Read<T>(string fileName, CsvFileDescription fileDescription) where T : new()
        {
            CsvConfiguration configuration = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                Delimiter = fileDescription.SeparatorChar.ToString(),
                HasHeaderRecord = fileDescription.FirstLineHasColumnNames,
            };
            using (StreamReader reader = new StreamReader(fileName))
            using (CsvReader csv = new CsvReader(reader, configuration))
            {
                return csv.GetRecords<T>().ToList();
            }
        }
    }
}
