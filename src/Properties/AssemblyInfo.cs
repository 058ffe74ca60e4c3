using System.Runtime.CompilerServices;

// Les tests accèdent aux classes internes (OfficeScriptLauncher)
[assembly: InternalsVisibleTo("ClearKeys.Tests")]
