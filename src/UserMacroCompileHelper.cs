using System;
using System.Text.RegularExpressions;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.IO;
using System.Collections.Generic;

namespace PandoraBox
{
	/// <summary>
	/// helper-класс для скомпиляции плагина из исходного кода
	/// </summary>
	public static class UserMacroCompileHelper
	{
		/// <summary>
		/// функция скомпилирует и загрузит плагин из исходного кода
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		public static IPluginMacro Compile(string source)
		{
			CSharpCodeProvider provider = new CSharpCodeProvider(new Dictionary<string,string>() { {"CompilerVersion", "v4.0"} });

			CompilerParameters cp = new CompilerParameters();
			cp.CompilerOptions = "/target:library /optimize+";
			cp.GenerateExecutable = false;
			cp.GenerateInMemory = true;
			cp.IncludeDebugInformation = false;
			cp.ReferencedAssemblies.AddRange(new string[]{
			"mscorlib.dll",
			"System.dll",
			"System.Xml.dll",
			"System.Core.dll",
			typeof(UserMacroCompileHelper).Assembly.Location});
			
			//Ищем директивы подключения сборок (в формате //#Include:имя сборки)
			var matches = Regex.Matches(source, "//#Include:(.*)", RegexOptions.Multiline);
			foreach (Match m in matches)
			{
				// The capture runs to the end of the line, so Trim also drops the carriage return
				// left by CRLF line endings.
				cp.ReferencedAssemblies.Add(m.Groups[1].Value.Trim());
				// Copies the assembly into the current directory under its file name, overwriting
				// any existing copy; copy failures are ignored.
				CopyReferencedFile(m.Groups[1].Value.Trim());
			}


			CompilerResults cr = provider.CompileAssemblyFromSource(cp, source);
			// Warnings are in Errors too, so even one warning rejects the plugin.
			if (cr.Errors.Count > 0)
			{
				throw new UserMacroCompileException(cr.Errors);
			}
			// The first concrete type that implements IPluginMacro is created, so helper classes may
			// come before it; it must have a public parameterless constructor, or this throws.
			return (IPluginMacro)Activator.CreateInstance(Array.Find(cr.CompiledAssembly.GetTypes(), t => !t.IsAbstract && typeof(IPluginMacro).IsAssignableFrom(t)));
		}


		private static void CopyReferencedFile(string file)
		{
			try
			{
				var name = new FileInfo(file).Name;
				// Mono empties a file copied onto itself, so a file already in the current directory is left alone.
				if (Path.GetFullPath(file) != Path.GetFullPath(name))
					File.Copy(file, name, true);
			}
			catch {}
		}

	}
}
