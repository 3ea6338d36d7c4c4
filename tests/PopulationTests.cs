/*
 * The tests cover Population's header checks and row rules when reading pedigree and marker files,
 * and its merging of data files. They also check that unrecognised genotypes are logged and how
 * MarkerComparator resolves a pair of conflicting genotypes. The logger is a shared instance
 * obtained once per test class.
 */
using System;
using System.Linq;
using FlexQTLDataPrepper.Utils;
using Xunit;

namespace FlexQTLDataPrepper.Tests
{
    public class PopulationTests
    {
        private readonly LoggerStream _log = LoggerStream.GetInstance();

        [Fact]
        public void PedigreeWithAWrongHeaderIsRefused()
        {
            using (var folder = new TempFolder())
            {
                // The header "Parent 1", with a space, differs from the required "Parent1".
                var file = folder.Write("pedigree.csv", "Name,Parent 1,Parent2", "P1,,");

                Assert.Throws<Exception>(() => new Population().ReadPedigreeFile(file));
            }
        }

        [Fact]
        public void PedigreeSkipsRowsOfAnotherWidthAndKeepsTheFirstOfARepeatedIndividual()
        {
            using (var folder = new TempFolder())
            {
                var population = new Population();
                // "P2,," has three fields against a four-column header and is skipped. The second
                // P1 row is ignored, so the first row's empty parents and trait 5 remain.
                population.ReadPedigreeFile(folder.Write("pedigree.csv",
                    "Name,Parent1,Parent2,Trait", "P1,,,5", "P2,,", "P1,X,Y,9"));

                var individual = Assert.Single(population.Individuals).Value;
                Assert.Equal("P1", individual.IndividualId);
                Assert.Equal("", individual.Parent1Id);
                Assert.Equal("5", individual.PropertyValues["Trait"]);
            }
        }

        /// <summary>
        /// The cases in order: the header says "Pos", a position is not numeric, LG1 is split by
        /// LG2, positions decrease within a group, and M1 is repeated.
        /// </summary>
        [Theory]
        [InlineData("MarkerId,Group,Pos", "M1,LG1,0")]
        [InlineData("MarkerId,Group,Position", "M1,LG1,x")]
        [InlineData("MarkerId,Group,Position", "M1,LG1,0", "M2,LG2,0", "M3,LG1,5")]
        [InlineData("MarkerId,Group,Position", "M1,LG1,5", "M2,LG1,4")]
        [InlineData("MarkerId,Group,Position", "M1,LG1,0", "M1,LG1,1")]
        public void MarkerFileErrorsThrow(params string[] lines)
        {
            using (var folder = new TempFolder())
            {
                var file = folder.Write("markers.csv", lines);

                Assert.Throws<Exception>(() => new Population().ReadMarkerFile(file));
            }
        }

        /// <summary>
        /// The cases in order: the header says "Id" instead of "ID", and a row has more fields than
        /// the header.
        /// </summary>
        [Theory]
        [InlineData("Id,P1", "M1,A B")]
        [InlineData("ID,P1", "M1,A B,A B")]
        public void DataFileErrorsThrow(params string[] lines)
        {
            using (var folder = new TempFolder())
            {
                var population = new Population();
                population.ReadPedigreeFile(folder.Write("pedigree.csv", "Name,Parent1,Parent2", "P1,,"));
                var file = folder.Write("data.csv", lines);

                Assert.Throws<Exception>(() => population.MergeDataFromCsvFile(file, false));
            }
        }

        [Fact]
        public void UnrecognisedGenotypesAreLogged()
        {
            using (var folder = new TempFolder())
            {
                var population = new Population();
                population.ReadPedigreeFile(folder.Write("pedigree.csv", "Name,Parent1,Parent2", "P1,,"));
                // Reset clears whatever earlier tests wrote to the shared log.
                _log.Reset();

                // A single allele "A" and three parts "A B C" are both rejected rather than
                // truncated or padded.
                population.MergeDataFromCsvFile(folder.Write("data.csv", "ID,P1", "M1,A", "M2,A B C"), false);

                var log = _log.GetLogContents();
                Assert.Contains("wrong value A for marker M1 of individual P1", log);
                Assert.Contains("wrong value A B C for marker M2 of individual P1", log);
            }
        }

        /// <summary>
        /// In each case the first two values are the conflicting genotypes and the third is the
        /// winner, or null when the table has no rule for the pair (as for "A B" against "B B").
        /// The winner may be either input, as in "$$ B" against "A -", or a new pair, as in "$ $$"
        /// with "A $" giving "$ $".
        /// </summary>
        [Theory]
        [InlineData("A -", "A B", "A B")]
        [InlineData("A B", "$ B", "$ B")]
        [InlineData("$ $$", "A $", "$ $")]
        [InlineData("$$ B", "A -", "$$ B")]
        [InlineData("A B", "B B", null)]
        public void MarkerComparatorResolvesConflictsByTheRuleTable(string first, string second, string expected)
        {
            var result = MarkerComparator.GetDominanceValues(MarkerData.CreateMarkerData(first), MarkerData.CreateMarkerData(second));

            // The alleles of the result are joined with spaces so they can be compared with the
            // expected string.
            Assert.Equal(expected, result == null ? null : string.Join(" ", result.MarkerValues.Select(a => a.Value)));
        }
    }
}
