using System.Runtime.CompilerServices;

// The tests (tests/ZalroVan.Tests) reach the program's internal classes: transports, managers, models.
[assembly: InternalsVisibleTo("ZalroVan.Tests")]
