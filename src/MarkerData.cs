/*
 * Holds one genotype marker as an ordered list of Allele values, parsed from text by
 * CreateMarkerData. Equality is element by element over the allele list, and the hash combines
 * each allele's hash in order. Markers can therefore serve as keys in hash-based collections as
 * long as the list is not changed afterwards. Output writes each allele followed by a space.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace FlexQTLDataPrepper
{
    public sealed class MarkerData : IEquatable<MarkerData>
    {
        private List<Allele> _markerValues;
        /// <summary>
        /// Expected alleles per marker; CreateMarkerData rejects strings with any other count, and
        /// the lazy getter uses it as initial capacity.
        /// </summary>
        public static int NumberOfAlleles = 2;
        
        //Must be read-only because it affects hashcode and should not be mutated after the collection object
        //      is added to search list
        public List<Allele> MarkerValues
        {
            //lazy instantiate marker values
            get
            {
                if (_markerValues == null)
                {
                    _markerValues = new List<Allele>(NumberOfAlleles);
                }
                return _markerValues;
            }
            set { _markerValues = value; }
        }


        public static MarkerData CreateMarkerData(string markerString)
        {
            // Whitespace runs collapse to one space so that splitting yields only tokens; e.g. "
            // A\t  B " becomes "A B" and then ["A","B"]. A string with three tokens returns null,
            // and so does an empty one, because splitting it gives one empty part.
            string normalizedString = Regex.Replace(markerString.Trim(), @"\s+", " ");
            var parts = normalizedString.Split(' ');
            if (parts.Count() != NumberOfAlleles)
            {
                return null;
            }

            var result = new MarkerData();
            var alleles = new List<Allele>();

            for (int i = 0; i < NumberOfAlleles; i++)
            {
                var allele = new Allele()
                {
                    Value = parts[i].Trim()
                };
                alleles.Add(allele);
            }

            result._markerValues = alleles;

            return result;
        }

        public void WriteToOutputStream(StringBuilder stringBuilder)
        {
            foreach (var allele in _markerValues)
            {
                allele.WriteToOutputStream(stringBuilder);
                stringBuilder.Append(" ");
            }
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            foreach (var allele in _markerValues)
            {
                allele.WriteToOutputStream(sb);
                sb.Append(" ");
            }

            return sb.ToString();
        }


        public bool Equals(MarkerData other)
        {
            if (other == null)
            {
                return false;
            }

            // Order matters: alleles A,B and B,A are unequal, since SequenceEqual compares
            // position by position using Allele.Equals.
            if (other._markerValues.SequenceEqual(_markerValues))
            {
                return true;
            }

            return false;

        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MarkerData);
        }

        public override int GetHashCode()
        {
            var hash = 757602046;
            foreach (var allele in _markerValues)
            {
                // Order-dependent combination: for alleles with hashes h1 and h2 the result is
                // (757602046*31+h1)*31+h2, which matches the order-sensitive Equals.
                hash = hash * 31 + (allele == null ? 0 : allele.GetHashCode());
            }

            return hash;
        }

        public static bool operator ==(MarkerData left, MarkerData right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if ((object)left == null || (object)right == null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(MarkerData left, MarkerData right)
        {
            return !(left == right);
        }
    }
}
