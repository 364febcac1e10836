using System;
using System.CodeDom.Compiler;

namespace PandoraBox
{
	/// <summary>
	/// Исключение во время компиляции плагина
	/// </summary>
	public class UserMacroCompileException : Exception
	{
		/// <summary>
		/// Колекция ошибок
		/// </summary>
		public CompilerErrorCollection Errors;

		/// <summary>
		/// Исключение во время компиляции
		/// </summary>
		/// <param name="errors"></param>
		public UserMacroCompileException(CompilerErrorCollection errors)
		{
			// The base message stays the default one, so callers must read Errors for the compiler
			// diagnostics.
			Errors = errors;
		}
	}
}
