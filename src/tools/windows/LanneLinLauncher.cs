/*
 * Finds the support executable under the 64-bit Program Files folder, runs a companion PowerShell
 * script in configure-only mode with a 20-second limit, then starts the executable whether or not
 * configuration succeeded. A missing executable ends the launch with a message, while any script
 * failure, timeout or nonzero exit only shows a warning.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

static class LanneLinLauncher
{
    [STAThread]
    static void Main()
    {
        // ProgramW6432 names the 64-bit Program Files even from a 32-bit process; when it is
        // unset, the special-folder path is used.
        string programFiles = Environment.GetEnvironmentVariable("ProgramW6432")
            ?? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        string supportPath = Path.Combine(programFiles, "RustDesk", "rustdesk.exe");

        if (!File.Exists(supportPath))
        {
            MessageBox.Show("Reinstale o LanneLin para restaurar o aplicativo de suporte.", "LanneLin");
            return;
        }

        try
        {
            string scriptPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Start-LanneLin.ps1");
            var configure = new ProcessStartInfo
            {
                FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "WindowsPowerShell\\v1.0\\powershell.exe"),
                Arguments = "-NoProfile -NonInteractive -ExecutionPolicy Bypass -File \"" + scriptPath + "\" -ConfigureOnly",
                UseShellExecute = false,
                CreateNoWindow = true,
            };
            using (var process = Process.Start(configure))
            {
                // The wait is 20000 ms, and on timeout the script is killed and the throw routes
                // to the warning below.
                if (!process.WaitForExit(20000))
                {
                    process.Kill();
                    throw new InvalidOperationException();
                }
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException();
                }
            }
        }
        catch
        {
            MessageBox.Show("Nao foi possivel definir o idioma. O suporte sera aberto com o idioma atual.", "LanneLin");
        }

        // Shell execution starts the executable as a separate process, and Main returns without
        // waiting for it.
        var start = new ProcessStartInfo(supportPath);
        start.UseShellExecute = true;
        Process.Start(start);
    }
}
