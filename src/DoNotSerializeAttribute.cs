using System;

/// <summary>
/// Marks a field or property that SaveAndLoad leaves out of the saved game state.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class DoNotSerializeAttribute : Attribute
{
}
