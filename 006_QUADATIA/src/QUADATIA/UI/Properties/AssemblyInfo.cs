using System.Runtime.CompilerServices;

// QUADATIA.UIControls reads the key and button texts of QUADATIA.UI.Properties.Resources
// (AcceleratorManager).
[assembly: InternalsVisibleTo("QUADATIA.UIControls")]
