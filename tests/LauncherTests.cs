using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace NFSKorMod2.Tests
{
    public class LauncherTests
    {
        static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../"));
        static readonly string Launcher = Path.Combine(Root, "src/bin/Debug/net48/NFSOL.exe");

        // Starts the built launcher under mono, as users run it, and returns all it and the game printed.
        static string Run(string dir, params string[] args)
        {
            var info = new ProcessStartInfo("mono") { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
            info.ArgumentList.Add(Launcher);
            foreach (var arg in args) info.ArgumentList.Add(arg);
            using var process = Process.Start(info)!;
            process.StandardInput.Close();
            return process.StandardOutput.ReadToEnd();
        }

        [Fact]
        public void NoArgumentsPrintsHelp()
        {
            var output = Run(Root);
            Assert.Contains("This is the Korean patch for NFS EDGE China.", output);
            Assert.Contains("Press any key to exit...", output);
        }

        [Fact]
        public void MissingGameIsReported()
        {
            Assert.Contains("누락 된 파일 NFSOL2.exe!", Run(Root, "-locale", "cn"));
        }

        [Fact]
        public void GameStartsWithKoreanLocaleInLauncherFolder()
        {
            var output = Run(Path.Combine(Root, "stubs"), "-id", "7", "-locale", "cn", "-publisher", "tencent", "-x");
            Assert.Contains("args: -id 7 -locale ko -publisher nexon -x | dir: " + Path.GetDirectoryName(Launcher), output);
        }
    }
}
