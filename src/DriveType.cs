	/// <summary>
	/// Three drive options, Front, Rear and Full, numbered 0 to 2.
	/// </summary>
	enum DriveType
	{
		//Передний привод
		Front,
		//Задний привод
		Rear,
		//Полный привод
		Full
	}
