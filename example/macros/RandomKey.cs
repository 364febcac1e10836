using PandoraBox;

/// <summary>
/// Заменяет [KEY] ключевым словом, а [RANDKEY] случайным ключевым словом из всех
/// </summary>
public class RandomKey : IPluginMacro
{
	public string Name
	{
		get { return "RandomKey"; }
	}

	public ushort Level
	{
		get { return 1; }
	}

	public string Execute(string template, PluginMacroArgs args)
	{
		var page = args.AllKeys[Rnd.Next(0, args.AllKeys.Count - 1)];
		return template.Replace("[KEY]", args.Key).Replace("[RANDKEY]", page.Name);
	}
}
