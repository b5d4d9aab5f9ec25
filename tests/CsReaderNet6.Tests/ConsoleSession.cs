using System;
using System.IO;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Metadata.Profiles.Exif;
using SixLabors.ImageSharp.PixelFormats;
using Xunit;

// Console input and output are process-wide: the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SharpReader16.Tests
{
    /// <summary>
    /// Runs the program's code with the console redirected, in a folder of its own, and makes the images it reads
    /// </summary>
    public abstract class ConsoleSession : IDisposable
    {
        /// <summary>
        /// The folder the test works in
        /// </summary>
        protected readonly string m_strFolder = Directory.CreateTempSubdirectory("SharpReader16.Tests").FullName;

        /// <summary>
        /// What the last run wrote to the error output
        /// </summary>
        protected string m_strError = "";

        /// <summary>
        /// The two-page TIFF shipped with the tests, 40 x 30 pixels a page
        /// </summary>
        protected static readonly string c_strTwoPageTiff = Path.Combine(AppContext.BaseDirectory, "Data", "two-pages.tif");

        /// <summary>
        /// Runs an action in the test folder with the given console input; an action that asks for more input than given fails
        /// </summary>
        /// <param name="strInput">the lines typed at the console</param>
        /// <param name="argAction">what to run</param>
        /// <returns>what the action wrote to the console output</returns>
        protected string RunWithInput(string strInput, Action argAction)
        {
            // The console streams and current folder are saved so that the finally block puts them
            // back even when the action throws, leaving the next test a normal console.
            TextReader objIn = Console.In;
            TextWriter objOut = Console.Out;
            TextWriter objError = Console.Error;
            string strCurrentFolder = Directory.GetCurrentDirectory();
            StringWriter objOutput = new StringWriter();
            StringWriter objErrorOutput = new StringWriter();
            try
            {
                // Relative paths such as licenses.txt resolve in the test folder.
                Directory.SetCurrentDirectory(m_strFolder);
                Console.SetIn(new ScriptReader(strInput));
                Console.SetOut(objOutput);
                Console.SetError(objErrorOutput);
                argAction();
            }
            finally
            {
                Console.SetIn(objIn);
                Console.SetOut(objOut);
                Console.SetError(objError);
                Directory.SetCurrentDirectory(strCurrentFolder);
            }
            // This is only reached when the action returns, so after a throw the error text of the
            // previous run stays.
            m_strError = objErrorOutput.ToString();
            return objOutput.ToString();
        }

        /// <summary>
        /// Runs the main menu, as the program starts it once the iDRS is set up, with the given console input
        /// </summary>
        /// <param name="strInput">the lines typed at the console</param>
        /// <returns>what the menu wrote to the console output</returns>
        protected string RunMenu(string strInput)
        {
            return RunWithInput(strInput, () => new Application().Run());
        }

        /// <summary>
        /// The menu input that creates a document from the pages of one image (option 1)
        /// </summary>
        /// <param name="strImage">the image</param>
        /// <param name="strDocument">the document to write</param>
        /// <returns>the input lines</returns>
        protected static string CreateDocumentInput(string strImage, string strDocument)
        {
            // "n" declines a second image, so the document has the pages of this one image only.
            return "1\n" + strImage + "\nn\n" + strDocument + "\n";
        }

        /// <summary>
        /// The line of a written document that describes a page
        /// </summary>
        /// <param name="strDocument">the document</param>
        /// <param name="iPage">the page number, from 1</param>
        /// <returns>the line</returns>
        protected static string PageLine(string strDocument, int iPage)
        {
            // Matching "Page N: " with the colon keeps page 1 from matching "Page 10: "; with no
            // match the result is null.
            return Array.Find(File.ReadAllLines(strDocument), strLine => strLine.StartsWith("Page " + iPage + ": "));
        }

        /// <summary>
        /// Writes a PNG image into the test folder
        /// </summary>
        /// <param name="strName">the file name</param>
        /// <param name="iWidth">the width</param>
        /// <param name="iHeight">the height</param>
        /// <returns>the image path</returns>
        protected string MakePng(string strName, int iWidth, int iHeight)
        {
            string strPath = Path.Combine(m_strFolder, strName);
            // The pixels are left as created; the tests only look at the size.
            using (Image<Rgba32> objImage = new Image<Rgba32>(iWidth, iHeight))
            {
                objImage.SaveAsPng(strPath);
            }
            return strPath;
        }

        /// <summary>
        /// Writes into the test folder a JPEG image whose metadata holds an EXIF profile, as a camera picture has
        /// </summary>
        /// <param name="strName">the file name</param>
        /// <returns>the image path</returns>
        protected string MakeCameraJpeg(string strName)
        {
            string strPath = Path.Combine(m_strFolder, strName);
            using (Image<Rgba32> objImage = new Image<Rgba32>(80, 60))
            {
                // The Make tag is what sets this picture apart from the PNG pages, which carry no
                // EXIF profile.
                objImage.Metadata.ExifProfile = new ExifProfile();
                objImage.Metadata.ExifProfile.SetValue(ExifTag.Make, "Camera");
                objImage.SaveAsJpeg(strPath);
            }
            return strPath;
        }

        /// <summary>
        /// Removes the test folder
        /// </summary>
        public void Dispose()
        {
            // The delete is recursive, so the images and documents written during the test go with
            // the folder.
            Directory.Delete(m_strFolder, true);
        }

        /// <summary>
        /// Console input that fails when the script runs out of lines, so that a test never waits on a question
        /// </summary>
        private sealed class ScriptReader : StringReader
        {
            /// <summary>
            /// Creates the input from its lines
            /// </summary>
            /// <param name="strInput">the lines</param>
            public ScriptReader(string strInput) : base(strInput)
            {
            }

            /// <summary>
            /// Reads the next line, failing past the last one
            /// </summary>
            /// <returns>the line</returns>
            public override string ReadLine()
            {
                // StringReader returns null past the end; throwing instead stops a prompt loop
                // that would keep reading null.
                return base.ReadLine() ?? throw new EndOfStreamException("The test input has no more lines.");
            }
        }
    }
}
