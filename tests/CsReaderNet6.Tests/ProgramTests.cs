using System.IO;
using iDRSSetupLibNet;
using Xunit;

namespace SharpReader16.Tests
{
    /// <summary>
    /// The program's start: the licence setup, then the modules check that guards the menu
    /// </summary>
    public class ProgramTests : ConsoleSession
    {
        /// <summary>
        /// Without licenses.txt the setup fails and the program ends before the menu
        /// </summary>
        [Fact]
        public void MissingLicenseFile_EndsTheProgramAfterSetup()
        {
            // With no licenses.txt the program must end without reading any input; a read would
            // throw.
            string strOutput = RunWithInput("", Program.Main);

            Assert.Contains("  - Unable to find/open licenses.txt", strOutput);
            Assert.Contains("Unable to setup the iDRS.", strOutput);
            Assert.DoesNotContain("Main menu", strOutput);
        }

        /// <summary>
        /// Every kind of licence line is sorted into its module, whose setup is refused, and the program ends
        /// </summary>
        [Fact]
        public void EachModuleLicence_IsRefused_AndTheProgramEnds()
        {
            // This folder is the answer to the OCR resources question that comes before the keys
            // are refused.
            string strResources = Directory.CreateDirectory(Path.Combine(m_strFolder, "resources-in")).FullName;
            File.WriteAllText(Path.Combine(strResources, "eng.ilex"), "");
            // iCount is the number of key lines; in the first case only OCR is reported although a
            // BARCODE key is also listed.
            var xCases = new (string strLicenses, int iCount, string strInput, string strMessage)[]
            {
                ("KEY-IDRS_TRIAL_OCR-1\nKEY-IDRS_BARCODE-2\n", 2, strResources + "\nx", "ERROR - Setting up OCR failed. Please check your software keys for the OCR module."),
                ("KEY-IDRS_BARCODE-2\n", 1, "x", "ERROR - Setting up BARCODE failed. Please check your software keys for the BARCODE module."),
                ("KEY-IDRS_TRIAL_PREPRO-3\n", 1, "x", "ERROR - Setting up PREPRO failed. Please check your software keys for the PRE-PROCESSING module."),
                ("KEY-IDRS_DOCUMENT_OUTPUT-4\n", 1, "x", "ERROR - Setting up DOCUMENT OUTPUT failed. Please check your software keys for the DOCUMENT_OUTPUT module."),
                ("KEY-IDRS_IMAGEFORMATS-5\n", 1, "x", "ERROR - Setting up IMAGE FORMATS failed. Please check your software keys for the IMAGE_FILE module.")
            };

            foreach (var objCase in xCases)
            {
                File.WriteAllText(Path.Combine(m_strFolder, "licenses.txt"), objCase.strLicenses);

                // Carriage returns are dropped so the "\n" joined expectations hold on Windows
                // line endings too.
                string strOutput = RunWithInput(objCase.strInput, Program.Main).Replace("\r", "");

                Assert.Contains("  - licenses found: " + objCase.iCount + "\n", strOutput);
                Assert.Contains(objCase.strMessage + "\nPress any key to continue ...\nUnable to setup the iDRS.\n", strOutput);
                Assert.DoesNotContain("Main menu", strOutput);
            }
        }

        /// <summary>
        /// A setup that loads no module passes, but the menu needs the OCR and DOCUMENT_OUTPUT modules; the check names each module that is not ready
        /// </summary>
        [Fact]
        public void ModulesNotReady_AreEachNamed_AndTheMenuNeverStarts()
        {
            // An empty licence file means zero licences, so setup passes without loading any
            // module.
            File.WriteAllText(Path.Combine(m_strFolder, "licenses.txt"), "");

            string strOutput = RunWithInput("", Program.Main);

            Assert.Contains("iDRS setup completed.", strOutput);
            Assert.DoesNotContain("Main menu", strOutput);
            Assert.Contains("ERROR - This sample requires the OCR module to work.", m_strError);
            Assert.Contains("ERROR - This sample requires the DOCUMENT_OUTPUT module to work.", m_strError);
            // The menu check asks only for OCR and DOCUMENT_OUTPUT, so the BARCODE module is not
            // named.
            Assert.DoesNotContain("BARCODE", m_strError);

            // The flag starts true so that Assert.False proves the call itself returned false.
            bool bReady = true;
            RunWithInput("", () => bReady = SampleUtils.IsIDRSEnvironmentReady(true, true, true, true, true));

            Assert.False(bReady);
            foreach (string strModule in new[] { "OCR", "BARCODE", "DOCUMENT_OUTPUT", "PREPRO", "IMAGE_FILE" })
            {
                Assert.Contains("ERROR - This sample requires the " + strModule + " module to work.", m_strError);
            }
        }
    }
}
