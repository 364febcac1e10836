namespace PandoraBox
{
	/// <summary>
	/// Перечень возможных типов плагинов
	/// </summary>
	public enum MacroType
	{
		/// <summary>
		/// Values are implicit, starting at zero, so inserting a member renumbers every later one.
		/// </summary>
		MAINBLOCK,
		CATBLOCK,
		POSTBLOCK,
		COMMENTSBLOCK,
		CATITEMSBLOCK,
		MAINITEMSBLOCK,
		MAPBLOCK,
		COMMENT,
		CATITEM,
		MAINITEM,
		STATIC,
		KEYCYCLE,
		KEYCYCLEITEM,
		STAT
	}
}
