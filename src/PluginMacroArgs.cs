using System;
using System.Collections;
using System.Collections.Generic;

namespace PandoraBox
{
	/// <summary>
	/// Структура передаваемая в плагин
	/// </summary>
	public class PluginMacroArgs
	{
		/// <summary>
		/// Порядковый номер в контексте
		/// </summary>
		public int I { get; set; }
		/// <summary>
		/// Общее кол-во элементов в контексте
		/// </summary>
		public int N { get; set; }
		/// <summary>
		/// Ключевое слово
		/// </summary>
		public string Key { get; set; }
		/// <summary>
		/// Все ключевые слова через запятую
		/// </summary>
		public string Keys { get; set; }
		/// <summary>
		/// Все ключевые слова
		/// </summary>
		public string[] KeyParts { get; set; }
		/// <summary>
		/// Ключевое слово со ссылкой если есть
		/// </summary>
		public string Keyurl { get; set; }
		/// <summary>
		/// Категория
		/// </summary>
		public string Cat { get; set; }
		/// <summary>
		/// Категория и ссылка на нее если есть
		/// </summary>
		public string Caturl { get; set; }
		/// <summary>
		/// Дата пеказа последнего поста
		/// </summary>
		public DateTime PostTime { get; set; }
		/// <summary>
		/// Список всех ключевых слов
		/// </summary>
		public List<PageInfo> AllKeys { get; set; }
		/// <summary>
		/// Список всех категорий
		/// </summary>
		public List<PageInfo> AllCats { get; set; }
		/// <summary>
		/// Рабочий каталог
		/// </summary>
		public string Folder { get; set; }
		/// <summary>
		/// Контекст вычисления
		/// </summary>
		public Hashtable Context { get; set; }
		/// <summary>
		/// Тип макроса
		/// </summary>
		public MacroType MacroType { get; set; }
		/// <summary>
		/// Untyped slot handed to the plugin as is; the plugin has to know and cast its runtime
		/// type itself.
		/// </summary>
		public Object Tag { get; set; }
	}
}
