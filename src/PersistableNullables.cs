using System;

[Serializable]
public struct PersistableNullableInt
{
	/// <summary>
	/// Whether this contains a non-null value.
	/// </summary>
	public bool HasValue;

	/// <summary>
	/// The value. Undefined if HasValue is false.
	/// </summary>
	public int Value;

	#region Helpers

	/// <summary>
	/// Set to null.
	/// </summary>
	public void SetNull()
	{
		HasValue = false;
		Value = 0;
	}

	#endregion

	#region Lossless casts to this type

	public static implicit operator PersistableNullableInt(int i)
	{
		return new PersistableNullableInt 
		{
			HasValue = true,
			Value = i
		};
	}

	#endregion
}

[Serializable]
public struct PersistableNullableBool
{
	/// <summary>
	/// Whether this contains a non-null value.
	/// </summary>
	public bool HasValue;
	
	/// <summary>
	/// The value. Undefined if HasValue is false.
	/// </summary>
	public bool Value;

	#region Helpers
	
	/// <summary>
	/// Set to null.
	/// </summary>
	public void SetNull()
	{
		HasValue = false;
		Value = false;
	}
	
	#endregion
	
	#region Lossless casts to this type
	
	public static implicit operator PersistableNullableBool(bool b)
	{
		return new PersistableNullableBool 
		{
			HasValue = true,
			Value = b
		};
	}
	
	#endregion
}
