using Microsoft.Win32;
using System;

namespace CapIt.Services
{
    /// <summary>
    /// Registers the program to start at Windows login under the current user's Run key.
    /// </summary>
    public static class StartupService
    {
        private const string RunKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string ValueName = "CapIt";

        /// <summary>
        /// Failures (no registry, access denied) are swallowed so startup never throws.
        /// </summary>
        public static void Apply(bool launchAtStartup)
        {
            try
            {
                using var key = Registry.CurrentUser.CreateSubKey(RunKeyPath);
                if (launchAtStartup)
                {
                    key.SetValue(ValueName, "\"" + Environment.ProcessPath + "\"");
                }
                else
                {
                    key.DeleteValue(ValueName, false);
                }
            }
            catch
            {
            }
        }
    }
}
