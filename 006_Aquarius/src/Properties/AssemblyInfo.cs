using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DrasaBex.Aquarius.ServerPlugin.Tests")]
