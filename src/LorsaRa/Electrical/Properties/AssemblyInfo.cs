using System.Windows;

// Theme dictionaries: no theme-specific ones, the generic one (Themes/Generic.xaml) in this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
