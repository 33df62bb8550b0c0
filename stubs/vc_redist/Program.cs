// Stand-in for the Visual C++ x86 runtime installer (vc_redist.x86.exe), a Windows program that
// can't be had here: it only records the runtime as installed, in the registry value that
// GarleRel's start checks.
using Microsoft.Win32;

namespace vc_redist
{
    static class Program
    {
        static void Main()
        {
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Microsoft\VisualStudio\14.0\VC\Runtimes\x86", "Installed", 1, RegistryValueKind.DWord);
        }
    }
}
