	/// <summary>
	/// Three values, L, V and W, numbered 0, 1 and 2.
	/// </summary>
	enum CylDisp { L, V, W }
