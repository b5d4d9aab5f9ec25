using System;
using iDRSSetupLibNet;

namespace SharpReader16
{
    /// <summary>
    /// Starts SharpReader16
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Sets up the iDRS from licenses.txt, runs the main menu when the OCR and DOCUMENT_OUTPUT modules are ready, then unloads the iDRS
        /// </summary>
        public static void Main()
        {
            if (SampleUtils.SetupIDRS() != 0)
            {
                return;
            }
            if (SampleUtils.IsIDRSEnvironmentReady(true, false, true, false, false))
            {
                new Application().Run();
            }
            SampleUtils.UnloadIDRS();
        }
    }
}
