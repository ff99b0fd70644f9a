using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// アセンブリに関する一般情報は以下の属性セットをとおして制御されます。
[assembly: AssemblyTitle("SimpleHash")]
[assembly: AssemblyDescription("ファイルや文字列のハッシュ値を取得して比較します")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("SimpleHash")]
[assembly: AssemblyCopyright("Copyright © 2014")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// ComVisible を false に設定すると、このアセンブリ内の型は COM コンポーネントから参照不可能になります。
[assembly: ComVisible(false)]

// 次の GUID は、このプロジェクトが COM に公開される場合の、typelib の ID です
[assembly: Guid("5bdd8bad-c014-44f0-9603-b4ddca296ec8")]

// テストから設定やProgramを参照できるようにする
[assembly: InternalsVisibleTo("SimpleHash.Tests")]

// アセンブリのバージョン情報
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
