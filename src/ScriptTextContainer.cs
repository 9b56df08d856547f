namespace LanveTec.ENPython
{
	/// <summary>
	/// An object whose script EventHandlerControl edits.
	/// </summary>
	public interface ScriptTextContainer
	{
		string ScriptText { get; set; }
	}
}
