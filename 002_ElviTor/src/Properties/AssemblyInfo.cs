using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ElviTor.Tests")]
