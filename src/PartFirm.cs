	/// <summary>
	/// Fourteen three-letter codes, from CHV at 0 through NSN at 13.
	/// </summary>
	enum PartFirm { CHV, BVR, PRH, VLV, DDG, ADI, ALF, MSB, LXS, CRL, CDL, FRD, STM, NSN }
