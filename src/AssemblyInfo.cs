#region Using Directives

using System;
using System.Reflection;
using System.Runtime.InteropServices;

#endregion Using Directives

[assembly: AssemblyTitle("Platformines")]
[assembly: AssemblyDescription("Pole position racing with Pixel-thin platforming")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Games")]
[assembly: AssemblyProduct("Platformines")]
[assembly: AssemblyCopyright("Copyright Example Games. All rights reserved.")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: CLSCompliant(true)]
[assembly: ComVisible(false)]
[assembly: Guid("3d799794-320e-44e3-a208-d6cbc8a2d95a")]
[assembly: AssemblyVersion("0.8.3.0")]
[assembly: AssemblyFileVersion("0.8.3.0")]
