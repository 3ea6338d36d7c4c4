using System;
using System.Linq;

namespace FlexQTLDataPrepper
{
    /// <summary>
    /// Reconciles two genotype readings of the same marker allele by allele, using the fixed
    /// rewriteRules table.
    /// </summary>
    public static class MarkerComparator
    {
        #region Public methods

        /// <summary>
        /// Compares alleles by position over the count of first, so second must hold at least as
        /// many alleles. Returns a new MarkerData, or null if any differing pair has no rule.
        /// </summary>
        public static MarkerData GetDominanceValues(MarkerData first, MarkerData second)
        {
            MarkerData dominantValue = new MarkerData();

            Boolean abort = false;

            for (int i = 0; i < first.MarkerValues.Count; i++)
            {
                Allele firstChar = first.MarkerValues.ElementAt(i);
                Allele secondChar = second.MarkerValues.ElementAt(i);

                if (firstChar != secondChar)
                {
                    // Only exact (first, second) pairs listed in the table are matched. A pair
                    // such as "A" with "B" has no entry and aborts the merge.
                    RewriteRule result =
                        rewriteRules.FirstOrDefault(rw => rw.firstValue == firstChar.Value && rw.secondValue == secondChar.Value);

                    if (result != null)
                    {
                        Allele result2 = new Allele(){ Value = result.newValue };

                        dominantValue.MarkerValues.Add(result2);
                    }
                    else
                    {
                        abort = true;
                        break;
                    }
                }
                else
                {
                    // Equal alleles are copied into new Allele objects, so the result shares no
                    // instances with the inputs.
                    Allele result2 = new Allele() { Value = first.MarkerValues.ElementAt(i).Value };

                    dominantValue.MarkerValues.Add(result2);
                }
            }

            // We can't determine a dominant value, set the result to null
            if (abort)
            {
                dominantValue = null;
            }

            return dominantValue;
        }

        #endregion

        #region Fields

        /// <summary>
        /// "-" yields the other value, and "$" wins against every other value. The table lists both
        /// orders of each pair, so the outcome does not depend on which file was read first.
        /// </summary>
        public static RewriteRule[] rewriteRules = new[]
        {
                    new RewriteRule() { firstValue = "A", secondValue = "$$", newValue = "$$" },
                    new RewriteRule() { firstValue = "A", secondValue = "$", newValue = "$" },
                    new RewriteRule() { firstValue = "A", secondValue = "-", newValue = "A" }, 
                    new RewriteRule() { firstValue = "B", secondValue = "$$", newValue = "$$" },
                    new RewriteRule() { firstValue = "B", secondValue = "$", newValue = "$" },
                    new RewriteRule() { firstValue = "B", secondValue = "-", newValue = "B" }, 
                    new RewriteRule() { firstValue = "$$", secondValue = "A", newValue = "$$" },
                    new RewriteRule() { firstValue = "$$", secondValue = "B", newValue = "$$" },
                    new RewriteRule() { firstValue = "$$", secondValue = "-", newValue = "$$" },
                    new RewriteRule() { firstValue = "$$", secondValue = "$", newValue = "$" },
                    new RewriteRule() { firstValue = "$", secondValue = "A", newValue = "$" },
                    new RewriteRule() { firstValue = "$", secondValue = "B", newValue = "$" },
                    new RewriteRule() { firstValue = "$", secondValue = "$$", newValue = "$" },
                    new RewriteRule() { firstValue = "$", secondValue = "-", newValue = "$" },
                    new RewriteRule() { firstValue = "-", secondValue = "A", newValue = "A" },
                    new RewriteRule() { firstValue = "-", secondValue = "B", newValue = "B" },
                    new RewriteRule() { firstValue = "-", secondValue = "$$", newValue = "$$" },
                    new RewriteRule() { firstValue = "-", secondValue = "$", newValue = "$" } };
        #endregion
    }

    /// <summary>
    /// One entry of the table: when firstValue meets secondValue, the allele becomes newValue.
    /// </summary>
    public sealed class RewriteRule
    {
        public String firstValue { get; set; }
        public String secondValue { get; set; }
        public String newValue { get; set; }
    }
}
