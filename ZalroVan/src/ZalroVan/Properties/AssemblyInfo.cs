using System.Reflection;
using System.Runtime.CompilerServices;

// The program's version: VersionManager shows it and sends it to the back end and the NavBox, and the
// updaters (from the NavBox, the NavStick and online) offer a NavTracker.application manifest only
// when its version is above it, so a published manifest carries the same number.
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

// The tests (tests/ZalroVan.Tests) reach the program's internal classes: transports, managers, models.
[assembly: InternalsVisibleTo("ZalroVan.Tests")]
