/*
 * Runs the built tool under mono as a child process and checks its exit code and combined output.
 * The process gets its own config folder through SOLNORIA_CONFIG_HOME. Each test instance creates
 * a fresh folder, so tests never share state or touch the user's real settings. The publish tests
 * write a demo solution and check the files each publish mode produces.
 */
using System.Diagnostics;
using System.Linq;
using System.IO;
using Xunit;

namespace Solnoria.Tests
{
    /// <summary>
    /// Runs bin/Solnoria.Tool.exe the way a user does, with its own config folder.
    /// </summary>
    public class ToolTests
    {
        static readonly string Bin = Path.GetFullPath(Path.Combine(TestPaths.Root, "bin"));
        /// <summary>
        /// A field initializer runs once for each test class instance, and xUnit creates a new
        /// instance for each test, so every test gets a new config folder.
        /// </summary>
        readonly string config = TestPaths.NewTempDir();

        /// <summary>
        /// Only the executable path is quoted; the arguments are joined with single spaces as they
        /// are, so an argument containing a space would reach the tool split in two.
        /// </summary>
        int Run(out string output, params string[] args)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "Solnoria.Tool.exe") + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // The tool writes its config and statistics here instead of the user's folder, which
            // is also where UninstallReasonIsRecorded reads UserStatistics.log.
            info.EnvironmentVariables["SOLNORIA_CONFIG_HOME"] = config;
            using (var process = Process.Start(info))
            {
                // Standard output is followed by standard error, so Contains checks pass whichever
                // stream the tool writes a message to.
                output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void NoArgumentsVersionAndHelp()
        {
            Assert.Equal(0, Run(out string output));
            Assert.Contains("solnoria console", output);
            Assert.Contains("publish", output);
            Assert.Equal(0, Run(out output, "-v"));
            Assert.Contains("solnoria tool version(2.3.3.0)", output);
            Assert.Equal(0, Run(out output, "--help"));
            Assert.Contains("Available commands", output);
        }

        [Fact]
        public void UnknownCommandFails()
        {
            Assert.Equal(1, Run(out string output, "nosuch"));
            Assert.Contains("command unrecognized", output);
        }

        [Fact]
        public void UninstallReasonIsRecorded()
        {
            Assert.Equal(0, Run(out string output, "-uninstallReasonsBySolnoria", "tooslow"));
            Assert.Contains("UninstallReasons\ttooslow", File.ReadAllText(Path.Combine(config, "UserStatistics.log")));
        }

        [Fact]
        public void PublishHelpListsSerializers()
        {
            Assert.Equal(0, Run(out string output, "publish", "-h"));
            Assert.Contains("1. csb:", output);
            Assert.Contains("2. json:", output);
        }

        [Fact]
        public void PublishWritesWhatEachTypeAsksFor()
        {
            string ccs = TestPaths.MakeDemoSolution();
            string dir = Path.GetDirectoryName(ccs);

            // Whole mode (-w) writes each scene as csb, keeps the scenes subfolder, and copies
            // every image, including the unreferenced unused.png.
            Assert.Equal(0, Run(out string output, "publish", "-w", "-f", ccs, "-o", "whole"));
            Assert.True(File.Exists(Path.Combine(dir, "whole", "MainScene.csb")));
            Assert.True(File.Exists(Path.Combine(dir, "whole", "scenes", "Second.csb")));
            Assert.True(File.Exists(Path.Combine(dir, "whole", "images", "unused.png")));

            // Reference mode (-r) with json output keeps the image path as an "@Image" key and
            // copies only images that a scene uses, so unused.png must be absent.
            Assert.Equal(0, Run(out output, "publish", "-r", "-d", "json", "-f", ccs, "-o", "reference"));
            Assert.Contains("\"@Image\": \"images/used.png\"", File.ReadAllText(Path.Combine(dir, "reference", "MainScene.json")));
            Assert.True(File.Exists(Path.Combine(dir, "reference", "images", "used.png")));
            Assert.False(File.Exists(Path.Combine(dir, "reference", "images", "unused.png")));

            // Small mode (-s) writes only the two scene files, with no images, anywhere under the
            // output folder; the names are sorted before comparing because GetFiles order is not
            // fixed.
            Assert.Equal(0, Run(out output, "publish", "-s", "-f", ccs, "-o", "small"));
            Assert.Equal(new[] { "MainScene.csb", "Second.csb" }, Directory.GetFiles(Path.Combine(dir, "small"), "*", SearchOption.AllDirectories).Select(Path.GetFileName).OrderBy(n => n).ToArray());
            Assert.Equal(new byte[] { (byte)'C', (byte)'S', (byte)'B', (byte)'1' }, File.ReadAllBytes(Path.Combine(dir, "small", "MainScene.csb")).Take(4).ToArray());
        }

        [Fact]
        public void PublishRefusesMissingSolutionAndBadArguments()
        {
            // A solution path that does not exist gives exit code 1 and a message; the next call
            // omits -o and is rejected as badly formatted.
            Assert.Equal(1, Run(out string output, "publish", "-f", "/nonexistent/a.ccs", "-o", "out"));
            Assert.Contains("does not exist", output);
            Assert.Equal(1, Run(out output, "publish", "-f", TestPaths.MakeDemoSolution()));
            Assert.Contains("badly formatted", output);
            // A data format other than those listed by publish -h is rejected with exit code 1.
            Assert.Equal(1, Run(out output, "publish", "-d", "xml", "-f", TestPaths.MakeDemoSolution(), "-o", "out"));
            Assert.Contains("Unknown data format", output);
        }
    }
}
