/*
 * Describes one upgrade part: its feature multipliers, base price and localized text looked up by
 * part id. CalculatePrice scales the price by level and the current car's price.
 * CalculateImprovement returns either one level's gain for one feature or the feature's total
 * across all six installed parts, read from StaticCarsController.
 */
using System;
using UnityEngine;

public struct UpgradePartInformation
{
	public string Name;

	public string Description;

	public int Id;

	public UpgradeCarPartsE Part;
	
    public float[] Features;
	
    public float Price;


	public UpgradePartInformation(UpgradeCarPartsE _part, float[] _features, float _price)
	{
		this.Part = _part;
		this.Features = _features;
		this.Price = _price;
		this.Id = (int)_part;
		// The enum value indexes the language arrays.
		this.Name = Configuration.LangStruct.UpgradePartsName[this.Id];
		// Capitalizes the first letter, so "turbo" becomes "Turbo"; an empty name makes Remove
		// throw.
		this.Name = this.Name.Remove(1).ToUpper() + this.Name.Remove(0, 1);
		this.Description = Configuration.LangStruct.UpgradePartsInformation[this.Id];
	}

	public float CalculatePrice(int Level)
	{
        if (Level >= 0 && Level < 4)
		{
			// Each level adds a quarter of the price: level 2 costs 1.5 × Price × car price.
			// Levels outside 0–3 return 0.
			return (Price + Price/4 * Level)*StaticCarsController.UserCurrentCar.Price;
		}
		new Exception("Invalid Level Upgrade! Level: " + Level);
		return 0f;
	}

	public float CalculateImprovement(int Level, int FeatureNumber)
	{
		return CalculateImprovement(false, Level, FeatureNumber);
	}

	public float CalculateImprovement(bool total, int Level, int FeatureNumber)
	{
		// Accepts levels 0–4; any other level returns -1.
		if (Level >= 0 && Level <= 4)
		{
			float baseparameter = StaticCarsController.BaseParameters[FeatureNumber];
			float result = total ? baseparameter : 0f;
			
			if (total)
			{
				for (int j = 0; j < 6; j++)
				{
					int upgradelevel = StaticCarsController.UpgradesLevels[j];
					float[] features = StaticCarsController.UpgradeParts[j].Features;
					for (int k = 0; k < upgradelevel; k++)
					{
						// Feature 3 adds a flat features[3] × ge() per level, not scaled by the
						// base value.
						if (FeatureNumber == 3)
						{
							float improvement = features[3];
							improvement *= Configuration.ge();
							result += improvement;
						}
                        else
						{
							if (upgradelevel == 0) { continue;}
							// Each further level adds less: with base 100 and feature 0.1, levels
							// add 10, 8.70 and 7.69, so three levels total 126 after rounding.
							result += baseparameter * (features[FeatureNumber] / (1 + k*0.15f));
						}
					}
				}
				
				// For feature 0, se() scales the whole sum, base included.
				if (FeatureNumber == 0)
				{
					result *= Configuration.se();
				}
				
				if (FeatureNumber != 3)
				{
				 	result = Mathf.Round(result);
				}
                
			}
			else
			{
				if (FeatureNumber == 3)
				{
					float improvement = this.Features[FeatureNumber];
					improvement *= Configuration.ge();
					result = improvement;
				}
				else
				{
					float koef = 1f;
					
					if (FeatureNumber == 0)
					{
						koef *= Configuration.se();
					}
				
					// Level − 1 matches k in the total loop, so level n here equals the gain the
					// nth level adds there.
					result = baseparameter * this.Features[FeatureNumber] / (1 + (Level-1)*0.15f)*koef;
					result = Mathf.Round(result);
				}
			}
			
			return result;
		}
		return -1f;
	}
}
