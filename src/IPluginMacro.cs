namespace PandoraBox
{
	/// <summary>
	/// Интерфейс для всех плагинов
	/// </summary>
	public interface IPluginMacro
	{
		/// <summary>
		/// Имя
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Уровень генерируемого плагином файла
		/// </summary>
		ushort Level { get; }
		
		/// <summary>
		/// Выполнить макрос
		/// </summary>
		/// <param name="template">Шаблон</param>
		/// <param name="args">Аргументы</param>
		/// <returns></returns>
		string Execute(string template, PluginMacroArgs args);
	}

}
