/*
 * Resolves two conflicting readings of one marker for the same individual into one MarkerData by
 * walking their alleles position by position and looking up each unequal pair in a fixed table of
 * rewrite rules. If any unequal pair has no rule, the whole result is null, which
 * Individual.AddMarkerValue stores as a missing marker.
 */
using System;
using System.Linq;

namespace FlexQTLDataPrepper
{
    public static class MarkerComparator
    {
        #region Public methods

        /// <summary>
        /// Positions are counted from the first argument's alleles, and the second is read at the
        /// same index. Equal alleles are copied from first; unequal ones take newValue of the first
        /// rule whose firstValue and secondValue match the pair's values. Example: first (-, $) and
        /// second (A, B) match rules giving A and $, so the result holds (A, $); first (A) against
        /// second (B) matches no rule, so null is returned.
        /// </summary>
        public static MarkerData GetDominanceValues(MarkerData first, MarkerData second)
        {
            MarkerData dominantValue = new MarkerData();

            Boolean abort = false;

            for (int i = 0; i < first.MarkerValues.Count; i++)
            {
                Allele firstAllele = first.MarkerValues.ElementAt(i);
                Allele secondAllele = second.MarkerValues.ElementAt(i);

                if (firstAllele != secondAllele)
                {
                    RewriteRule rule =
                        rewriteRules.FirstOrDefault(rw => rw.firstValue == firstAllele.Value && rw.secondValue == secondAllele.Value);

                    if (rule != null)
                    {
                        dominantValue.MarkerValues.Add(new Allele() { Value = rule.newValue });
                    }
                    else
                    {
                        // One unmatched pair makes the whole marker undecidable, so later
                        // positions are not examined.
                        abort = true;
                        break;
                    }
                }
                else
                {
                    dominantValue.MarkerValues.Add(new Allele() { Value = firstAllele.Value });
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
        /// Swapping firstValue and secondValue gives the same newValue for every pair listed. -
        /// yields to every other value, $$ wins over A, B and - but yields to $, and $ wins over
        /// all the others. No rule covers A against B in either order, so that pair ends in null.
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
    /// One entry of the rewrite table: when an allele pair's values equal firstValue and
    /// secondValue in that order, the resulting allele gets newValue.
    /// </summary>
    public sealed class RewriteRule
    {
        public String firstValue { get; set; }
        public String secondValue { get; set; }
        public String newValue { get; set; }
    }
}
