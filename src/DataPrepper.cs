/*
 * Drives one preparation run: Go builds a fresh Population, loads the marker file, then the
 * pedigree file, then merges each listed data file that exists, and finally writes flexQTL.csv,
 * flexQTL.dat and flexQTL.map into OutputFolder. The Population property holds the shared state
 * for that run and is set back to null when Go ends, whether it succeeded or threw. The public
 * read, merge and write methods therefore work only while Go is running, or after a caller assigns
 * Population itself. OutputAvailable turns true only after all three files are written.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FlexQTLDataPrepper.Utils;

#endregion

namespace FlexQTLDataPrepper
{
    public sealed class DataPrepper
    {
        #region Fields

        private readonly LoggerStream _log = LoggerStream.GetInstance();
        private List<String> _dataFiles;        

        #endregion

        #region Properties

        public Population Population { get; set; }

        public List<String> DataFiles
        {
            get { return _dataFiles; }
            set { _dataFiles = value; }
        }

        public String MarkerFile { get; set; }

        public String OutputFolder { get; set; }

        public String PedigreeFile { get; set; }

        /// <summary>
        /// Passed to Population.MergeDataFromCsvFile for every data file; what happens to
        /// individuals not yet known is decided there.
        /// </summary>
        public Boolean AddUnknownIndividuals { get; set; }

        /// <summary>
        /// Set only by Go after every output file is written; a failed run leaves it as it was.
        /// </summary>
        public Boolean OutputAvailable { get; private set; }

        #endregion

        #region Constructors

        public DataPrepper()
        {
            _dataFiles = new List<String>();
            OutputAvailable = false;
        }

        #endregion

        #region Public methods

        public void Go()
        {
            try
            {
                // A new Population per run, so data from an earlier call to Go does not carry
                // over.
                Population = new Population();

                // Order matters: markers and pedigree are loaded before data files are merged into
                // them, and writing comes last.
                ReadMarkerFile();
                ReadPedigreeFile();
                ReadDataFiles(AddUnknownIndividuals);
                WriteOutputFiles();

                OutputAvailable = true;

                _log.WriteLog("Output file generation completed!");
                // The log is saved to a file only on this success path; the catch adds an error
                // line and rethrows.
                _log.WriteToFile();
            }
            catch (Exception ex)
            {
                _log.WriteLog("Errors occured while generating the output files!");

                throw ex;
            }
            finally
            {
                // Runs on success and failure alike, so Population is null once Go returns or
                // throws.
                Population = null;
            }
        }

        public void ReadMarkerFile()
        {
            // The marker file must be named and exist, while the pedigree file below is only
            // checked for null.
            if (MarkerFile != null && File.Exists(MarkerFile))
            {
                Population.ReadMarkerFile(MarkerFile);
            }
            else
            {
                throw new Exception("Error: Marker file not specified!");
            }
        }

        public void ReadPedigreeFile()
        {
            if (PedigreeFile != null)
            {
                Population.ReadPedigreeFile(PedigreeFile);
            }
            else
            {
                throw new Exception("Error: Pedigree file not specified!");
            }
        }

        private void ReadDataFiles(Boolean addUnknownIndividuals)
        {
            // An empty list is an error, but listed files that do not exist are skipped without a
            // message, so a list whose files are all missing passes with no data merged.
            if (_dataFiles.Count > 0)
            {
                foreach (String dataFile in _dataFiles)
                {
                    if (File.Exists(dataFile))
                    {
                        MergeDataFile(dataFile, addUnknownIndividuals);
                    }
                }
            }
            else
            {
                throw new Exception("Error: No data files specified!");
            }
        }

        public void MergeDataFile(String filename, Boolean addUnknownIndividuals)
        {
            if (filename != null)
            {
                Population.MergeDataFromCsvFile(filename, addUnknownIndividuals);
            }
            else
            {
                throw new Exception("Error: Data file not specified!");
            }
        }

        public void WriteOutputFiles()
        {
            // Each output overwrites any existing file of the same name because append is false; a
            // null OutputFolder makes Path.Combine throw.
            String csvOutputFile = Path.Combine(OutputFolder, "flexQTL.csv");
            _log.WriteLog(String.Format("Writing to output file {0}", csvOutputFile));

            using (StreamWriter csvStreamWriter = new StreamWriter(csvOutputFile, false))
            {
                // Marker order comes from enumerating Population.Markers and is taken afresh for
                // each file from the same unchanged collection, so columns in the csv, dat and map
                // files line up. The true flag selects comma-separated rows.
                List<String> markerIds = Population.Markers.Select(m => m.Value.MarkerId).ToList();
                Population.WriteToDataFileOutputStream(markerIds, Population.IndividualProperties, true, csvStreamWriter);
                csvStreamWriter.Close();
            }

            String datOutputFile = Path.Combine(OutputFolder, "flexQTL.dat");
            _log.WriteLog(String.Format("Writing to output file {0}", datOutputFile));

            using (StreamWriter datStreamWriter = new StreamWriter(datOutputFile, false))
            {
                List<String> markerIds = Population.Markers.Select(m => m.Value.MarkerId).ToList();
                // False selects the space-separated layout; the columns are the same as in the csv
                // file.
                Population.WriteToDataFileOutputStream(markerIds, Population.IndividualProperties, false, datStreamWriter);
                datStreamWriter.Close();
            }

            String mapOutputFile = Path.Combine(OutputFolder, "flexQTL.map");
            _log.WriteLog(String.Format("Writing to output file {0}", mapOutputFile));

            using (StreamWriter mapStreamWriter = new StreamWriter(mapOutputFile, false))
            {
                List<String> markerIds = Population.Markers.Select(m => m.Value.MarkerId).ToList();
                Population.WriteToMapFileOutputStream(markerIds, mapStreamWriter);
                mapStreamWriter.Close();
            }
        }

        #endregion      
    }
}
