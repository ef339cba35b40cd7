using System;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit.Runners;

namespace Crm.Tests.Runner
{
    /// <summary>
    /// Runs the xunit tests of one assembly in an AppDomain of their own under Mono and closes with "N passed, N failed".
    /// vstest's .NET Framework host sets legacyUnhandledExceptionPolicy, under which Mono ends a thread that throws
    /// without raising AppDomain.UnhandledException; this host does not, so the tests' helpers see every exception
    /// that would end the program. Usage: Runner.exe Crm.Tests.dll [part of a test's name]
    /// </summary>
    public static class Program
    {
        [DllImport("libc")]
        private static extern void _exit(int status);

        public static int Main(string[] args)
        {
            int passed = 0, failed = 0, skipped = 0;
            object output = new object();
            ManualResetEvent done = new ManualResetEvent(false);
            // not disposed: the test domain is not unloaded; the threads the tests left (a parked faulting thread
            // among them) end with the process
            AssemblyRunner runner = AssemblyRunner.WithAppDomain(args[0]);
            {
                if (args.Length > 1)
                    runner.TestCaseFilter = test => test.DisplayName.Contains(args[1]);
                runner.OnTestPassed = info => { lock (output) { passed++; Console.WriteLine("  Passed " + info.TestDisplayName + " [" + info.ExecutionTime + " s]"); } };
                runner.OnTestSkipped = info => { lock (output) { skipped++; Console.WriteLine("  Skipped " + info.TestDisplayName + ": " + info.SkipReason); } };
                runner.OnTestFailed = info =>
                {
                    lock (output)
                    {
                        failed++;
                        Console.WriteLine("  Failed " + info.TestDisplayName + " [" + info.ExecutionTime + " s]");
                        Console.WriteLine(info.ExceptionType + ": " + info.ExceptionMessage);
                        Console.WriteLine(info.ExceptionStackTrace);
                    }
                };
                runner.OnErrorMessage = info => { lock (output) { failed++; Console.WriteLine("  Error " + info.ExceptionType + ": " + info.ExceptionMessage + "\n" + info.ExceptionStackTrace); } };
                runner.OnExecutionComplete = info => done.Set();
                runner.Start();
                done.WaitOne();
            }
            Console.WriteLine(passed + " passed, " + failed + " failed" + (skipped > 0 ? ", " + skipped + " skipped" : ""));
            Console.Out.Flush();
            // Mono's shutdown would wait for the parked thread
            _exit(failed > 0 || passed == 0 ? 1 : 0);
            return 0;
        }
    }
}
