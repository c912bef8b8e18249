/*
 * Runs the built launcher under mono as a separate process and checks what it prints: its help
 * text, a missing-game message, and the arguments and folder the game receives. Each test that
 * needs a game folder copies the launcher into a fresh temporary folder, alongside NFSOL2.exe when
 * asked.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace NFSKorMod2.Tests
{
    public class LauncherTests
    {
        /// <summary>
        /// Four directory levels above the test assembly's folder, taken as the project root.
        /// </summary>
        static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../"));
        static readonly string Launcher = Path.Combine(Root, "src/bin/Debug/net48/NFSOL.exe");

        // Copies the built launcher into a new game folder, with the game stand-in when asked, and returns the copy.
        static string InGameFolder(bool withGame)
        {
            // Each call makes a new, uniquely named folder, so tests never share files.
            var dir = Directory.CreateTempSubdirectory().FullName;
            if (withGame) File.Copy(Path.Combine(Root, "stubs/NFSOL2.exe"), Path.Combine(dir, "NFSOL2.exe"));
            File.Copy(Launcher, Path.Combine(dir, "NFSOL.exe"));
            return Path.Combine(dir, "NFSOL.exe");
        }

        // Starts a launcher under mono from the project's root, as users run it, and returns all it and the game printed.
        static string Run(string launcher, params string[] args)
        {
            var info = new ProcessStartInfo("mono") { WorkingDirectory = Root, RedirectStandardInput = true, RedirectStandardOutput = true };
            info.ArgumentList.Add(launcher);
            foreach (var arg in args) info.ArgumentList.Add(arg);
            using var process = Process.Start(info)!;
            // Closing input first means any read of input the launcher does ends at once instead
            // of waiting.
            process.StandardInput.Close();
            // Only standard output is captured; error output is not redirected.
            return process.StandardOutput.ReadToEnd();
        }

        [Fact]
        public void NoArgumentsPrintsHelp()
        {
            var output = Run(Launcher);
            Assert.Contains("This is the Korean patch for NFS EDGE China.", output);
            Assert.Contains("Press any key to exit...", output);
        }

        [Fact]
        public void MissingGameIsReported()
        {
            Assert.Contains("누락 된 파일 NFSOL2.exe!", Run(InGameFolder(false), "-locale", "cn"));
        }

        [Fact]
        public void GameStartsWithKoreanLocaleInLauncherFolder()
        {
            var launcher = InGameFolder(true);
            var output = Run(launcher, "-id", "7", "-locale", "cn", "-publisher", "tencent", "-x");
            // Expects cn to become ko and tencent to become nexon, with the other arguments kept
            // in order, and the folder to be the launcher's, not the working directory.
            Assert.Contains("args: -id 7 -locale ko -publisher nexon -x | dir: " + Path.GetDirectoryName(launcher), output);
        }
    }
}
