using System.Windows;

// 기본 Style은 이 어셈블리의 Themes/Generic.xaml에서 찾는다.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
