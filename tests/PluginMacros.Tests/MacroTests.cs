/*
 * Tests the macro compiler by wrapping method bodies in a small macro class, compiling them and
 * checking what they return or throw. The tests also cover copying of included assemblies,
 * rejection on errors and warnings, the trace exception, language choice from tuning.txt read in a
 * separate application domain, and the inclusive bounds of Rnd.Next.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using PandoraBox;
using Xunit;

// The tests change the current folder's files (tuning.txt, included assemblies), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PandoraBox.Tests
{
	public class MacroTests
	{
		/// <summary>
		/// The head text goes between the using directive and the class, so it can carry //#Include
		/// lines or helper types; Name and Level are fixed at M and 7 for the checks below.
		/// </summary>
		static IPluginMacro Compile(string execute, string head = "")
		{
			return UserMacroCompileHelper.Compile("using PandoraBox;\n" + head + "public class M : IPluginMacro\n{\n\tpublic string Name { get { return \"M\"; } }\n\tpublic ushort Level { get { return 7; } }\n\tpublic string Execute(string template, PluginMacroArgs args) { " + execute + " }\n}\n");
		}

		[Fact]
		public void CompiledMacroRunsOnArgs()
		{
			// With the args below this gives <apple> plus pear plus 42 plus CATITEM, that is
			// <apple>pear42CATITEM.
			var macro = Compile("return template.Replace(\"[KEY]\", args.Key) + args.AllKeys[1].Name + args.Context[\"x\"] + args.MacroType;");
			var args = new PluginMacroArgs
			{
				Key = "apple",
				AllKeys = new List<PageInfo> { new PageInfo { N = 0, Name = "apple" }, new PageInfo { N = 1, Name = "pear" } },
				Context = new Hashtable { { "x", 42 } },
				MacroType = MacroType.CATITEM
			};
			Assert.Equal("M", macro.Name);
			Assert.Equal(7, macro.Level);
			Assert.Equal("<apple>pear42CATITEM", macro.Execute("<[KEY]>", args));

			// A helper class declared before the macro class is not the one created.
			Assert.Equal("HI", Compile("return Helper.Up(template);", "static class Helper { public static string Up(string s) { return s.ToUpper(); } }\n").Execute("hi", args));
		}

		[Fact]
		public void IncludedAssemblyIsReferencedAndCopied()
		{
			var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			var helper = Path.Combine(folder, "MacroHelper.dll");
			var built = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { OutputAssembly = helper },
				"namespace MacroHelper { public static class Shout { public static string Up(string s) { return s.ToUpper() + \"!\"; } } }");
			Assert.Empty(built.Errors);

			// The include line takes an absolute path; the macro is expected to call the helper,
			// and the file is expected to appear byte for byte in the current folder.
			var macro = Compile("return MacroHelper.Shout.Up(template);", "//#Include:" + helper + "\r\n");
			Assert.Equal("HI!", macro.Execute("hi", new PluginMacroArgs()));
			var copy = Path.Combine(Environment.CurrentDirectory, "MacroHelper.dll");
			Assert.Equal(File.ReadAllBytes(helper), File.ReadAllBytes(copy));

			// Including the copy that is already in the current folder leaves it whole.
			Compile("return MacroHelper.Shout.Up(template);", "//#Include:MacroHelper.dll\r\n");
			Assert.Equal(File.ReadAllBytes(helper), File.ReadAllBytes(copy));
		}

		/// <summary>
		/// CS0029 is an error (an int returned as a string) and CS0219 only a warning (an unused
		/// variable); both must throw.
		/// </summary>
		[Theory]
		[InlineData("return 1;", "CS0029")]
		[InlineData("int unused = 1; return template;", "CS0219")]
		public void ErrorsAndWarningsRejectTheMacro(string execute, string number)
		{
			var e = Assert.Throws<UserMacroCompileException>(() => Compile(execute));
			Assert.Contains(e.Errors.Cast<CompilerError>(), error => error.ErrorNumber == number);
		}

		[Fact]
		public void TraceThrowsTheValueText()
		{
			// With I = 4 the traced value is 40, and its text becomes the exception message.
			var macro = Compile("Tracer.Trace(args.I * 10); return template;");
			var e = Assert.Throws<UserMacroTraceException>(() => macro.Execute("", new PluginMacroArgs { I = 4 }));
			Assert.Equal("40", e.Message);
		}

		[Theory]
		[InlineData("ru-RU", false)]
		[InlineData("en-US", true)]
		[InlineData("xx-NOPE", true)]
		public void LangReadsTheFirstLocaleOfTuningFile(string locale, bool isEng)
		{
			var culture = CultureInfo.CurrentUICulture;
			// Only the first Locale line should count: ru-RU gives Russian, en-US gives English,
			// and an unknown name gives English with the culture left as captured above.
			File.WriteAllText("tuning.txt", "Title=x\r\nLocale=" + locale + "\r\nLocale=en-US\r\n");
			try
			{
				// The values are read in a new domain with this domain's setup and passed back
				// through SetData and GetData.
				var domain = AppDomain.CreateDomain(locale, null, AppDomain.CurrentDomain.SetupInformation);
				domain.DoCallBack(ReadLang);
				Assert.Equal(isEng, (bool)domain.GetData("IsEng"));
				Assert.Equal(locale == "xx-NOPE" ? culture.Name : locale, (string)domain.GetData("Culture"));
				AppDomain.Unload(domain);
			}
			finally
			{
				File.Delete("tuning.txt");
				// Runs even when an assertion fails, so later tests see no tuning.txt and the
				// starting cultures.
				CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = culture;
			}
		}

		static void ReadLang()
		{
			AppDomain.CurrentDomain.SetData("IsEng", Lang.IsEng);
			AppDomain.CurrentDomain.SetData("Culture", CultureInfo.CurrentUICulture.Name);
		}

		[Fact]
		public void RndIncludesBothBounds()
		{
			// With 300 draws from 1 to 3, all three values are expected, which shows the upper
			// bound is included; equal bounds give that bound.
			var seen = Enumerable.Range(0, 300).Select(i => Rnd.Next(1, 3)).Distinct().OrderBy(x => x);
			Assert.Equal(new[] { 1, 2, 3 }, seen);
			Assert.Equal(5, Rnd.Next(5, 5));
		}
	}
}
