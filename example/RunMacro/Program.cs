/*
 * Reads a macro source file, compiles it, prints its name and level, then runs it once on a
 * template with the given keywords. Exit code 0 means success, 1 a usage or compile failure, and 2
 * a trace stop; other exceptions are not caught.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.IO;
using System.Linq;
using PandoraBox;

namespace RunMacro
{
	/// <summary>
	/// Компилирует макрос из файла и выполняет его для шаблона и ключевых слов
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// mono RunMacro.exe MACRO.cs TEMPLATE KEYWORD...
		/// </summary>
		public static int Main(string[] args)
		{
			// Macro path, template and at least one keyword are needed, so keys[0] below always
			// exists.
			if (args.Length < 3)
			{
				Console.WriteLine(Lang.IsEng ? "Usage: mono RunMacro.exe MACRO.cs TEMPLATE KEYWORD..." : "Использование: mono RunMacro.exe МАКРОС.cs ШАБЛОН КЛЮЧЕВОЕ_СЛОВО...");
				return 1;
			}
			// For args m.cs T a b, keys is {a, b}, N is 2, Keys is "a,b" and AllKeys numbers them
			// 0 and 1.
			var keys = args.Skip(2).ToArray();
			var macroArgs = new PluginMacroArgs
			{
				I = 0,
				N = keys.Length,
				Key = keys[0],
				Keys = string.Join(",", keys),
				KeyParts = keys,
				AllKeys = keys.Select((key, i) => new PageInfo { N = i, Name = key }).ToList(),
				Folder = Environment.CurrentDirectory,
				Context = new Hashtable(),
				MacroType = MacroType.MAINITEM,
				PostTime = DateTime.Now
			};
			try
			{
				var macro = UserMacroCompileHelper.Compile(File.ReadAllText(args[0]));
				Console.WriteLine((Lang.IsEng ? "Name: " : "Имя: ") + macro.Name);
				Console.WriteLine((Lang.IsEng ? "Level: " : "Уровень: ") + macro.Level);
				Console.WriteLine(macro.Execute(args[1], macroArgs));
				return 0;
			}
			catch (UserMacroCompileException e)
			{
				foreach (CompilerError error in e.Errors)
					Console.WriteLine(error);
				return 1;
			}
			catch (UserMacroTraceException e)
			{
				Console.WriteLine((Lang.IsEng ? "Trace: " : "Трассировка: ") + e.Message);
				return 2;
			}
		}
	}
}
