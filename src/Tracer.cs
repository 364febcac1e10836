namespace PandoraBox
{
	/// <summary>
	/// Используется из кода плагинов для вывода отладочной информации в лог
	/// </summary>
	public static class Tracer
	{
		/// <summary>
		/// Выводит значение переменной в лог
		/// </summary>
		/// <param name="variable"></param>
		public static void Trace(object variable)
		{
			// Tracing works by throwing, so a Trace call ends the plugin run at that point; a null
			// argument throws NullReferenceException instead.
			throw new UserMacroTraceException(variable.ToString());
		}
	}

	/// <summary>
	/// Тут хранится исключение, которое возникает, когда плагин
	/// вызывает метод Trace для вывода отладочной информации
	/// </summary>
	public class UserMacroTraceException : System.Exception
	{
		/// <summary>
		/// Информация, которая была передана методу Trace плагином
		/// </summary>
		/// <param name="message"></param>
		public UserMacroTraceException(string message)
			: base(message)
		{
		}
	}
}
