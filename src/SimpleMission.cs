using System;

/// <summary>
/// Adds nothing to GenericMission, giving mission children a separate component type.
/// </summary>
[Serializable]
public class SimpleMission : GenericMission
{
	public SimpleMission() : base()
	{
	}
}
