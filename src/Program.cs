/*
 * Wraps a game executable: it rejoins its own command-line arguments into one string, rewrites a
 * Chinese locale and publisher pair into a Korean one, and starts NFSOL2.exe from its own folder
 * with that string. With no usable arguments it prints usage text in three languages and waits for
 * a key instead.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace NFSKorMod2
{
    class Program
    {
        static void Main(string[] args)
        {
            Process PNFS;

            string new_arg = string.Empty, exec = "NFSOL2.exe";

            //명령 인수 병합
            // Arguments with spaces are quoted, with their quotes and the backslashes before them escaped.
            args = Array.ConvertAll(args, a => a.IndexOfAny(new[] { ' ', '\t' }) < 0 ? a
                : "\"" + Regex.Replace(Regex.Replace(a, @"(\\*)""", @"$1$1\"""), @"(\\+)$", "$1$1") + "\"");
            // Quoting first keeps argument boundaries, so [-a, C:\My Dir] joins to -a "C:\My Dir".
            new_arg = string.Join(" ", args);
            string help_kr = "Korean:\n사용방법:\n\n1. 중국 니드포스피드 엣지가 설치되어 있는 경로를 찾습니다.\n2. NFSOL.exe을 찾고 NFSOL2.exe로 이름을 변경합니다.\n3. 압축해제한 파일중 NFSOL.exe 를 복사후 중국 엣지가 설치되어있는곳에 넣고,파일의.\n4. 이제 로그인후 게임을 실행시켜주게되면 헬퍼파일이 실행이됩니다.\n\nPS: 이작업은 게임이 업데이트 될때마다 반복해주어야합니다.";
            string help_en = "English:\nThis is the Korean patch for NFS EDGE China. The program will exit now.";
            string help_cn = "Chinese:\n你现在打开的程序是极品飞车OL国服朝鲜语补丁。正确用法为将游戏主程序改名为NFSOL2.exe然后将此程序复制到游戏目录下并改名为NFSOL.exe。程序现在将退出。";
            // Also true when every argument is empty, because empty strings contain no space and
            // are left unquoted.
            if (new_arg == "") {
                Console.WriteLine(help_kr + "\n\n" + help_en + "\n\n" + help_cn + "\n\n\nPress any key to exit...");
                Console.ReadKey();
                return;
            }

            // The game is looked for in the
            // launcher's own folder used as the working directory below.
            string game = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exec);
            if (!File.Exists(game))
            {
                Console.WriteLine("누락 된 파일 " + exec + "!");
                return;
            }

            // Only this exact substring, with single spaces, is rewritten; any other spelling
            // passes through unchanged.
            new_arg = new_arg.Replace("-locale cn -publisher tencent", "-locale ko -publisher nexon");
            PNFS = new Process();
            PNFS.StartInfo.FileName = game;
            PNFS.StartInfo.Arguments = new_arg;
            PNFS.StartInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // The launcher neither waits for the game nor reads its exit code; it ends right after
            // starting it.
            PNFS.Start();

        }
    }
}
