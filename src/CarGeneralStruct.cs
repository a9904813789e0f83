	/// <summary>
	/// A value type that holds only a car name string.
	/// </summary>
	struct CarGeneralStruct
	{
		public string Name;
	}
