// Stand-in for LumenWorks.Framework.IO.Csv.CsvReader (the LumenWorks CSV reader); parsing is CsvHelper's.
using System;
using System.Globalization;
using System.IO;
using CsvHelper;
using CsvHelper.Configuration;

namespace LumenWorks.Framework.IO.Csv
{
    public class CsvReader : IDisposable
    {
        readonly CsvParser _parser;
        string[] _record = new string[0];

        // Every line is a record here (the callers pass hasHeaders false); unquoted values are trimmed and blank lines skipped.
        public CsvReader(TextReader reader, bool hasHeaders)
        {
            _parser = new CsvParser(reader, new CsvConfiguration(CultureInfo.InvariantCulture) { TrimOptions = TrimOptions.Trim, BadDataFound = null });
        }

        public long CurrentRecordIndex { get; private set; } = -1;

        public int FieldCount => _record.Length;

        public string this[int field] => _record[field];

        public bool ReadNextRecord()
        {
            if (!_parser.Read())
            {
                return false;
            }
            _record = _parser.Record;
            CurrentRecordIndex++;
            return true;
        }

        public void Dispose() => _parser.Dispose();
    }
}
