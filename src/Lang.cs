using System;
using System.Linq;

namespace PandoraBox
{
	/// <summary>
	/// Свойства и методы для работы с языком
	/// </summary>
	public static class Lang
	{
		static Lang()
		{
			IsEng = true;
			var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// A missing file or an unknown culture name is swallowed, leaving the current culture
			// and the English default.
			try
			{
				// The file is read from the current directory, and the first Locale= line wins.
				var locale = System.IO.File.ReadAllLines("tuning.txt").FirstOrDefault(x => x.StartsWith("Locale="));
				if (locale != null)
				{
					culture = System.Globalization.CultureInfo.GetCultureInfo(locale.Replace("Locale=", ""));
					System.Threading.Thread.CurrentThread.CurrentCulture = culture;
					System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
				}
			}
			catch
			{
			}
			// Русская локаль?
			if (culture.Name == "ru-RU" || culture.Name == "uk-UA")
				IsEng = false;
		}

		/// <summary>
		/// Истина, если культура английская
		/// </summary>
		public static bool IsEng;
	}
}
