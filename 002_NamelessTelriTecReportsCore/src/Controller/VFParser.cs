using Nameless.TelriTec.Reports.Core.Model;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Nameless.TelriTec.Reports.Core.Controller
{
    public interface IVFParsable
    {
        /// <summary>
        /// Filled by Parse.
        /// </summary>
        List<VFEntry> Content { get; }

        void Parse();
    }

    /// <summary>
    /// A cross-section file: a station line "station elevation", then its offsets as
    /// "I|D distance height-difference" (I left, D right); blank lines and '#' comments are skipped.
    /// </summary>
    public class VFParser : IVFParsable
    {
        public readonly string Path;
        public List<VFEntry> Content { get; private set; }

        protected virtual char[] Separators => new[] { ' ', '\t' };

        public VFParser(string path)
        {
            Path = path;
        }

        /// <summary>
        /// The file's rows as read: a station (isStation, station, elevation) or an offset
        /// (isLeft, distance, height difference).
        /// </summary>
        public IEnumerable<(bool isStation, bool isLeft, double a, double b)> Rows()
        {
            foreach (var raw in File.ReadAllLines(Path))
            {
                var cells = raw.Split('#')[0].Split(Separators).Select(c => c.Trim()).Where(c => c.Length > 0).ToArray();
                if (cells.Length == 0)
                    continue;
                if (cells.Length == 2)
                    yield return (true, false, Number(cells[0]), Number(cells[1]));
                else if (cells.Length == 3 && (cells[0].ToUpper() == "I" || cells[0].ToUpper() == "D"))
                    yield return (false, cells[0].ToUpper() == "I", Number(cells[1]), Number(cells[2]));
                else
                    throw new InvalidDataException($"{Path}: línea no válida: {raw}");
            }
        }

        private static double Number(string cell) => double.Parse(cell, CultureInfo.InvariantCulture);

        public void Parse()
        {
            Content = new List<VFEntry>();
            VFEntry station = null;
            foreach (var row in Rows())
            {
                if (row.isStation)
                    Content.Add(station = ReportUtils.CreateStation(row.a, row.b, 0, false, 0));
                else if (station == null)
                    throw new InvalidDataException($"{Path}: distancia antes de la primera estación");
                else
                    Content.Add(station.AddDistance(row.a, row.isLeft, row.b));
            }
        }
    }

    /// <summary>
    /// The same rows with their cells separated by commas.
    /// </summary>
    public class CSVVFParser : VFParser
    {
        protected override char[] Separators => new[] { ',', ';' };

        public CSVVFParser(string path) : base(path) { }
    }
}
