	/// <summary>
	/// Keeps a gear count, engine power and a DriveType in private fields.
	/// </summary>
	struct CarTransmissionStruct
	{
		//Количество передач в КПП
		private int GearCount;
		//Мощность двигателя
		private float PowerHP;
		private DriveType Drive;
	}
