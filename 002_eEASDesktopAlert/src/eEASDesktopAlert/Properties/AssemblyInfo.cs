using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("eEASDesktopAlert")]
[assembly: AssemblyProduct("eEASDesktopAlert")]
[assembly: ComVisible(false)]

// The debugmode start names its mutex after this id.
[assembly: Guid("7e623489-c043-4629-b51c-7de611e56bc3")]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("eEASDesktopAlert.Tests")]
