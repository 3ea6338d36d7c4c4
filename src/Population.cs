/*
 * Builds an in-memory population from comma-separated input files and writes it back out as a data
 * file and a map file. A pedigree file fills the individual dictionary keyed by name, and a marker
 * file fills the marker-description dictionary keyed by marker id. Data files then attach
 * per-marker values to individuals already present, optionally adding unknown ones, so the
 * pedigree should be read before merging. Reading a pedigree or marker file again replaces its
 * dictionary. Warnings go to the shared log, and format errors are thrown as exceptions, usually
 * after being logged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using FlexQTLDataPrepper.Utils;

namespace FlexQTLDataPrepper
{
    public sealed class Population
    {
        /// <summary>
        /// Shared singleton logger; messages written here stay buffered there until the caller
        /// flushes them.
        /// </summary>
        private readonly LoggerStream _log = LoggerStream.GetInstance();

        /// <summary>
        /// Keyed by the cleaned individual id; pedigree reading fills it and data merging may add
        /// to it.
        /// </summary>
        private Dictionary<string, Individual> _individuals = new Dictionary<string, Individual>();
        /// <summary>
        /// Names of the pedigree columns after the first three, in file order and without repeats.
        /// </summary>
        private List<string> _individualProperties = new List<string>();

        /// <summary>
        /// Keyed by marker id, filled only by ReadMarkerFile and looked up when writing the map
        /// file.
        /// </summary>
        private Dictionary<string, MarkerDescription> _markers = new Dictionary<string, MarkerDescription>();

        /// <summary>
        /// Returns the field itself, so a reference taken before ReadPedigreeFile runs keeps
        /// pointing at the replaced dictionary.
        /// </summary>
        public Dictionary<string, Individual> Individuals
        {
            get
            {
                return _individuals;
            }
        }

        public List<string> IndividualProperties
        {
            get
            {
                return _individualProperties;
            }
        }

        public Dictionary<string, MarkerDescription> Markers
        {
            get
            {
                return _markers;
            }
        }


        public Population()
        {
        }

        /// <summary>
        /// Replaces the individual set and the property list, so a second pedigree can be read.
        /// </summary>
        public void ReadPedigreeFile(string filename)
        {
            _log.WriteLog($"Reading pedigree file {filename}");

            _individuals = new Dictionary<string, Individual>();
            _individualProperties = new List<string>();

            var lines = File.ReadAllLines(filename);

            var headers = lines[0].Split(',');

            // Header names are trimmed and inner spaces become underscores, e.g. " Fruit weight"
            // becomes "Fruit_weight", matching how row values are cleaned.
            for (var i = 0; i < headers.Count(); i++)
                headers[i] = headers[i].Trim().Replace(" ", "_");

            // The first three names are compared case-sensitively after cleaning; any further
            // columns become individual properties.
            if (headers.Count() < 3 ||
               headers[0] != "Name" ||
               headers[1] != "Parent1" ||
               headers[2] != "Parent2")
            {
                string message = $"Error: incorrect header format of the pedigree file. The header fields should start with: Name, Parent1, Parent2.";
                _log.WriteLog(message);
                throw new Exception(message);
            }

            // Each extra column becomes a property name; a repeated name aborts the read.
            for (int i = 3; i < headers.Count(); i++)
            {
                if (!_individualProperties.Contains(headers[i]))
                    _individualProperties.Add(headers[i]);
                else
                    throw new Exception(
                        $"Duplicate header {headers[i]} in pedigree file {filename}");
            }

            var individualCount = 0;
            for (int index = 1; index < lines.Count(); index++)
            {
                var fields = lines[index].Split(',');

                // Rows are kept only when their field count equals the header's; with a
                // five-column header a row of four or six fields is skipped with a warning, and a
                // blank line is skipped silently.
                if (fields.Count() == headers.Count())
                {
                    // Counted before the duplicate-id check, so the total logged at the end
                    // includes rows later rejected as duplicates.
                    individualCount++;

                    var individualId = fields[0].Trim().Replace(" ", "_");
                    var parent1 = fields[1].Trim().Replace(" ", "_");
                    var parent2 = fields[2].Trim().Replace(" ", "_");

                    // Parent ids are stored as written and are not checked against other
                    // individuals here.
                    var individual = new Individual
                    {
                        IndividualId = individualId,
                        Parent1Id = parent1,
                        Parent2Id = parent2
                    };

                    // Field i pairs with header i, so each value is stored under its own column
                    // name.
                    for (int i = 3; i < fields.Count(); i++)
                    {
                        var value = fields[i].Trim().Replace(" ", "_");
                        individual.AddPropertyValue(headers[i], value);
                    }

                    // The first row with a given id wins; later rows with that id are only warned
                    // about.
                    if (_individuals.ContainsKey(individualId))
                        _log.WriteLog($"- Warning: multiple individuals with the same id {individualId} in file {filename}");
                    else
                        _individuals.Add(individualId, individual);
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(lines[index]))
                        _log.WriteLog(
                            $"- Warning: unexpected number of columns at line {index + 1} of {filename}");
                }
            }

            _log.WriteLog($"- Read {individualCount} individuals from pedigree file");
        }

        public void ReadMarkerFile(string filename)
        {
            _log.WriteLog($"Reading markers file {filename}");

            // Earlier descriptions are dropped, so only the most recent marker file is kept.
            _markers = new Dictionary<string, MarkerDescription>();

            var lines = File.ReadAllLines(filename);
            // Unlike the other readers, these header names are not trimmed, so " Group" would fail
            // the check below.
            var header = lines[0].Split(',');

            if (header.Count() < 3 ||
                header[0] != "MarkerId" ||
                header[1] != "Group" ||
                header[2] != "Position")
            {
                string message = $"Error: incorrect header format of the marker file. The header fields should be: MarkerId, Group, Position.";
                _log.WriteLog(message);
                throw new Exception(message);
            }

            var markerCount = 0;
            // Tracks the group being read and the last position in it, so each group must form one
            // contiguous run in ascending position.
            var currentMarkerGroup = string.Empty;
            var previousMarkerPosition = -1.0;
            for (int index = 1; index < lines.Count(); index++)
            {
                var fields = lines[index].Split(',');

                // Only three-field rows are markers; any other non-blank row aborts the read.
                if (fields.Count() == 3)
                {
                    var markerId = fields[0].Trim().Replace(" ", "_");
                    var markerGroup = fields[1].Trim().Replace(" ", "_");

                    double markerPosition;
                    try
                    {
                        // Invariant culture needs a dot as decimal separator; "12,5" never gets
                        // here because the comma already split the row into four fields.
                        markerPosition = double.Parse(fields[2].Trim().Replace(" ", "_"), CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        var error = $"- Error: incorrect position value of marker {markerId} on line {index + 1} in file {filename}";
                        _log.WriteLog(error);
                        throw new Exception(error);
                    }

                    // A new group name starts a fresh run; finding earlier markers with that name
                    // means the group was split, e.g. groups A, B, A throws at the second A.
                    if (markerGroup != currentMarkerGroup)
                    {
                        if (_markers.Any(m => m.Value.MarkerGroup == markerGroup))
                        {
                            var error = $"- Error: marker group already exists for marker {markerId} on line {index + 1} in file {filename}";
                            _log.WriteLog(error);
                            throw new Exception(error);
                        }
                        currentMarkerGroup = markerGroup;
                        // The first marker of a group sets the baseline, so any position is
                        // accepted there.
                        previousMarkerPosition = markerPosition;
                    }
                    else
                    {
                        // Equal positions pass; only a decrease, such as 5.0 after 7.5 in the same
                        // group, throws.
                        if (markerPosition < previousMarkerPosition)
                        {
                            var error = $"- Error: markers position is smaller than previous marker for marker {markerId} on line {index + 1} in file {filename}, markers should be added in ascending marker position order";
                            _log.WriteLog(error);
                            throw new Exception(error);
                        }

                        previousMarkerPosition = markerPosition;
                    }

                    var markerDescription = new MarkerDescription
                    {
                        MarkerId = markerId,
                        MarkerGroup = markerGroup,
                        Position = markerPosition
                    };


                    if (!_markers.ContainsKey(markerId))
                        _markers.Add(markerId, markerDescription);
                    else
                    {
                        string message = $"- Error: Duplicate marker Id {markerId} in file {filename}";
                        _log.WriteLog(message);
                        throw new Exception(message);
                    }

                    // Counted only after every check for the row has passed.
                    markerCount++;
                }
                else
                {
                    if (lines[index].Trim() != string.Empty)
                    {
                        string message = $"- Error: Incorrect marker format on line {index + 1} in file {filename}";
                        _log.WriteLog(message);
                        throw new Exception(message);
                    }
                }
            }

            _log.WriteLog($"- Read {markerCount} marker descriptions from markers file");

        }

        public void MergeDataFromCsvFile(string filename, bool addUnknownIndividuals)
        {
            _log.WriteLog($"Reading data file {filename}");

            var lines = File.ReadAllLines(filename);

            var headers = lines[0].Split(',');

            for (int i = 0; i < headers.Count(); i++)
                headers[i] = headers[i].Trim().Replace(" ", "_");

            // The header lists individuals after "ID", and each later row is one marker id
            // followed by one value per individual column.
            if (headers[0] != "ID")
            {
                string message = $"Error: incorrect header format of the data file {filename}. The first header field should be ID.";
                _log.WriteLog(message);
                throw new Exception(message);
            }

            var individualCount = 0;
            // Every column after ID is counted, blank names included, because the count must match
            // the row widths checked below.
            for (int index = 1; index < headers.Count(); index++)
            {
                individualCount++;

                var indId = headers[index];

                if (!string.IsNullOrEmpty(indId))
                {
                    // Built only for the case where an unknown id is added; known ids keep their
                    // pedigree record.
                    var individual = new Individual { IndividualId = indId };

                    if (!_individuals.ContainsKey(indId))
                    {
                        var warning = $"- Warning: individual {indId} of data file {filename} cannot be found in pedigree population";

                        // An added individual has no parents or properties; an ignored one has its
                        // column skipped when values are read.
                        if (addUnknownIndividuals)
                        {
                            _individuals.Add(indId, individual);
                            warning += ", the individual is added to population";
                        }
                        else
                            warning += ", the individual is ignored";

                        _log.WriteLog(warning);
                    }
                }
            }


            _log.WriteLog($"- Found {individualCount} individuals in data file {filename}");


            var markerCount = 0;

            for (int lineIndex = 1; lineIndex < lines.Count(); lineIndex++)
            {
                var fields = lines[lineIndex].Split(',');

                // Each row needs the marker id plus one field per counted column; with header
                // "ID,a,b,c" every row needs four fields, so a blank line also throws here.
                if (individualCount != fields.Count() - 1)
                {
                    var message = $"Error: number of marker values does not match file header of file {filename} at line {lineIndex + 1} ";
                    _log.WriteLog(message);
                    throw new Exception(message);
                }

                // The marker id is not checked against the marker descriptions at this point.
                var markerId = fields[0].Trim().Replace(" ", "_");

                // Counts rows, so a marker id repeated on several rows is counted each time.
                markerCount++;

                for (int fieldIndex = 1; fieldIndex < fields.Count(); fieldIndex++)
                {
                    // Header position aligns each value column with its individual.
                    var individualId = headers[fieldIndex];

                    // Blank-named columns are skipped here, and ids left out above fail the lookup
                    // that follows.
                    if (string.IsNullOrEmpty(individualId))
                        continue;

                    if (_individuals.ContainsKey(individualId))
                    {
                        // Values are only trimmed, not underscored like ids.
                        var markerValue = fields[fieldIndex].Trim();

                        // A null result for an unrecognized value is logged but still passed on; it
                        // is stored only where the marker holds no value yet.
                        var markerData = MarkerData.CreateMarkerData(markerValue);

                        if (markerData == null)
                        {
                            _log.WriteLog($"- Warning: wrong value {markerValue} for marker {markerId} of individual {individualId} on line {lineIndex + 1} in file {filename}");
                        }

                        _individuals[individualId].AddMarkerValue(markerId, markerData);
                    }
                }

            }

            _log.WriteLog($"- Read {markerCount} markers from population");
        }

        /// <summary>
        /// Writes the header for the requested markers and phenotypes, then one record per
        /// individual in dictionary enumeration order, passing the selection and separator choice
        /// unchanged to each.
        /// </summary>
        public void WriteToDataFileOutputStream(List<string> markerIds, List<string> phenoTypeIds, bool separateMarkersByCommas, StreamWriter streamWriter)
        {
            Individual.WriteOutputHeader(markerIds, phenoTypeIds, separateMarkersByCommas, streamWriter);

            foreach (var individual in Individuals)
            {
                individual.Value.WriteToOutputStream(markerIds, phenoTypeIds, separateMarkersByCommas, streamWriter);
            }
        }

        /// <summary>
        /// Writes a group line whenever the group changes between consecutive requested markers,
        /// then one line per marker; markers m1 (A, 0), m2 (A, 3.5), m3 (B, 1) give "Group A", m1,
        /// m2, "Group B", m3.
        /// </summary>
        public void WriteToMapFileOutputStream(List<string> markerIds, StreamWriter streamWriter)
        {
            var currentGroup = "";

            foreach (var markerId in markerIds)
            {
                if (_markers.ContainsKey(markerId))
                {
                    var markerDescription = _markers[markerId];

                    // Group comparison ignores case, so "a" after "A" adds no new group line,
                    // while requesting markers out of group order repeats group lines.
                    if (string.Compare(currentGroup, markerDescription.MarkerGroup,
                            StringComparison.InvariantCultureIgnoreCase) != 0)
                    {
                        currentGroup = markerDescription.MarkerGroup;
                        streamWriter.WriteLine($"Group {currentGroup}");
                    }

                    // PadRight only pads, so an id longer than 25 characters is written in full
                    // with one space before the position.
                    streamWriter.WriteLine($"{markerDescription.MarkerId.PadRight(25, ' ')} {markerDescription.Position.ToString(CultureInfo.InvariantCulture)}");
                }
                else
                    _log.WriteLog($"- Expected marker description {markerId} not found in marker info");
            }
        }
    }
}
