/*
 * Runs an installer from the Drivers folder beside the executable, then checks and sets a local
 * network address through FunctionComTCCP_UM, and finally shows a completion message. The first
 * argument chooses the steps: none runs all three, "/all" skips only the message, and any other
 * value runs only the address step.
 */
namespace UpdateDrivers
{
    using PeripheralCommunications;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Class Program
    /// </summary>
    internal class Program
    {
        /// <summary>
        /// The main
        /// </summary>
        /// <param name="args">The arguments</param>
        private static void Main(string[] args)
        {
            if (args.Length == 0 || args[0] == "/all")
            {
                // The folder is resolved from the assembly's own location, so it does not depend
                // on the current directory.
                string location = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Drivers");
                StartProcessInDirectory("DPInst.exe", "/f", location);
                // A fixed five-second pause follows the installer's exit, before the address check
                // starts.
                Thread.Sleep(5000);
            }

            int count = 0;
            // The post-increment allows at most four SetLocalIP calls, for count values 0 to 3;
            // the loop ends early as soon as CheckLocalIP returns true.
            while (count++ < 4 && (!FunctionComTCCP_UM.CheckLocalIP(FunctionComTCCP_UM.DefaultLocalIPAddress, FunctionComTCCP_UM.DefaultLocalSubnetMask, FunctionComTCCP_UM.Descriptions)))
            {
                // count has already been incremented here, so there is a one-second wait before
                // every SetLocalIP call.
                if (count > 0)
                    Thread.Sleep(1000);

                FunctionComTCCP_UM.SetLocalIP(
                    FunctionComTCCP_UM.DefaultLocalIPAddress,
                    FunctionComTCCP_UM.DefaultLocalSubnetMask,
                    FunctionComTCCP_UM.Descriptions
                );
            }
            if (args.Length == 0)
            {
                MessageBox.Show(
                    null,
                    Resource.Program_Main_Update_Completed,
                    Resource.Program_Main_Update_Completed,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly
                    );
            }
        }

        private static void StartProcessInDirectory(string exe, string arguments, string workingDirectory)
        {
            var startInfo = new ProcessStartInfo(exe, arguments)
            {
                CreateNoWindow = true,
                WorkingDirectory = workingDirectory
            };
            Process p = Process.Start(startInfo);
            // Blocks until the installer exits, so the sleep and the address steps run only after
            // it finishes.
            p.WaitForExit();
        }
    }
}
