using System.Runtime.CompilerServices;

// Part 003's reports map reads the indexed reports and the map settings.
[assembly: InternalsVisibleTo("Reports")]
