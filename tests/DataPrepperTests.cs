/*
 * Each test writes its marker, pedigree and data CSV files into a temporary folder and sets their
 * paths on a DataPrepper. It then calls Go and compares the csv, dat and map files written to the
 * output folder line by line with the expected text. The second test leaves out one of the three
 * inputs at a time and expects Go to throw with the matching message. Test parallelization is
 * disabled for the whole assembly, so these tests run one after another.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FlexQTLDataPrepper.Tests
{
    public class DataPrepperTests
    {
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void GoMergesDataFilesAndWritesTheThreeOutputFiles(bool addUnknownIndividuals)
        {
            using (var folder = new TempFolder())
            {
                // The pedigree's extra Trait column is carried into both table outputs after
                // Parent2, and M3 appears in no data file.
                var prepper = new DataPrepper
                {
                    MarkerFile = folder.Write("markers.csv", "MarkerId,Group,Position", "M1,LG1,0", "M2,LG1,12.5", "M3,LG2,3"),
                    PedigreeFile = folder.Write("pedigree.csv", "Name,Parent1,Parent2,Trait", "P1,,,5", "P2,,,6", "C1,P1,P2,7"),
                    OutputFolder = folder.Path,
                    AddUnknownIndividuals = addUnknownIndividuals
                };
                // C1's M1 conflict is resolved by the rule table; P1's M2 pair (A, B) has no rule,
                // so data3 fills it, while C1's unrecognised "A" there keeps "B B".
                prepper.DataFiles.Add(folder.Write("data1.csv", "ID,P1,C1,X9", "M1,A B,A -,B B", "M2,A A,B B,A B"));
                // Columns are matched by header name, not position: here C1 comes before P1. P1's
                // M1 agrees with data1 ("A B"), while C1's M1 pair "A -" and "A $" ends as "A $".
                prepper.DataFiles.Add(folder.Write("data2.csv", "ID,C1,P1", "M1,A $,A B", "M2,B B,B A"));
                prepper.DataFiles.Add(folder.Write("data3.csv", "ID,P1,C1", "M2,A B,A"));

                // German culture writes 12.5 as "12,5", so the expected "12.5" in the map file
                // shows that positions are written independently of the current culture.
                var culture = CultureInfo.CurrentCulture;
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    prepper.Go();
                }
                finally
                {
                    // Restored in finally so that a failing Go cannot leave the changed culture
                    // behind.
                    CultureInfo.CurrentCulture = culture;
                }

                Assert.True(prepper.OutputAvailable);
                // After a successful Go the prepper is expected to hold no population.
                Assert.Null(prepper.Population);

                // The header starts with ";", and every row ends with a comma. Each marker value
                // is followed by a space. An empty parent is written as 0, and a marker with no
                // data, like all of P2's, is written as "- -".
                var csv = new List<string>
                {
                    ";BaseCohort,Individual,Parent1,Parent2,Trait,M1,M2,M3,",
                    "1,P1,0,0,5,A B ,A B ,- -,",
                    "1,P2,0,0,6,- -,- -,- -,",
                    "1,C1,P1,P2,7,A $ ,B B ,- -,"
                };
                // The same rows separated by spaces, where each marker header is followed by "_"
                // for its second allele column. The trailing space after each value produces the
                // double spaces.
                var dat = new List<string>
                {
                    ";BaseCohort Individual Parent1 Parent2 Trait M1 _ M2 _ M3 _",
                    "1 P1 0 0 5 A B  A B  - -",
                    "1 P2 0 0 6 - - - - - -",
                    "1 C1 P1 P2 7 A $  B B  - -"
                };
                // X9 appears only in data1's header and not in the pedigree, so it is appended
                // only when unknown individuals are added: no parents (0) and trait "-".
                if (addUnknownIndividuals)
                {
                    csv.Add("1,X9,0,0,-,B B ,A B ,- -,");
                    dat.Add("1 X9 0 0 - B B  A B  - -");
                }

                Assert.Equal(csv, folder.Read("flexQTL.csv"));
                Assert.Equal(dat, folder.Read("flexQTL.dat"));
                // Each group starts with a "Group" line, followed by its markers with the ids
                // padded to a fixed width before the position.
                Assert.Equal(new[]
                {
                    "Group LG1",
                    "M1                        0",
                    "M2                        12.5",
                    "Group LG2",
                    "M3                        3"
                }, folder.Read("flexQTL.map"));
            }
        }

        [Theory]
        [InlineData("marker", "Error: Marker file not specified!")]
        [InlineData("pedigree", "Error: Pedigree file not specified!")]
        [InlineData("data", "Error: No data files specified!")]
        public void GoWithoutAnInputFileFails(string missing, string message)
        {
            using (var folder = new TempFolder())
            {
                var prepper = new DataPrepper { OutputFolder = folder.Path };
                if (missing != "marker")
                    prepper.MarkerFile = folder.Write("markers.csv", "MarkerId,Group,Position", "M1,LG1,0");
                if (missing != "pedigree")
                    prepper.PedigreeFile = folder.Write("pedigree.csv", "Name,Parent1,Parent2", "P1,,");
                if (missing != "data")
                    prepper.DataFiles.Add(folder.Write("data.csv", "ID,P1", "M1,A B"));

                // Assert.Throws matches the exact type System.Exception, not a subclass.
                var exception = Assert.Throws<Exception>(() => prepper.Go());

                Assert.Equal(message, exception.Message);
                // A failed Go must leave OutputAvailable false.
                Assert.False(prepper.OutputAvailable);
            }
        }
    }
}
