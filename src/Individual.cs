/*
 * Holds one individual's pedigree identifiers, marker data and property values, and renders them
 * as one row of comma- or space-separated output, with a static method for the matching header
 * row. Values arrive through AddMarkerValue and AddPropertyValue, which log a warning on repeated
 * keys; marker conflicts are settled by MarkerComparator.GetDominanceValues. The header and each
 * row must be written with the same markerIds and propertyIds lists in the same order, because
 * columns are matched only by position.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using FlexQTLDataPrepper.Utils;

#endregion

namespace FlexQTLDataPrepper
{
    public sealed class Individual
    {
        #region Fields

        private readonly LoggerStream _log = LoggerStream.GetInstance();
        /// <summary>
        /// Maps marker id to its data; a null entry means the marker is missing and is written as
        /// "- -".
        /// </summary>
        private Dictionary<String, MarkerData> _markerValues;
        /// <summary>
        /// Maps property id to the raw text value written into that property's column.
        /// </summary>
        private Dictionary<String, String> _propertyValues;

        #endregion

        #region Getters/Setters

        public String BaseCohortId { get; set; }

        public String IndividualId { get; set; }

        public String Parent1Id { get; set; }

        public String Parent2Id { get; set; }

        public Dictionary<String, MarkerData> MarkerValues
        {
            get { return _markerValues; }
            set { _markerValues = value; }
        }

        public Dictionary<String, String> PropertyValues
        {
            get { return _propertyValues; }
            set { _propertyValues = value; }
        }

        #endregion

        #region Constructors

        public Individual()
        {
            _markerValues = new Dictionary<String, MarkerData>();
            _propertyValues = new Dictionary<String, String>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The first value for a marker, or one that follows a stored null, is stored as is. A later
        /// null is ignored, and a later differing value is resolved through MarkerComparator
        /// instead of simply replacing the old one.
        /// </summary>
        public void AddMarkerValue(String markerId, MarkerData markerData)
        {
            if (!_markerValues.ContainsKey(markerId) || _markerValues[markerId] == null)
            {
                _markerValues[markerId] = markerData;
            }
            else if (markerData != null && markerData != _markerValues[markerId])
            {
                // Get the dominant value
                MarkerData dominantValue = MarkerComparator.GetDominanceValues(_markerValues[markerId], markerData);

                String message;

                // A null result means the comparator met an allele pair with no rewrite rule, so
                // the marker becomes missing.
                if (dominantValue == null)
                {
                    message =
                        String.Format(
                            "- Warning: the values for marker {0} for individual {1} are set multiple times. Conflicting values are {2} and {3}. The values are set to missing.",
                            markerId, IndividualId,
                            _markerValues[markerId].ToString(), markerData.ToString());
                }
                else
                {
                    message =
                        String.Format(
                            "- Warning: the values for marker {0} for individual {1} are set multiple times. Conflicting values are {2} and {3}. The values are set to {4}.",
                            markerId, IndividualId,
                            _markerValues[markerId].ToString(), markerData.ToString(), dominantValue.ToString());
                }

                _log.WriteLog(message);

                // The dominant value is stored, or null (missing) when none could be determined
                _markerValues[markerId] = dominantValue;
            }
        }

        public void AddPropertyValue(String propertyId, String value)
        {
            // The first value is added; a repeat logs a warning and the last value given wins,
            // unlike markers, which go through the comparator.
            if (!_propertyValues.ContainsKey(propertyId))
            {
                _propertyValues.Add(propertyId, value);
            }
            else
            {
                _log.WriteLog(
                    String.Format("- Warning: property value {0} for individual {1} set multiple times!", propertyId,
                        IndividualId));

                _propertyValues[propertyId] = value;
            }
        }

        public void WriteToOutputStream(List<String> markerIds, List<String> propertyIds,
            Boolean separateMarkersByCommas, StreamWriter streamWriter)
        {
            // The whole row is built in memory and written with one WriteLine. Column order is
            // base cohort (1 when blank), individual id, parent 1 and parent 2 (0 when blank),
            // then one column per propertyIds entry, then one per markerIds entry, each followed
            // by the chosen separator.
            StringBuilder sb = new StringBuilder();

            if (String.IsNullOrWhiteSpace(BaseCohortId))
            {
                sb.Append("1");
            }
            else
            {
                sb.Append(BaseCohortId);
            }

            if (separateMarkersByCommas)
            {
                sb.Append(",");
            }
            else
            {
                sb.Append(" ");
            }

            sb.Append(IndividualId);

            if (separateMarkersByCommas)
            {
                sb.Append(",");
            }
            else
            {
                sb.Append(" ");
            }

            if (String.IsNullOrWhiteSpace(Parent1Id))
            {
                sb.Append("0");
            }
            else
            {
                sb.Append(Parent1Id);
            }

            if (separateMarkersByCommas)
            {
                sb.Append(",");
            }
            else
            {
                sb.Append(" ");
            }

            if (String.IsNullOrWhiteSpace(Parent2Id))
            {
                sb.Append("0");
            }
            else
            {
                sb.Append(Parent2Id);
            }

            if (separateMarkersByCommas)
            {
                sb.Append(",");
            }
            else
            {
                sb.Append(" ");
            }

            foreach (String propertyId in propertyIds)
            {
                // An absent property is written as - so later columns keep their positions.
                if (_propertyValues.ContainsKey(propertyId))
                {
                    sb.Append(_propertyValues[propertyId]);
                }
                else
                {
                    sb.Append("-");
                }

                if (separateMarkersByCommas)
                {
                    sb.Append(",");
                }
                else
                {
                    sb.Append(" ");
                }
            }

            foreach (String markerId in markerIds)
            {
                // A marker that is absent or stored as null becomes "- -"; present data appends
                // itself through MarkerData.WriteToOutputStream.
                if (_markerValues.ContainsKey(markerId) && _markerValues[markerId] != null)
                {
                    _markerValues[markerId].WriteToOutputStream(sb);
                }
                else
                {
                    sb.Append("- -");
                }

                if (separateMarkersByCommas)
                {
                    sb.Append(",");
                }
                else
                {
                    sb.Append(" ");
                }
            }

            // TrimEnd with no arguments removes only whitespace, so the trailing space of space
            // mode goes but the trailing comma of comma mode stays. With blank cohort and parents,
            // id P7, one absent property and one absent marker, comma mode gives "1,P7,0,0,-,- -,"
            // and space mode "1 P7 0 0 - - -".
            streamWriter.WriteLine(sb.ToString().TrimEnd());
        }

        public static void WriteOutputHeader(List<String> markerIds, List<String> propertyIds,
            Boolean separateMarkersByCommas, StreamWriter streamWriter)
        {
            StringBuilder sb = new StringBuilder();

            if (separateMarkersByCommas)
            {
                // The leading semicolon starts the header row; the four fixed headings match the
                // first four values written by WriteToOutputStream.
                sb.Append(";BaseCohort,Individual,Parent1,Parent2,");
            }
            else
            {
                sb.Append(";BaseCohort Individual Parent1 Parent2 ");
            }

            foreach (String propertyId in propertyIds)
            {
                sb.Append(propertyId);

                if (separateMarkersByCommas)
                {
                    sb.Append(",");
                }
                else
                {
                    sb.Append(" ");
                }
            }

            foreach (String markerId in markerIds)
            {
                sb.Append(markerId);

                if (separateMarkersByCommas)
                {
                    sb.Append(",");
                }
                else
                {
                    // In space mode each marker id is followed by an _ token, so every marker
                    // heading spans two space-separated tokens, the same count as the "- -"
                    // written for a missing marker.
                    sb.Append(" _ ");
                }
            }

            streamWriter.WriteLine(sb.ToString().TrimEnd());
        }

        #endregion     
    }
}
