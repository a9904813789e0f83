/*
 * Builds the menu page for one car upgrade part, offering a buy point, a sell point or both
 * depending on the part's current level. Each point prices the step, checks whether the car's
 * power level would change, and opens a confirmation window. Confirming saves the change through
 * StaticCarsController and rebuilds this page so its buttons match the new level. Leaving the page
 * restores the car feature display.
 */
using UnityEngine;

class UpgradePatternMenu : Menu {
    public UpgradeCarPartsE UpgradePart;
    
    public UpgradePatternMenu(UpgradeCarPartsE _part)
    {
        UpgradePart = _part;
        MenuDescription = Configuration.LangStruct.UpgradePartsName[(int)UpgradePart];
        SidePanelTitle = MenuDescription;

        // Levels at or below 0 offer only buying, levels at or above 4 only selling, and levels 1
        // to 3 both; handlers, button names and shift flags stay index-aligned.
        int t_currentLevel = StaticCarsController.UpgradesLevels[(int)UpgradePart];

        if (t_currentLevel <= 0) {
            PointsHandles = new DelegateVoidNoParams[] { BuyPoint };
            PointsButtons = new string[] { "up" };
						PointsShifts = new bool[1]{false};

            // With the buy point alone, slot 0 takes the text held in slot 1, in a copy: the array
            // is the dictionary's own, shared by every page.
            PointsStrings = (string[])PointsStrings.Clone();
            PointsStrings[0] = PointsStrings[1];
        }
        else if (t_currentLevel >= 4) {
            PointsHandles = new DelegateVoidNoParams[] { SellPoint };
            PointsButtons = new string[] { "down" };
						PointsShifts = new bool[1]{false};
        } else {
            PointsHandles = new DelegateVoidNoParams[] {SellPoint, BuyPoint};
            PointsButtons = new string[] { "down", "up" };
            PointsShifts = new bool[2];
        }
        Parent = new UpgradeMenu();
    }

    private void SellPoint()
    {

        int t_newLevel = StaticCarsController.UpgradesLevels[(int)UpgradePart] - 1;
        // Refunds half the price of the level being left: selling from level 3 gives newLevel 2
        // and a price of CalculatePrice(2) / 2 * 1000.
        float t_price = StaticCarsController.UpgradeParts[(int)UpgradePart].CalculatePrice(t_newLevel) / 2f * 1000;
        string t_message = string.Format(Configuration.LangDictionary["ConfirmSellUpgrade"], t_price, t_newLevel);

        float t_vitality = StaticCarsController.UserCurrentCar.WithUpgradeParameters[0];
        float t_deltaVitality = StaticCarsController.UpgradeParts[(int)UpgradePart].CalculateImprovement(t_newLevel + 1, 0);
        // The car's first upgraded parameter, less this level's improvement, is checked. A result
        // of -1 means no power level change; any other result, less one, goes into a warning
        // placed ahead of the confirmation text.
        int t_newPower = StaticCarsController.UserCurrentCar.CheckLevelChange(t_vitality - t_deltaVitality, (int)UpgradePart, -1);

        if (t_newPower != -1)
			{
            t_message = string.Format(Configuration.LangDictionary["WarningDownLevelSellUpgrade"], t_newPower - 1) + t_message;
        }

        new ConfirmationWindow(t_message, WindowSellHandle).Build();
    }

    private void BuyPoint()
    {
        int t_newLevel = StaticCarsController.UpgradesLevels[(int)UpgradePart] + 1;

        // Buying from level 2 gives newLevel 3 and costs CalculatePrice(2) * 1000.
        float t_price = StaticCarsController.UpgradeParts[(int)UpgradePart].CalculatePrice(t_newLevel - 1) * 1000;
        string t_message = Configuration.LangStruct.UpgradeConfirmationBuyParts[(int)UpgradePart] + Configuration.LangDictionary["ConfirmBuyUpgrade"];

        float t_vitality = StaticCarsController.UserCurrentCar.WithUpgradeParameters[0];
        float t_deltaVitality = StaticCarsController.UpgradeParts[(int)UpgradePart].CalculateImprovement(t_newLevel, 0);
        int t_newPower = StaticCarsController.UserCurrentCar.CheckLevelChange(t_vitality + t_deltaVitality, (int)UpgradePart, 1);

        if (t_newPower != -1)
        {
            t_message = string.Format(Configuration.LangDictionary["WarningUpLevelBuyUpgrade"], t_newPower - 1) + t_message;
        }

        // The warning is already formatted, so the level and price fill the placeholders of the
        // confirmation part.
        new ConfirmationWindow(string.Format(t_message, t_newLevel, t_price), WindowBuyHandle).Build();
    }

    private void WindowSellHandle(bool button)
    {
        if (button)
        {
            StaticCarsController.SaveCarUpgrades(-1);
            // Rebuilding reads the saved level again to choose which buttons to show.
            new UpgradePatternMenu(UpgradePart).Build();
        }

    }

    private void WindowBuyHandle(bool button)
    {
        if (button) {
            bool buyresult = StaticCarsController.SaveCarUpgrades(1);
            new UpgradePatternMenu(UpgradePart).Build();
            // The failure notice is built after the rebuilt menu.
            if (!buyresult) {
                new TextWindow(Configuration.LangDictionary["FailedBuyUpgrade"]).Build();
            }
        }
        
    }

    override public void BackButtonHandler()
    {
        base.BackButtonHandler();
        StaticCarsController.ShowCarFeaturesText = true;
        StaticCarsController.ShowCarUpgradePart(false);
        StaticCarsController.ShowCarFeatures(true);
        StaticCarsController.ChangeCar(0);
    }
}
