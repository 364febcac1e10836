namespace PandoraBox
{
	/// <summary>
	/// Информация о странице
	/// </summary>
	public class PageInfo
	{
		/// <summary>
		/// Порядковый номер
		/// </summary>
		public int N { get; set; }
		/// <summary>
		/// Предок страницы
		/// </summary>
		public int Parent { get; set; }
		/// <summary>
		/// Название страницы
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// Ссылка
		/// </summary>
		public string Href { get; set; }
	}
}
